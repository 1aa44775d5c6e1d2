/*
 * Stores the path of one attachment, tied to a project service detail by id alone, with no
 * reference property.
 */
namespace LORLARIA.Data
{
    public partial class CH_tblProjectServicesattachments
    {
        public CH_tblProjectServicesattachments()
        {
        }
    
        public int ProjectServiceAttachmentsID { get; set; }
        public int ProjectServiceDetailId { get; set; }
        public string AttachmentPath { get; set; }
    }
}

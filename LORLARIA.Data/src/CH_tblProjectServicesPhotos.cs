/*
 * Stores the path of one photo, tied to a project service detail by its int id alone, with no
 * reference property.
 */
namespace LORLARIA.Data
{
    public partial class CH_tblProjectServicesPhotos
    {
        public CH_tblProjectServicesPhotos()
        {
        }
    
        public int ProjectServicePhotoId { get; set; }
        public int ProjectServiceDetailId { get; set; }
        public string PhotoPath { get; set; }
    }
}

/*
 * Pairs a mapping ID with a document-number manager id and a service type id, all non-nullable.
 */
namespace LORLARIA.Data
{
    public partial class udp_GetAllDocNoProductMappingByDocNoId_Result
    {
        public long ID { get; set; }
        public long ID_DOCNOMANAGER { get; set; }
        public int PISERVICETYPEID_PI_TBLMASTERSERVICETYPE { get; set; }
    }
}

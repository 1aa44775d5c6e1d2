/*
 * Pairs an ID_DOCNOMANAGER value with a PISERVICETYPEID_PI_TBLMASTERSERVICETYPE value and a
 * product name, and both number fields share their names and types with DocumentNumberManagement.
 */
namespace LORLARIA.Entity
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public partial class DocumentNumberProductMapping
    {
        public long ID { get; set; }
        public long ID_DOCNOMANAGER { get; set; }
        public int PISERVICETYPEID_PI_TBLMASTERSERVICETYPE { get; set; }
        public string ProductName { get; set; }
    
    }
}

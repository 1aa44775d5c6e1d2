/*
 * Holds a request type description with an optional row number, category and client, plus active
 * and default flags.
 */
namespace LORLARIA.Entity
{
    public class RequestType
    {
        public long ID { get; set; }

        public string Description { get; set; }

        public int? RowNo { get; set; }

        public string Category { get; set; }

        public int? ClientID { get; set; }

        public bool? IsActive { get; set; }

        public bool? IsDefault { get; set; }
    }
}

/*
 * Holds a region's ID, description, color code and optional ClientID.
 */
namespace LORLARIA.Entity
{
    public class Region
    {
        public int RegionId { get; set; }

        public string Description { get; set; }

        public string ColorCode { get; set; }

        public int? ClientID { get; set; }
    }
}

/*
 * Holds a country's numeric ID, description and code, with an optional ClientID.
 */
namespace LORLARIA.Entity
{
    public class Country
    {
        public int CountryID { get; set; }

        public string Description { get; set; }

        public string Code { get; set; }

        public int? ClientID { get; set; }
    }
}

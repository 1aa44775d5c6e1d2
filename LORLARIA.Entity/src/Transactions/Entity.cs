/*
 * Holds one entity's contact and address fields as strings, with DoorNo, Floor, Block, Location
 * and PostalCode beside a free Address text, and a non-nullable entity type key.
 */
namespace LORLARIA.Entity.Transactions
{
    public class Entity
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string NIF { get; set; }
        public string Telephone { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public long ID_PI_EntityType { get; set; }
        public string DoorNo { get; set; }
        public string Floor { get; set; }
        public string Block { get; set; }
        public string Location { get; set; }
        public string PostalCode { get; set; }
    }
}

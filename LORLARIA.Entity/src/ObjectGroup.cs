/*
 * Stores an object group with an int ID, a code, a description and a required business vertical
 * key.
 */
namespace LORLARIA.Entity
{
    public partial class ObjectGroup
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public long ID_BUSINESSVERTICALS { get; set; }
    }
}

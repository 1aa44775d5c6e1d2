/*
 * Stores a lookup master key and its description.
 */
namespace LORLARIA.Entity
{
    public partial class LookUpMaster
    {
        public long ID { get; set; }
        public string Description { get; set; }
    }
}

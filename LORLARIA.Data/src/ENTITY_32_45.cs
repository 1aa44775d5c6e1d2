/*
 * Links one record, by its own ID, to a PI_Entity through a key and its navigation property.
 */
namespace LORLARIA.Data
{
    public  class ENTITY_32_45
    {
        public long ID { get; set; }
        public long ID_PI_ENTITY { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
    }
}

/*
 * Holds an ID and a PI_Establishment key with its navigation property.
 */
namespace LORLARIA.Data
{
    public class OBJECT_32_45
    {
        public long ID { get; set; }
        public long ID_PI_ESTABLISHMENT { get; set; }
    
        public virtual PI_Establishment PI_Establishment { get; set; }
    }
}

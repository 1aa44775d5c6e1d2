/*
 * Pairs an ID with an ID_PI_ENTITY value; both are non-nullable longs.
 */
namespace LORLARIA.Data
{
    public partial class udp_ENTITY_32_45_sel_Result
    {
        public long ID { get; set; }
        public long ID_PI_ENTITY { get; set; }
    }
}

/*
 * Pairs a long ID with a long ID_PI_ESTABLISHMENT, and neither can be null.
 */
namespace LORLARIA.Data
{
    public partial class udp_OBJECT_32_45_sel_Result
    {
        public long ID { get; set; }
        public long ID_PI_ESTABLISHMENT { get; set; }
    }
}

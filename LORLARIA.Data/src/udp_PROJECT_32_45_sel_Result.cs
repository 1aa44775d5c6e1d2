/*
 * Pairs a long ID with an int ID_CH_TBLPROJECTBASICS, and both are non-nullable.
 */
namespace LORLARIA.Data
{
    public partial class udp_PROJECT_32_45_sel_Result
    {
        public long ID { get; set; }
        public int ID_CH_TBLPROJECTBASICS { get; set; }
    }
}

/*
 * Holds one paged inspection-history row: an int and a long hdn_ id, then six SPO_ strings. The
 * date and time, status and result all arrive as text, not as typed values.
 */
namespace LORLARIA.Data
{
    public partial class udp_OBJECTINSPECTIONHISTORY_32_45_sel_paging_Result
    {
        public int hdn_ScheduleID { get; set; }
        public long hdn_ExecutionID { get; set; }
        public string SPO_InspectionDateTime { get; set; }
        public string SPO_InspectionCode { get; set; }
        public string SPO_InspectionType { get; set; }
        public string SPO_Inspector { get; set; }
        public string SPO_Status { get; set; }
        public string SPO_Result { get; set; }
    }
}

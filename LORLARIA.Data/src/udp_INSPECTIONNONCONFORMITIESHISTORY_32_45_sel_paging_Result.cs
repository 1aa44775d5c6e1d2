/*
 * Holds one paged row: three hdn_ ids and five SPO_ strings. SPO_InspectionDateTime is text, so it
 * sorts as text unless a caller parses it.
 */
namespace LORLARIA.Data
{
    public partial class udp_INSPECTIONNONCONFORMITIESHISTORY_32_45_sel_paging_Result
    {
        public int hdn_ScheduleId { get; set; }
        public long hdn_ExecutionId { get; set; }
        public long hdn_ExecutionDetailsId { get; set; }
        public string SPO_InspectionDateTime { get; set; }
        public string SPO_InspectionCode { get; set; }
        public string SPO_Question { get; set; }
        public string SPO_Answer { get; set; }
        public string SPO_Comments { get; set; }
    }
}

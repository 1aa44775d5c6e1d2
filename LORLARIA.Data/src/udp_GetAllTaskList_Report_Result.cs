/*
 * Carries one task report row: task id with description, question, answer and severity, plus due
 * date and status as text.
 */
namespace LORLARIA.Data
{
    public partial class udp_GetAllTaskList_Report_Result
    {
        public long TaskId { get; set; }
        public string TaskDescription { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public string Severity { get; set; }
        public string DueDate { get; set; }
        public string Status { get; set; }
    }
}

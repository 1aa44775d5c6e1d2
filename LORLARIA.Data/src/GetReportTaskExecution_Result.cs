/*
 * Holds one report row for a task: title, employee name, image and status.
 */
namespace LORLARIA.Data
{
    public class GetReportTaskExecution_Result
    {
        public string TaskTitle { get; set; }
        public string EmployeeName { get; set; }
        public string TaskImage { get; set; }
        public string TaskStatus { get; set; }
    }
}

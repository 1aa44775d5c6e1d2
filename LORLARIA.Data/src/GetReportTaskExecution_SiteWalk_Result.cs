/*
 * Holds one report row for a task: WBS, title, employee name and status.
 */
namespace LORLARIA.Data
{
    public class GetReportTaskExecution_SiteWalk_Result
    {
        public string WBS { get; set; }
        public string TaskTitle { get; set; }
        public string EmployeeName { get; set; }
        public string TaskStatus { get; set; }
    }
}

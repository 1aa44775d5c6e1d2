/*
 * Holds one report row for a task: title, employee name, observations and status.
 */
namespace LORLARIA.Data
{
    public class GetReportTaskExecution_BRIDANOR_Result
    {
        public string TaskTitle { get; set; }
        public string EmployeeName { get; set; }
        public string Observations { get; set; }
        public string TaskStatus { get; set; }
    }
}

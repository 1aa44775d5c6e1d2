/*
 * Holds one report row for a sub-task: title, employee, observations, corrective action, root
 * cause, optional due date and status.
 */
using System;

namespace LORLARIA.Data
{
    public class GetReportSubTaskExecution_Result
    {
        public string TaskTitle { get; set; }
        public string EmployeeName { get; set; }
        public string Observations { get; set; }
        public string CorrectiveAction { get; set; }
        public string RootCause { get; set; }
        public Nullable<System.DateTime> DueDate { get; set; }
        public string TaskStatus { get; set; }

    }
}

/*
 * Holds one result row tying an activity execution to its service, project service, start date and
 * optional employee.
 */
using System;

namespace LORLARIA.Data
{
    public class GetBPMActivityDetails_Result
    {
        public Nullable<int> EmployeeId { get; set; }
        public int ServiceID { get; set; }
        public System.DateTime StartDate { get; set; }
        public long ActivityExecutionId { get; set; }
        public int ProjectServiceId { get; set; }
    }
}

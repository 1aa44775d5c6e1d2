/*
 * Holds one comment row: a long ID, an observation, activity and employee names, an optional
 * modified date and an optional employee id.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_WorkflowActivtycomments_Result
    {
        public long ID { get; set; }
        public string Observation { get; set; }
        public string ActivityName { get; set; }
        public string EmployeeName { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> EmployeeId_CH_tblEmployeeBasics { get; set; }
    }
}

/*
 * Holds one row describing a task workflow and a status. It has the workflow ID and name, all-user
 * and inspection-initiator flags, status ID, description and type, sub-task permission flags and
 * an optional due date interval.
 */
using System;

namespace LORLARIA.Data
{
    public class GetTaskWorkflow_Result
    {
        public long WorkflowId { get; set; }
        public string WorkflowName { get; set; }
        public Nullable<bool> IsAllUser { get; set; }
        public Nullable<bool> IsInspectionInitiator { get; set; }
        public long StatusId { get; set; }
        public string Description { get; set; }
        public string StatusType { get; set; }
        public Nullable<bool> IsAllowToAddSubTask { get; set; }
        public Nullable<bool> IsAllowToEditSubTask { get; set; }
        public Nullable<bool> IsAllowToViewSubTask { get; set; }
        public Nullable<int> DuedateInterval { get; set; }
    }
}

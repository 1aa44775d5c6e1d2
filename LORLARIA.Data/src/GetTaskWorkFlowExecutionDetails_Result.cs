/*
 * Holds one row of task workflow execution details: an ID, name and description. It links to the
 * workflow, workflow details, task and user group. It also carries a set of permission flags,
 * creator and modifier audit fields, and the activity status text.
 */
using System;

namespace LORLARIA.Data
{
    public class GetTaskWorkFlowExecutionDetails_Result
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlow { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlowDetails { get; set; }
        public Nullable<long> ID_TM_Task { get; set; }
        /// <summary>
        /// The Is... flags are nullable, so null must be handled apart from false, for example with
        /// GetValueOrDefault before a test.
        /// </summary>
        public Nullable<bool> IsAllowToEdit { get; set; }
        public Nullable<bool> IsAllowToChangeDueDate { get; set; }
        public Nullable<bool> IsAllowChangeUser { get; set; }
        public Nullable<bool> IsAllocator { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string ActivityStatus { get; set; }
        public Nullable<bool> IsAllowToAddSubTask { get; set; }
        public Nullable<bool> IsAllowToViewSubTask { get; set; }
        public Nullable<bool> IsAllowToEditSubTask { get; set; }
        public Nullable<bool> IsAllowToEditHorizontalDeployment { get; set; }
        public Nullable<bool> IsResponsible { get; set; }
    }
}

/*
 * Carries one activity row for a task as settable properties, with no logic. ID is the only
 * value-type member that cannot be null. The workflow, task and user-group links, the audit fields
 * and every permission flag may come back null.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetUserActivityByTaskId_Result
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlow { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlowDetails { get; set; }
        public Nullable<long> ID_TM_Task { get; set; }
        /// <summary>
        /// Each permission flag from here down is a Nullable&lt;bool&gt;, where null differs from
        /// false, and reading .Value on null throws InvalidOperationException.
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

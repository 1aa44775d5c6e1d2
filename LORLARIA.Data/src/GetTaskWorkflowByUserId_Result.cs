/*
 * Holds one row of task workflow data with the same fields as GetTaskWorkflowByActivityId_Result.
 * These are workflow, task and user group links, nullable permission flags, audit fields, and
 * activity and status details.
 */
using System;

namespace LORLARIA.Data
{
    public class GetTaskWorkflowByUserId_Result
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlow { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlowDetails { get; set; }
        public Nullable<long> ID_TM_Task { get; set; }
        /// <summary>
        /// These permission flags are nullable, so null needs handling apart from false, for
        /// example through GetValueOrDefault before a check.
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
        /// <summary>
        /// statusId is a plain long and never null, unlike the nullable link IDs above.
        /// </summary>
        public long statusId { get; set; }
        public string StatusType { get; set; }
        public string StatusDescription { get; set; }
    }
}

/*
 * Holds one execution-detail row: links to a workflow, task, details row and user group, a set of
 * nullable permission flags, name, description, enable flag, activity status and audit fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class TaskWorkFlowExecutionDetail
    {
        public long ID { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlow { get; set; }
        public Nullable<long> ID_TM_Task { get; set; }
        /// <summary>
        /// Each Is... flag is a nullable bool, so a consumer has to decide how null is treated;
        /// false and null are different values.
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

        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlowDetails { get; set; }
        /// <summary>
        /// isEnable is nullable too and is kept apart from ActivityStatus, which is free text.
        /// </summary>
        public Nullable<bool> isEnable { get; set; }

        public string ActivityStatus { get; set; }

        public Nullable<bool> IsAllowToAddSubTask { get; set; }
        public Nullable<bool> IsAllowToViewSubTask { get; set; }
        public Nullable<bool> IsAllowToEditSubTask { get; set; }

        public Nullable<bool> IsAllowToEditHorizontalDeployment { get; set; }

        public Nullable<bool> IsResponsible { get; set; }
    }
}

/*
 * Defines one task workflow: name, description, kind and user flags, sub-task rights, client and
 * product ids, an array of status ids, a due-date interval and a list of attribute links.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Entity
{
    public class TaskWorkFlow
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The flags are nullable bools, so null, false and true are three distinct states.
        /// </summary>
        public Nullable<bool> IsNonConformity { get; set; }
        public Nullable<bool> IsObservation { get; set; }
        public Nullable<bool> IsAllUser { get; set; }
        public Nullable<bool> IsInspectionInitiator { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        /// <summary>
        /// ID_TM_status is an array that stays null until assigned, so readers must check for null
        /// before looping.
        /// </summary>
        public long[] ID_TM_status { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public long ProductId { get; set; }
        public string TaskType { get; set; }
        public Nullable<long> ID_PI_TaskType { get; set; }
        public Nullable<bool> IsAllowToAddSubTask { get; set; }
        public Nullable<bool> IsAllowToViewSubTask { get; set; }
        public Nullable<bool> IsAllowToEditSubTask { get; set; }
        public Nullable<int> DuedateInterval { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlowDetails { get; set; }
        /// <summary>
        /// lstWorkFlowAttributes is not created here, so it must be assigned before items are
        /// added, or Add throws NullReferenceException.
        /// </summary>
        public List<TaskWorkFlowAttributes> lstWorkFlowAttributes { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        public Nullable<long> TaskId { get; set; }
        public bool? IsShowAttachments { get; set; }
    }
}

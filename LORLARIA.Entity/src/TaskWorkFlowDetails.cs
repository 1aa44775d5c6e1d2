/*
 * Describes one details entry of a task workflow with its permission flags, user group, statuses
 * and audit fields, and TaskWorkFlowDetailsList wraps a list of them.
 * TaskWorkFlowDetailsAttributesStatus adds an enable flag keyed by workflow, details, status and
 * attribute IDs.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Entity
{
    public class TaskWorkFlowDetails
    {
        public long ID { get; set; }
        public long? ID_PI_TaskWorkFlow { get; set; }
        public bool? IsAllowToEdit { get; set; }
        public bool? IsAllowToChangeDueDate { get; set; }
        public bool? IsAllowChangeUser { get; set; }
        public bool? IsAllocator { get; set; }
        public bool? IsResponsible { get; set; }
        public long? ID_PI_UserGroup { get; set; }
        public int? CreatorUserId { get; set; }
        public DateTime? CreationDate { get; set; }
        public int? ModifierUserId { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Unlike the single long? in TaskWorkFlowDetailStatus, ID_TM_status here is an array, so
        /// one details row carries any number of status IDs or none when null.
        /// </summary>
        public long[] ID_TM_status { get; set; }
        public int ClientID { get; set; }
        public bool? IsAllowToAddSubTask { get; set; }
        public bool? IsAllowToViewSubTask { get; set; }
        public bool? IsAllowToEditSubTask { get; set; }
        public bool? IsAllowToEditHorizontalDeployment { get; set; }
    }
    public class TaskWorkFlowDetailsList
    {
        public List<TaskWorkFlowDetails> AllTaskWorkFlowDetails { get; set; }
    }
    public class TaskWorkFlowDetailsAttributesStatus
    {
       
        /// <summary>
        /// All four key fields are non-nullable longs, so an unset key reads 0 rather than null.
        /// </summary>
        public long ID_PI_TaskWorkFlow { get; set; }
        public long ID_PI_TaskWorkFlowDetails { get; set; }
        public long ID_TM_Status { get; set; }
        public long ID_ATTRIBUTES { get; set; }
        public bool? IsEnable { get; set; }
        public int? CreatedUserId { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int? ModifiedUserId { get; set; }
        public DateTime? ModifiedDate { get; set; }
    }

}

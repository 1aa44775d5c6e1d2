/*
 * Holds one detail entry of a PI_TaskWorkFlow: an optional workflow id with its object, an
 * optional user group, a name and description, and audit fields. Its flags cover editing, due date
 * and user changes, sub-task and horizontal deployment rights, and the allocator and responsible
 * roles. It also holds collections of status and execution detail records.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_TaskWorkFlowDetails
    {
        public PI_TaskWorkFlowDetails()
        {
            // Both collections start as empty HashSets so a new entry can take statuses and
            // execution details without null checks.
            this.PI_TaskWorkFlowDetailsStatus = new HashSet<PI_TaskWorkFlowDetailsStatus>();
            this.PI_TaskWorkFlowExecutionDetails = new HashSet<PI_TaskWorkFlowExecutionDetails>();
        }
    
        public long ID { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlow { get; set; }
        /// <summary>
        /// Every permission flag is a nullable bool, so readers must decide how to treat null as
        /// well as true and false.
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
        public Nullable<bool> IsAllowToAddSubTask { get; set; }
        public Nullable<bool> IsAllowToViewSubTask { get; set; }
        public Nullable<bool> IsAllowToEditSubTask { get; set; }
        public Nullable<bool> IsAllowToEditHorizontalDeployment { get; set; }
        public Nullable<bool> IsResponsible { get; set; }
    
        public virtual PI_TaskWorkFlow PI_TaskWorkFlow { get; set; }
        public virtual PI_UserGroup PI_UserGroup { get; set; }
        public virtual ICollection<PI_TaskWorkFlowDetailsStatus> PI_TaskWorkFlowDetailsStatus { get; set; }
        public virtual ICollection<PI_TaskWorkFlowExecutionDetails> PI_TaskWorkFlowExecutionDetails { get; set; }
    }
    
}

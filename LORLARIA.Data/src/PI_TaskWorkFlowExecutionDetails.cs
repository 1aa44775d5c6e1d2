/*
 * Holds one execution detail tied to optional workflow, workflow detail, TM_Task and user group
 * ids, each with an object property. It also has a name, a description, a free-text
 * ActivityStatus, the same permission flags as PI_TaskWorkFlowDetails, audit fields and a
 * collection of execution status records.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_TaskWorkFlowExecutionDetails
    {
        public PI_TaskWorkFlowExecutionDetails()
        {
            // The constructor starts the status collection as an empty HashSet so statuses can be
            // added to a new instance at once.
            this.PI_TaskWorkFlowExecutionDetailsStatus = new HashSet<PI_TaskWorkFlowExecutionDetailsStatus>();
        }
    
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlow { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlowDetails { get; set; }
        public Nullable<long> ID_TM_Task { get; set; }
        public Nullable<bool> IsAllowToEdit { get; set; }
        public Nullable<bool> IsAllowToChangeDueDate { get; set; }
        public Nullable<bool> IsAllowChangeUser { get; set; }
        public Nullable<bool> IsAllocator { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// ActivityStatus is a plain string, and this class enforces no set of values for it.
        /// </summary>
        public string ActivityStatus { get; set; }
        public Nullable<bool> IsAllowToAddSubTask { get; set; }
        public Nullable<bool> IsAllowToViewSubTask { get; set; }
        public Nullable<bool> IsAllowToEditSubTask { get; set; }
        public Nullable<bool> IsAllowToEditHorizontalDeployment { get; set; }
        public Nullable<bool> IsResponsible { get; set; }
    
        public virtual PI_TaskWorkFlow PI_TaskWorkFlow { get; set; }
        public virtual PI_TaskWorkFlowDetails PI_TaskWorkFlowDetails { get; set; }
        public virtual PI_UserGroup PI_UserGroup { get; set; }
        public virtual TM_Task TM_Task { get; set; }
        public virtual ICollection<PI_TaskWorkFlowExecutionDetailsStatus> PI_TaskWorkFlowExecutionDetailsStatus { get; set; }
    }
    
}

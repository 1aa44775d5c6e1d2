/*
 * Holds a task workflow definition: its name and description, an optional client id, a due date
 * interval and audit fields. Its flags cover non-conformity, observation, all users, inspection
 * initiator, default, and the right to add, view and edit sub-tasks. Five collections link it to
 * detail records, detail statuses, execution details and two distinct sets of
 * PI_TblMasterServiceType records.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_TaskWorkFlow
    {
        public PI_TaskWorkFlow()
        {
            // The constructor gives every collection its own empty HashSet, so code can add to any
            // of them on a new workflow without a null check.
            this.PI_TaskWorkFlowDetails = new HashSet<PI_TaskWorkFlowDetails>();
            this.PI_TaskWorkFlowDetailsStatus = new HashSet<PI_TaskWorkFlowDetailsStatus>();
            this.PI_TaskWorkFlowExecutionDetails = new HashSet<PI_TaskWorkFlowExecutionDetails>();
            // PI_TblMasterServiceType and PI_TblMasterServiceType1 are separate sets of the same
            // type; adding a record to one does not add it to the other.
            this.PI_TblMasterServiceType = new HashSet<PI_TblMasterServiceType>();
            this.PI_TblMasterServiceType1 = new HashSet<PI_TblMasterServiceType>();
        }
    
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsNonConformity { get; set; }
        public Nullable<bool> IsObservation { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<bool> IsAllUser { get; set; }
        public Nullable<bool> IsInspectionInitiator { get; set; }
        public Nullable<bool> IsAllowToAddSubTask { get; set; }
        public Nullable<bool> IsAllowToViewSubTask { get; set; }
        public Nullable<bool> IsAllowToEditSubTask { get; set; }
        public Nullable<int> DuedateInterval { get; set; }
        public Nullable<bool> IsDefault { get; set; }
    
        public virtual ICollection<PI_TaskWorkFlowDetails> PI_TaskWorkFlowDetails { get; set; }
        public virtual ICollection<PI_TaskWorkFlowDetailsStatus> PI_TaskWorkFlowDetailsStatus { get; set; }
        public virtual ICollection<PI_TaskWorkFlowExecutionDetails> PI_TaskWorkFlowExecutionDetails { get; set; }
        public virtual ICollection<PI_TblMasterServiceType> PI_TblMasterServiceType { get; set; }
        public virtual ICollection<PI_TblMasterServiceType> PI_TblMasterServiceType1 { get; set; }
    }
    
}

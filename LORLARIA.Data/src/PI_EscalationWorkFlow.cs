/*
 * Defines a named escalation workflow that a client may own, with non-conformity and observation
 * flags and a NotificationFor text. It is the parent of its detail steps and is linked from
 * project documents, PI_Documents and master service types. The constructor starts all seven
 * collections as empty HashSets.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_EscalationWorkFlow
    {
        public PI_EscalationWorkFlow()
        {
            this.CH_tblProjectDocuments = new HashSet<CH_tblProjectDocuments>();
            this.PI_Documents = new HashSet<PI_Documents>();
            // PI_Documents and PI_Documents1 are separate sets of the same type. An item added to
            // one does not appear in the other.
            this.PI_Documents1 = new HashSet<PI_Documents>();
            this.PI_EscalationWorkFlowDetails = new HashSet<PI_EscalationWorkFlowDetails>();
            this.PI_TblMasterServiceType = new HashSet<PI_TblMasterServiceType>();
            // The three PI_TblMasterServiceType sets are likewise independent, and this class does
            // not say which relationship each one serves.
            this.PI_TblMasterServiceType1 = new HashSet<PI_TblMasterServiceType>();
            this.PI_TblMasterServiceType2 = new HashSet<PI_TblMasterServiceType>();
        }
    
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<bool> IsNonConformity { get; set; }
        public Nullable<bool> IsObservation { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string NotificationFor { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ICollection<CH_tblProjectDocuments> CH_tblProjectDocuments { get; set; }
        public virtual ICollection<PI_Documents> PI_Documents { get; set; }
        public virtual ICollection<PI_Documents> PI_Documents1 { get; set; }
        public virtual ICollection<PI_EscalationWorkFlowDetails> PI_EscalationWorkFlowDetails { get; set; }
        public virtual ICollection<PI_TblMasterServiceType> PI_TblMasterServiceType { get; set; }
        public virtual ICollection<PI_TblMasterServiceType> PI_TblMasterServiceType1 { get; set; }
        public virtual ICollection<PI_TblMasterServiceType> PI_TblMasterServiceType2 { get; set; }
    }
}

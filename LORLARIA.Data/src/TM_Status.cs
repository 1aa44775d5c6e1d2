/*
 * A status a task workflow can use. It is described by a colour, component type, classification
 * and status type, and may belong to a business vertical; IsDefault flags a default status.
 * Workflow detail status rows and workflow execution detail status rows refer to it through the
 * two collections.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class TM_Status
    {
        /// <summary>
        /// Both collections start as empty HashSets, so a new status can take related rows without
        /// a null check.
        /// </summary>
        public TM_Status()
        {
            this.PI_TaskWorkFlowDetailsStatus = new HashSet<PI_TaskWorkFlowDetailsStatus>();
            this.PI_TaskWorkFlowExecutionDetailsStatus = new HashSet<PI_TaskWorkFlowExecutionDetailsStatus>();
        }
    
        public long ID { get; set; }
        public string Color { get; set; }
        public string ComponentType { get; set; }
        /// <summary>
        /// User ids in this table are long, while the other audited tables here use int, so joins
        /// across them need a conversion.
        /// </summary>
        public Nullable<long> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> ModifiedUserId { get; set; }
        public string StatusClassification { get; set; }
        public string StatusType { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual ICollection<PI_TaskWorkFlowDetailsStatus> PI_TaskWorkFlowDetailsStatus { get; set; }
        public virtual ICollection<PI_TaskWorkFlowExecutionDetailsStatus> PI_TaskWorkFlowExecutionDetailsStatus { get; set; }
    }
}

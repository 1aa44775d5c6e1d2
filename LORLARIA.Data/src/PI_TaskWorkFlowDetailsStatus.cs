/*
 * Holds one status link for a workflow detail: optional ids for the detail, a TM_status, the
 * workflow and a GOTO detail, with audit fields and three object properties.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_TaskWorkFlowDetailsStatus
    {
        public long ID { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlowDetails { get; set; }
        public Nullable<long> ID_TM_status { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlow { get; set; }
        /// <summary>
        /// GOTO_ID_PI_TaskWorkFlowDetails is held only as a number; no object property in this
        /// class resolves it.
        /// </summary>
        public Nullable<long> GOTO_ID_PI_TaskWorkFlowDetails { get; set; }
    
        public virtual PI_TaskWorkFlow PI_TaskWorkFlow { get; set; }
        public virtual PI_TaskWorkFlowDetails PI_TaskWorkFlowDetails { get; set; }
        public virtual TM_Status TM_Status { get; set; }
    }
    
}

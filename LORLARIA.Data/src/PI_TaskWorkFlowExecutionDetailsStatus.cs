/*
 * Holds one status entry for an execution detail: a required execution detail id, an optional
 * TM_status id, audit fields and an optional GOTO_PI_TaskWorkFlowExecutionDetails id.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_TaskWorkFlowExecutionDetailsStatus
    {
        public long ID { get; set; }
        /// <summary>
        /// The execution detail id is a non-nullable long, so an unset instance holds 0.
        /// </summary>
        public long ID_PI_TaskWorkFlowExecutionDetails { get; set; }
        public Nullable<long> ID_TM_status { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> GOTO_PI_TaskWorkFlowExecutionDetails { get; set; }
    
        public virtual PI_TaskWorkFlowExecutionDetails PI_TaskWorkFlowExecutionDetails { get; set; }
        public virtual TM_Status TM_Status { get; set; }
    }
    
}

/*
 * Records one status for an execution detail, with an optional status id, audit fields and an
 * optional GOTO_PI_TaskWorkFlowExecutionDetails id.
 */
using System;

namespace LORLARIA.Entity
{
    public class TaskWorkFlowExecutionDetailStatus
    {
        public long ID { get; set; }
        /// <summary>
        /// This is a non-nullable long, so an unset row points at 0.
        /// </summary>
        public long ID_PI_TaskWorkFlowExecutionDetails { get; set; }
        public Nullable<long> ID_TM_status { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> GOTO_PI_TaskWorkFlowExecutionDetails { get; set; }
    }
}

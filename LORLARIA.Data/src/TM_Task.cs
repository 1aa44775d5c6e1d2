/*
 * A task that can point to a CH_tblAgendamentor row, a checklist configuration, a checklist
 * execution and one of its details, an entity, a task type and a service type. It also collects
 * its escalation executions, workflow execution details and task details.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class TM_Task
    {
        /// <summary>
        /// The three collections start as empty HashSets, so child rows can be added to a new task
        /// without a null check.
        /// </summary>
        public TM_Task()
        {
            this.PI_EscalationExecution = new HashSet<PI_EscalationExecution>();
            this.PI_TaskWorkFlowExecutionDetails = new HashSet<PI_TaskWorkFlowExecutionDetails>();
            this.TM_TaskDetail = new HashSet<TM_TaskDetail>();
        }
    
        public long ID { get; set; }
        /// <summary>
        /// Nullable, so a task need not come from a checklist execution detail;
        /// PI_ChecklistExecutionDetails is the matching navigation.
        /// </summary>
        public Nullable<long> ID_PI_ChecklistExecutionDetails { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
        public virtual PI_ChecklistConfiguration PI_ChecklistConfiguration { get; set; }
        public virtual PI_ChecklistExecution PI_ChecklistExecution { get; set; }
        public virtual PI_ChecklistExecutionDetails PI_ChecklistExecutionDetails { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
        public virtual ICollection<PI_EscalationExecution> PI_EscalationExecution { get; set; }
        public virtual PI_TaskType PI_TaskType { get; set; }
        public virtual ICollection<PI_TaskWorkFlowExecutionDetails> PI_TaskWorkFlowExecutionDetails { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
        public virtual ICollection<TM_TaskDetail> TM_TaskDetail { get; set; }
    }
}

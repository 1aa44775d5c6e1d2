/*
 * Defines one step of an escalation workflow: a duration type and duration values held as text, an
 * optional notification TimeSpan and a recurrence flag. It links back to its PI_EscalationWorkFlow
 * and holds the executions recorded for the step, starting as an empty set.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_EscalationWorkFlowDetails
    {
        public PI_EscalationWorkFlowDetails()
        {
            this.PI_EscalationExecution = new HashSet<PI_EscalationExecution>();
        }
    
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_PI_EscalationWorkFlow { get; set; }
        public string DurationType { get; set; }
        /// <summary>
        /// DurationValues is a single string, so any numbers it holds must be parsed by the code
        /// that reads it.
        /// </summary>
        public string DurationValues { get; set; }
        public Nullable<System.TimeSpan> NotificationTime { get; set; }
        public Nullable<bool> IsReCurrent { get; set; }
        public Nullable<int> CreatedUserID { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual ICollection<PI_EscalationExecution> PI_EscalationExecution { get; set; }
        public virtual PI_EscalationWorkFlow PI_EscalationWorkFlow { get; set; }
    }
}

/*
 * Carries one escalation workflow detail step: name, description, workflow id, responsible and
 * allocator flags, user group id, an Overdue number, reminder, escalation and grouping flags, and
 * an email id.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetAllEscalationWorkFlowDetails_Result
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_PI_EscalationWorkFlow { get; set; }
        public Nullable<bool> IsResponsible { get; set; }
        public Nullable<bool> IsAllocator { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        /// <summary>
        /// Every field except ID is nullable. Null flags and a null Overdue must be handled apart
        /// from false and zero.
        /// </summary>
        public Nullable<int> Overdue { get; set; }
        public Nullable<bool> IsReminder { get; set; }
        public Nullable<bool> IsEscalation { get; set; }
        public Nullable<bool> GroupBy { get; set; }
        public string EmailId { get; set; }
    }
}

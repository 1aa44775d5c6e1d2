/*
 * Carries one escalation workflow row: name, description, nullable non-conformity and observation
 * flags, and creator and modifier stamps.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_EscalationWorkFlow_Result
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Both flags are nullable bools, so null here is a third state, distinct from false.
        /// </summary>
        public Nullable<bool> IsNonConformity { get; set; }
        public Nullable<bool> IsObservation { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}

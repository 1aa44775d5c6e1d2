/*
 * Carries the same escalation workflow fields as udp_EscalationWorkFlow_Result, without creator
 * and modifier stamps.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_EscalationWorkFlow_sel_paging_Result
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsNonConformity { get; set; }
        public Nullable<bool> IsObservation { get; set; }
    }
}

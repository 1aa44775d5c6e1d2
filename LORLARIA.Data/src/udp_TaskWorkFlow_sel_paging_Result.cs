/*
 * Holds one paged task-workflow row: id, name, description, seven nullable flags and the due-date
 * interval. It leaves out the status, client and audit fields that udp_TaskWorkFlow_Result
 * carries.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_TaskWorkFlow_sel_paging_Result
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsNonConformity { get; set; }
        public Nullable<bool> IsObservation { get; set; }
        public Nullable<bool> IsAllUser { get; set; }
        public Nullable<bool> IsInspectionInitiator { get; set; }
        public Nullable<bool> IsAllowToAddSubTask { get; set; }
        public Nullable<bool> IsAllowToViewSubTask { get; set; }
        public Nullable<bool> IsAllowToEditSubTask { get; set; }
        public Nullable<int> DuedateInterval { get; set; }
    }
}

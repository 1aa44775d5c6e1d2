/*
 * Holds one task-workflow row as settable properties, with no logic. ID is the only value-type
 * member that cannot be null. Every flag is a Nullable<bool> with three states, and the status,
 * client, audit and due-date fields may all be null.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_TaskWorkFlow_Result
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsNonConformity { get; set; }
        public Nullable<bool> IsObservation { get; set; }
        public Nullable<bool> IsAllUser { get; set; }
        public Nullable<bool> IsInspectionInitiator { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> ID_TM_status { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<bool> IsAllowToAddSubTask { get; set; }
        public Nullable<bool> IsAllowToEditSubTask { get; set; }
        public Nullable<bool> IsAllowToViewSubTask { get; set; }
        /// <summary>
        /// It is spelled duedateInterval here and DuedateInterval in
        /// udp_TaskWorkFlow_sel_paging_Result, so a case-sensitive name match between the two
        /// classes misses it.
        /// </summary>
        public Nullable<int> duedateInterval { get; set; }
    }
}

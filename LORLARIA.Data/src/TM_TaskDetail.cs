/*
 * Holds one task-detail record: text, image fields, creation and modification stamps that keep
 * internal and external user ids apart, and nullable ids for a task, a parent and a status.
 * TM_TaskDetail1 and TM_TaskDetail2 have this class's own type, so a detail can refer to other
 * details.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class TM_TaskDetail
    {
        public TM_TaskDetail()
        {
            // Every new instance starts with an empty collection, so children can be added without
            // a null check. Assigning null to it later removes that guarantee.
            this.TM_TaskDetail1 = new HashSet<TM_TaskDetail>();
        }
    
        public long ID { get; set; }
        public Nullable<long> ID_TM_Task { get; set; }
        public string Description { get; set; }
        public string ImageName { get; set; }
        public string ImageID { get; set; }
        public Nullable<long> CreateUserId_Internal { get; set; }
        public Nullable<long> CreateUserId_External { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<long> ModifiedUserId_Internal { get; set; }
        public Nullable<long> ModifiedUserId_External { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> ParentId { get; set; }
        public string ImageChangeType { get; set; }
        public Nullable<long> ID_TM_Status { get; set; }
    
        public virtual TM_Task TM_Task { get; set; }
        public virtual ICollection<TM_TaskDetail> TM_TaskDetail1 { get; set; }
        public virtual TM_TaskDetail TM_TaskDetail2 { get; set; }
    }
}

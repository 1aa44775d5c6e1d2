/*
 * Holds a task type's TaskType string, its code, IsDefault and IsNonConformity flags, an optional
 * business vertical id with its object and audit fields. It also holds a collection of TM_Task
 * records that the constructor starts empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_TaskType
    {
        public PI_TaskType()
        {
            this.TM_Task = new HashSet<TM_Task>();
        }
    
        public long ID { get; set; }
        public string TaskType { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        /// <summary>
        /// These user ids are nullable longs, whereas most audit user ids in these classes are
        /// nullable ints.
        /// </summary>
        public Nullable<long> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<long> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string Code { get; set; }
        public Nullable<bool> IsNonConformity { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual ICollection<TM_Task> TM_Task { get; set; }
    }
    
}

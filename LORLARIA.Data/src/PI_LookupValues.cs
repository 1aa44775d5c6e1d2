/*
 * Lookup value entity holding a Description under a PI_LookupMaster id, with creation and
 * modification stamps. It also has collections of the CH_tblProjectDocuments and
 * PI_ActivityTracker rows linked to it.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_LookupValues
    {
        /// <summary>
        /// Both collections start as empty HashSets, so rows can be added to a new value without
        /// null checks.
        /// </summary>
        public PI_LookupValues()
        {
            this.CH_tblProjectDocuments = new HashSet<CH_tblProjectDocuments>();
            this.PI_ActivityTracker = new HashSet<PI_ActivityTracker>();
        }
    
        public long ID { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_PI_LookupMaster { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
    
        public virtual ICollection<CH_tblProjectDocuments> CH_tblProjectDocuments { get; set; }
        public virtual ICollection<PI_ActivityTracker> PI_ActivityTracker { get; set; }
    }
}

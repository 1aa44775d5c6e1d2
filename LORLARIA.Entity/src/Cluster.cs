/*
 * Stores a cluster with a code, a name, an optional active flag, an ERP_ID string, an optional
 * hierarchy number and creation and modification stamps.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class Cluster
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// IsActive is nullable, so null stays distinct from false.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public string ERP_ID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> CreatorUserID { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        public Nullable<int> ClusterHierarchy { get; set; }
    }
}

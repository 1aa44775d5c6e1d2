/*
 * Cluster with a code, name, hierarchy level, active flag, ERP_ID text and audit stamps, which
 * owns a collection of establishments.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Cluster
    {
        /// <summary>
        /// Starts PI_Establishment as an empty HashSet so items can be added to a new cluster
        /// without a null check; the setter can still replace it.
        /// </summary>
        public PI_Cluster()
        {
            this.PI_Establishment = new HashSet<PI_Establishment>();
        }
    
        public long ID { get; set; }
        public Nullable<int> ClusterHierarchy { get; set; }
        public string Code { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatorUserID { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        public string Name { get; set; }
        public string ERP_ID { get; set; }
    
        public virtual ICollection<PI_Establishment> PI_Establishment { get; set; }
    }
}

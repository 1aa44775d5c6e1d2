/*
 * Yearly figures for a cluster: non-nullable FixedValue and VariableValue decimals, a ClusterYear,
 * four nullable quarter integers and audit stamps.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ClusterRendas
    {
        public long ID { get; set; }
        public int ClusterYear { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatorUserID { get; set; }
        /// <summary>
        /// A decimal keeps exact base-10 amounts, so 0.1 + 0.2 gives exactly 0.3, which a double
        /// does not.
        /// </summary>
        public decimal FixedValue { get; set; }
        public Nullable<long> ID_PI_Cluster { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        public Nullable<int> Quarter1 { get; set; }
        public Nullable<int> Quarter2 { get; set; }
        public Nullable<int> Quarter3 { get; set; }
        public Nullable<int> Quarter4 { get; set; }
        public decimal VariableValue { get; set; }
    }
}

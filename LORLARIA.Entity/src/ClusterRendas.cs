/*
 * Stores yearly values for one cluster: decimal fixed and variable amounts, four optional quarter
 * numbers each paired with a calculated flag, and an optional quarterly target point.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class ClusterRendas
    {
        public long ID { get; set; }
        /// <summary>
        /// ClusterID is nullable, so a row can be stored with no cluster, while Year, FixedValue
        /// and VariableValue read 0 when unset.
        /// </summary>
        public Nullable<long> ClusterID { get; set; }
        public int Year { get; set; }
        public decimal FixedValue { get; set; }
        public decimal VariableValue { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> CreatorUserID { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        public Nullable<int> Quarter1 { get; set; }
        public Nullable<int> Quarter2 { get; set; }
        public Nullable<int> Quarter3 { get; set; }
        public Nullable<int> Quarter4 { get; set; }
        public Nullable<int> QuarterlyTargetPoint { get; set; }
        public Nullable<int> ClusterHeirarchy { get; set; }
        /// <summary>
        /// Each flag is a plain bool that starts false and is separate from its quarter value.
        /// Setting Quarter1 to 5 leaves CheckQuarter1Calculated false until it is set itself.
        /// </summary>
        public bool CheckQuarter1Calculated { get; set; }
        public bool CheckQuarter2Calculated { get; set; }
        public bool CheckQuarter3Calculated { get; set; }
        public bool CheckQuarter4Calculated { get; set; }
    }
}

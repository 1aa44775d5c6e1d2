/*
 * Logs one cluster change for an establishment: from and to cluster ids, year and quarter as
 * strings, achieved and goal points, change type, comments and audit fields. It also keeps four
 * quarter values, a from and to value for each quarter, and a second pair of from and to cluster
 * ids.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class ObjectClusterLog
    {
        public long ID { get; set; }
        public long ID_PI_ESTABLISHMENT { get; set; }
        public Nullable<int> AcheivedPoints { get; set; }
        public Nullable<long> ID_PI_Cluster_From { get; set; }
        public Nullable<long> ID_PI_Cluster_To { get; set; }
        /// <summary>
        /// Year and Quarter are strings while Quarter1 to Quarter4 are ints, so comparing these two
        /// numerically needs parsing first.
        /// </summary>
        public string Year { get; set; }
        public string Quarter { get; set; }
        public Nullable<bool> isActive { get; set; }
        public string ChangeType { get; set; }
        public string Comments { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> CreatorUserID { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        /// <summary>
        /// ClusterBefore and ClusterAfter are strings beside the numeric from and to ids, and the
        /// class does not derive one from the other.
        /// </summary>
        public string ClusterBefore { get; set; }
        public string ClusterAfter { get; set; }
        public Nullable<int> GoalPoints { get; set; }
        /// <summary>
        /// A nullable bool rather than a number, so it holds only true, false or null.
        /// </summary>
        public Nullable<bool> ERPIntegrationCount { get; set; }
        public Nullable<int> Quarter1 { get; set; }
        public Nullable<int> Quarter2 { get; set; }
        public Nullable<int> Quarter3 { get; set; }
        public Nullable<int> Quarter4 { get; set; }
        public Nullable<long> ID_PI_ClusterRendas_From { get; set; }
        public Nullable<long> ID_PI_ClusterRendas_To { get; set; }
        public Nullable<int> ClusterFromQuarter1 { get; set; }
        public Nullable<int> ClusterFromQuarter2 { get; set; }
        public Nullable<int> ClusterFromQuarter3 { get; set; }
        public Nullable<int> ClusterFromQuarter4 { get; set; }
        public Nullable<int> ClusterToQuarter1 { get; set; }
        public Nullable<int> ClusterToQuarter2 { get; set; }
        public Nullable<int> ClusterToQuarter3 { get; set; }
        public Nullable<int> ClusterToQuarter4 { get; set; }
        public string UserName { get; set; }
        public Nullable<long> ID_PI_QuaterlyObjectiveImport { get; set; }
    }
}

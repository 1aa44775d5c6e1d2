/*
 * Log entity recording one change for a PI_Establishment. It holds from and to ids for both
 * PI_Cluster and PI_ClusterRendas, goal and achieved points, the quarter and year as strings, a
 * ChangeType, an import id, an isActive flag and audit stamps. Each from and to id is nullable on
 * its own, so a row can hold just one side of a pair.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ObjectClusterLog
    {
        public long ID { get; set; }
        public Nullable<int> AcheivedPoints { get; set; }
        public string ChangeType { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatorUserID { get; set; }
        public Nullable<int> GoalPoints { get; set; }
        public Nullable<long> ID_PI_ClusterRendas_From { get; set; }
        public Nullable<long> ID_PI_ClusterRendas_To { get; set; }
        public Nullable<long> ID_PI_Cluster_From { get; set; }
        public Nullable<long> ID_PI_Cluster_To { get; set; }
        /// <summary>
        /// ID_PI_ESTABLISHMENT is non-nullable, so every log row carries an establishment id, which
        /// is 0 if it was never set.
        /// </summary>
        public long ID_PI_ESTABLISHMENT { get; set; }
        public Nullable<long> ID_PI_QuaterlyObjectiveImport { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        /// <summary>
        /// Quarter and Year are strings, so they compare as text: for example, "10" sorts before
        /// "9".
        /// </summary>
        public string Quarter { get; set; }
        public string Year { get; set; }
        public Nullable<bool> isActive { get; set; }
    
        public virtual PI_Establishment PI_Establishment { get; set; }
    }
}

/*
 * Declares the data-layer contract for PI_Cluster records: lookup by id, a paged query with ref
 * RecordCount, insert and update returning long, delete, and int-returning duplicate and
 * dependency checks.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;
    public interface IDLCluster:IRepository<PI_Cluster>
    {
        PI_Cluster GetClusterbyID(long ID);
        List<PI_Cluster> GetAllClusterPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(PI_Cluster objCluster);
        long UpdateData(PI_Cluster objCluster);
        void DeleteCluster(long ID);
        int CheckDuplicateRecords(long ID, string Code, string Name);
        /// <summary>
        /// ClusterHierarchy is a nullable int, matching the argument of the next-hierarchy lookup.
        /// </summary>
        int CheckDuplicateClusterHierarchy(long ID, int? ClusterHierarchy);
        int CheckDependencyRecords(int ID);
        int CheckClusterRendasDependency(long ID);
        /// <summary>
        /// Returns the entity type Cluster rather than PI_Cluster.
        /// </summary>
        Cluster GetNextHeirarchyCluster(int? id_ClusterHierarchy);
    }
}

/*
 * Manages PI_Cluster records: lookup by ID, a searchable paged list, insert, update, delete,
 * duplicate checks on code, name and hierarchy, and dependency counts against establishments and
 * ClusterRendas. ClusterHierarchy is a numeric rank that orders clusters, and
 * GetNextHeirarchyCluster uses it to find the following active cluster. Each query opens and
 * disposes its own pidevEntities context. Writes use the inherited Add, Update and Remove.
 */
using CH.Business.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using ClusterEnty = LORLARIA.Entity.Cluster;

namespace LORLARIA.Data
{
    public interface IDLCluster : IRepository<PI_Cluster>
    {
        PI_Cluster GetClusterbyID(long ID);

        List<PI_Cluster> GetAllClusterPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);

        long InsertData(PI_Cluster objCluster);

        long UpdateData(PI_Cluster objCluster);

        void DeleteCluster(long ID);

        int CheckDuplicateRecords(long ID, string Code, string Name);

        int CheckDuplicateClusterHierarchy(long ID, int? ClusterHierarchy);

        int CheckDependencyRecords(int ID);

        int CheckClusterRendasDependency(long ID);

        ClusterEnty GetNextHeirarchyCluster( int? id_ClusterHierarchy );
    }

    public class DLCluster : Repository<PI_Cluster>, IDLCluster
    {
        public PI_Cluster GetClusterbyID(long ID)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                return ConText.PI_Cluster.Where(a => a.ID == ID).FirstOrDefault();
            }
        }
        /// GetAllClusterPaging
        public List<PI_Cluster> GetAllClusterPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {

            // Search must not be null: Trim is called on it before anything else.
            Search = Search.Trim();

            using (pidevEntities ConText = new pidevEntities())
            {
                // Every cluster is loaded into memory first, so the search, sort and paging below
                // run as LINQ to Objects.
                List<PI_Cluster> Cluster = ConText.PI_Cluster.OrderBy(a => a.Name).ToList();

                if (Search.Trim() != string.Empty)
                {
                    // A row matches if the search text appears in its lower-cased Name or Code, or
                    // in its ClusterHierarchy written as text. For example, searching "2" matches
                    // hierarchy 12 as well as a name containing "2".
                    Cluster = Cluster.Where(a => a.Name.ToLower().Contains(Search.ToLower())
                    || Convert.ToString(a.Code.ToLower()).Contains(Search.ToLower())
                    || Convert.ToString(a.ClusterHierarchy).Contains(Search.ToLower())).OrderBy(a => a.ClusterHierarchy).ToList();
                }
                // The grid sends "Description" as the sort key, but clusters are ordered by
                // ClusterHierarchy. Only "Description DESC" gives descending order.
                switch (jtSorting)
                {
                    case "Description ASC":
                        Cluster = Cluster.OrderBy(a => a.ClusterHierarchy).ToList();
                        break;
                    case "Description DESC":
                        Cluster = Cluster.OrderByDescending(a => a.ClusterHierarchy).ToList();
                        break;
                    default:
                        Cluster = Cluster.OrderBy(a => a.ClusterHierarchy).ToList();
                        break;
                }
                // RecordCount is the filtered total before paging, so the grid can show the page
                // count.
                RecordCount = Cluster.Count();
                return Cluster.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// InsertData
        public long InsertData(PI_Cluster objCluster)
        {
            Add(objCluster);
            return objCluster.ID;
        }

        /// UpdateData
        public long UpdateData(PI_Cluster objCluster)
        {
            Update(objCluster);
            return objCluster.ID;
        }

        /// Delete Cluster
        public void DeleteCluster(long ID)
        {
            PI_Cluster Cluster_Delete = new PI_Cluster();
            using (pidevEntities ConText = new pidevEntities())
            {
                // The record is fetched in a short-lived context, and that context is disposed
                // before the record is handed to the inherited Remove.
                Cluster_Delete = ConText.PI_Cluster.Where(l => l.ID == ID).FirstOrDefault();
            }
            Remove(Cluster_Delete);
        }
        /// <summary>
        /// Check Duplicate Records
        /// </summary>
        public int CheckDuplicateRecords(long ID, string Code, string Name)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                // Delegates to CheckDuplicateCodeName.
                return CheckDuplicateCodeName(ID, Code, Name);
            }
        }
        /// <summary>
        /// Check Cluster Hierarchy
        /// </summary>
        public int CheckDuplicateClusterHierarchy(long ID, int? ClusterHierarchy)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                // Counts other clusters with the same hierarchy rank, leaving out the one being
                // edited, so above zero means the rank is already used.
                return ConText.PI_Cluster.Where(a => a.ClusterHierarchy == ClusterHierarchy && a.ID != ID).OrderBy(a => a.Name).Count();
            }
        }
        /// <summary>
        /// Check Duplicate Code Name
        /// </summary>
        private static int CheckDuplicateCodeName(long ID, string Code, string Name)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                // A clash on either Code or Name counts, because the two are joined with OR.
                // Matching is exact equality in the query, with no lowering.
                return ConText.PI_Cluster.Where(a => (a.Code == Code || a.Name == Name) && a.ID != ID).OrderBy(a => a.Name).Count();
            }
        }

        /// <summary>
        /// Check dependency
        /// </summary>
        public int CheckDependencyRecords(int ID)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                // Counts establishments that point to this cluster through ID_PI_Cluster.
                return ConText.PI_Establishment.Where(a => a.ID_PI_Cluster == ID).Count();
            }
        }

        /// <summary>
        /// Check ClusterRendas dependency
        /// </summary>
        public int CheckClusterRendasDependency(long ID)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                // Counts ClusterRendas rows linked to this cluster.
                return ConText.PI_ClusterRendas.Where(a => a.ID_PI_Cluster == ID).Count();
            }
        }

        public ClusterEnty GetNextHeirarchyCluster( int? id_ClusterHierarchy )
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                // Picks the active cluster with the smallest hierarchy above the given one. With
                // active ranks 1, 2 and 4 and an input of 2, it returns the cluster at rank 4. It
                // returns null when no active cluster ranks higher. The selected columns are
                // mapped onto a Cluster entity object inside the query.
                return ConText.PI_Cluster.Where( CL => CL.ClusterHierarchy > id_ClusterHierarchy && CL.IsActive == true)
                    .OrderBy( CL => CL.ClusterHierarchy)
                    .Select( CL => new ClusterEnty() 
                                { 
                                ID = CL.ID,
                                Code = CL.Code,
                                ERP_ID = CL.ERP_ID,
                                Name = CL.Name,
                                ClusterHierarchy = CL.ClusterHierarchy,
                                CreationDate = CL.CreationDate,
                                CreatorUserID = CL.CreatorUserID,
                                IsActive = CL.IsActive,
                                ModifiedDate = CL.ModifiedDate,
                                ModifiedUserID = CL.ModifiedUserID
                            })
                    .FirstOrDefault();
            }
        }

    }
}

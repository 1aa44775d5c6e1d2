/*
 * Declares the data-layer contract for PI_ClusterRendas records scoped by cluster and year, with
 * lookups, paging, insert, update, delete, duplicate and year checks, and per-quarter queries.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System;
    using System.Collections.Generic;
    public interface IDLClusterRendas : IRepository<PI_ClusterRendas>
    {
        PI_ClusterRendas GetClusterRendasbyID(long ID);
        List<PI_ClusterRendas> GetAllClusterRendasPaging(int clusterId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(PI_ClusterRendas objClusterRendas);
        long UpdateData(PI_ClusterRendas objClusterRendas);
        void DeleteClusterRendas(long ID);
        int CheckDuplicateRecords(long ClusterID, long ID, int Year);
        int CheckYear(int Year);

        /// <summary>
        /// Takes a nullable id with int year and quarter, and returns ClusterRendas rather than
        /// PI_ClusterRendas.
        /// </summary>
        ClusterRendas GetEstablishmentClusterbyId(long? id, int year, int quarter);
        long GetClusterRendasDetailsByYear(long? ClusterID, int year);
        /// <summary>
        /// Takes four quarter strings and returns a Tuple&lt;int, int, int, int&gt;, read through
        /// Item1 to Item4.
        /// </summary>
        Tuple<int, int, int, int> CheckCommissionCalculatedForSpecificQuarter(int clusterId, int year, string quarter1, string quarter2, string quarter3, string quarter4);
    }
}

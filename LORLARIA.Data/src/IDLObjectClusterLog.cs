/*
 * Data contract for PI_ObjectClusterLog rows per establishment: paged listing filtered by an
 * active flag, fetch of one log or the active one, and insert and update. It also covers
 * commission checks by year and quarter or by import, and import rollback.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLObjectClusterLog : IRepository<PI_ObjectClusterLog>
    {
        /// <summary>
        /// The active flag narrows the listing, and the total comes back through RecordCount.
        /// </summary>
        List<ObjectClusterLog> GetAllObjectClusterLogPaging(long establishmentID, string Search, bool active, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        PI_ObjectClusterLog GetObjectClusterLogById(long ID);
        PI_ObjectClusterLog GetActiveObjectClusterLog(long ID);
        long InsertData(PI_ObjectClusterLog objCluster);
        long UpdateData(PI_ObjectClusterLog objCluster);
        long UpdateActiveData(long activeClusterLogID);
        long CheckCommissionCalculated(int establishmentID, int year, string quarter);
        /// <summary>
        /// Rows are found by importId, the same key CheckAlreadyCommissionCalculated takes.
        /// </summary>
        List<PI_ObjectClusterLog> GetRollBackRecord(long importId);
        bool GetIsActiveZeroMaxID(PI_ObjectClusterLog objData);
        long CheckAlreadyCommissionCalculated(long importId);
        bool RollbBackRecords(int clientId, int userId, long ID, long objectClusterLogId);
        int CheckDependencyRecordsWhenObjectDeleted(long establishmentID);
    }
}

/*
 * Adds to the TM_Status repository a lookup by id, a paged listing filtered by business vertical
 * and component type, a duplicate check, a default reset, insert and update.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLTaskStatus : IRepository<TM_Status>
    {
        TM_Status GetTaskStatusbyID(long ID);
        /// <summary>
        /// RecordCount is out, so the implementation must assign it before returning.
        /// </summary>
        List<TM_Status> GetAllTaskStatusPaging(long businessVerticalId, string componentType, string Search, int jtStartIndex, int jtPageSize, string jtSorting, out long RecordCount);

        #region validations

        int CheckDuplicateRecords(long ID, string componentType, string statusType, long? id_BusinessVertical);

        #endregion validations

        /// <summary>
        /// businessVerticalId is nullable here, while the paged listing takes a plain long.
        /// </summary>
        bool UpdateExistingDefaultStatus(string componentType, long? businessVerticalId);
        long InsertData(TM_Status objStatus);
        long UpdateData(TM_Status objStatus);
    }
}

/*
 * Adds to the PI_EntityType repository a lookup by id, a client-scoped paged listing, insert,
 * update and delete, and duplicate and dependency checks.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLPIEntityType : IRepository<PI_EntityType>
    {
        PI_EntityType GetEntityTypebyID(long ID);
        /// <summary>
        /// RecordCount is ref, so the caller must initialise it before calling.
        /// </summary>
        List<PI_EntityType> GetAllEntityTypesPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(PI_EntityType objLocation);
        long UpdateData(PI_EntityType objLocation);
        void DeleteEntityType(long ID);
        int CheckDuplicateRecords(int ClientID, long ID, string Description);
        int CheckDependencyRecords(int ID);
    }
}

/*
 * Adds to the PI_Seals repository a lookup by id, a paged listing with no client filter, insert,
 * update and delete, duplicate and dependency checks, and lookups by description or code.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLPISeals : IRepository<PI_Seals>
    {
        PI_Seals GetSealsbyID(long ID);
        List<PI_Seals> GetAllSealsPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, out long RecordCount);
        long InsertData(PI_Seals objLocation);
        long UpdateData(PI_Seals objLocation);
        void DeleteSeals(long ID);
        int CheckDuplicateRecords(long id, string Code, string Description);
        int CheckDependencyRecords(int ID);
        long GetSealIdByDescription(string description);
        long GetSealIdByCode(string SealCode);
        /// <summary>
        /// Despite its name, this returns a bool, not a name.
        /// </summary>
        bool GetSealNameByDescription(string description);
    }
}

/*
 * Repository contract for cascading dropdown values, each tied to a master and, through a nullable
 * ParentID, optionally to a parent value. It covers lookups by id, parent and master, a per-level
 * count, duplicate and dependency checks, and insert and update returning a long.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;

namespace LORLARIA.Data
{
    public interface IDLCascadingDropdown : IRepository<PI_CCCascadingDropdown>
    {
        long CheckDuplicateRecords(int CascadingMasterID, long ID, string Description, long? ParentID);
        PI_CCCascadingDropdown GetCascadingDropdownTypebyID(long ID);
        /// <summary>
        /// Accepts a null ParentID, whereas GetCascadingDropdownValuesByParentID requires a
        /// non-null one.
        /// </summary>
        List<PI_CCCascadingDropdown> GetCascadingDropdownTypebyParentID(int CascadingID, long? ParentID);
        int GetLevelCount(int CascadingMasterID, int? LevelID);
        int CheckDependencyRecords(long ID);
        long InsertData(PI_CCCascadingDropdown objDetails);
        List<LORLARIA.Entity.CascadingDropdown> GetAllCascadingDropdownByMaster(int pMasterID);
        long UpdateData(PI_CCCascadingDropdown objDetails);
        List<CascadingDropdown> GetCascadingDropdownValuesByParentID(int CascadingMasterID, long ParentID);
    }
}

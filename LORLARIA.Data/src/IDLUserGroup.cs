/*
 * Adds to the PI_UserGroup repository a lookup by id, a paged listing per business vertical, a
 * delete, and duplicate and dependency checks.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLUserGroup : IRepository<PI_UserGroup>
    {
        PI_UserGroup GetUserGroupbyID(long ID);
        /// <summary>
        /// RecordCount is out, so the implementation must assign it.
        /// </summary>
        List<PI_UserGroup> GetAllUserGroupPaging(long BusinessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, out long RecordCount);
        void DeleteUserGroup(long ID);

        #region Validations

        int CheckDuplicateRecord(long ID, string Description, long BusinessVerticalId);
        int CheckDependencyRecord(long ID);

        #endregion Validations
    }
}

/*
 * Repository contract for PI_VersionManagement covering an insert that returns a long key, an
 * update, a fetch by id, a name duplicate check and a paged listing filtered by device type.
 */
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLVersionManagement : IRepository<PI_VersionManagement>
    {
        long InsertVersionDetails(PI_VersionManagement objData);
        void UpdateVersionDetails(PI_VersionManagement objData);
        PI_VersionManagement EditVersionDetails(long ID);
        int CheckDuplicateVersionName(long versionID, string versionName);
        /// <summary>
        /// recordCount is a ref int rather than a long, so the total it can carry is limited to the
        /// int range.
        /// </summary>
        List<LORLARIA.Entity.VersionManagement> GetVersionManagementBasedOnAppType(int pageIndex, int jtPageSize, ref int recordCount, string filterCondition, string deviceType);
    }
}

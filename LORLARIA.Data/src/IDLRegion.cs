/*
 * Adds to the CH_tblMastRegions repository a lookup by id, a client-scoped paged listing, insert,
 * update and delete, and duplicate and dependency checks.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLRegion : IRepository<CH_tblMastRegions>
    {
        CH_tblMastRegions GetRegionbyID(long ID);
        /// <summary>
        /// RecordCount is ref, so the caller must set it first.
        /// </summary>
        List<CH_tblMastRegions> GetAllRegionsPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(CH_tblMastRegions objCountry);
        long UpdateData(CH_tblMastRegions objCountry);
        void DeleteRegions(long ID);
        int CheckDuplicateRecords(int ClientID, long ID, string Description);

        int CheckDependencyRecords(int ID);
    }
}

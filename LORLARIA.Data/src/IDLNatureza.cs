/*
 * Data contract for CH_tblMastNatureza records over IRepository: fetch by id or by code, paged
 * listing with search and sort, insert and update returning long, and duplicate and dependency
 * checks.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLNatureza : IRepository<CH_tblMastNatureza>
    {
        CH_tblMastNatureza GetNaturezabyID(long ID);
        long GetNaturezaIDbyCode(string Description);
        /// <summary>
        /// The total row count comes back through the ref RecordCount alongside the one page
        /// returned.
        /// </summary>
        List<CH_tblMastNatureza> GetAllNaturezasPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(CH_tblMastNatureza objNatureza);
        long UpdateData(CH_tblMastNatureza objNatureza);
        int CheckDuplicateRecords(int ClientID, long ID, string Description);
        int CheckDependencyRecords(int ID);
    }
}

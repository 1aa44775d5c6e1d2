/*
 * Repository contract for bookmark masters: a paged, sortable client listing with a ref record
 * count, lookup by id, insert and update returning a long, and a duplicate check on id,
 * description and client.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Data.Common;
using System.Transactions;

namespace LORLARIA.Data
{
    public interface IDLBookmarkMaster : IRepository<PI_BookMarkMaster>
    {
        List<LORLARIA.Entity.BookmarkMaster> GetAllBookmarkMaster(int clientId, string search, int jtStartIndex, int jtPageSize, string jtSorting, ref long recordCount);
        PI_BookMarkMaster GetBookmarkMasterByID(long id);
        long InsertData(PI_BookMarkMaster objBookmarkMaster);
        long UpdateData(PI_BookMarkMaster objBookmarkMaster);
        int CheckDuplicateRecords(long id, string description, int clientId);
    }
}

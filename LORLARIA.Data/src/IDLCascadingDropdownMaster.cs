/*
 * Repository contract for the master records that group cascading dropdowns. It covers lookup by
 * id, a list of descriptions, and a paged, sortable listing with a ref record count. It also
 * offers insert and update, a duplicate check on id and description, and a dependency check on one
 * master.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;

namespace LORLARIA.Data
{
    public interface IDLCascadingDropdownMaster : IRepository<PI_CCCascadingDropdownMaster>
    {
        long CheckDuplicateRecords(int ID, string Description);
        PI_CCCascadingDropdownMaster GetCascadingDropdownTypebyID(long ID);
        int CheckCascadingDropdownDependency(int ID);
        long InsertData(PI_CCCascadingDropdownMaster objDetails);
        long UpdateData(PI_CCCascadingDropdownMaster objDetails);
        List<PI_CCCascadingDropdownMaster> GetCascadingMasterDescriptions();
        List<PI_CCCascadingDropdownMaster> GetAllCascadingDropdownMaster(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
    }
}

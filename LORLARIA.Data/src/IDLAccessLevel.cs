/*
 * Contract for access levels: a searchable, paged list scoped to a business vertical, a duplicate
 * check on description, and a lookup by id.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;


namespace LORLARIA.Data
{
    public interface IDLAccessLevel : IRepository<CH_tblAccessLevel>
    {
        /// <summary>
        /// RecordCount is passed by ref so the implementation can hand back a count together with
        /// the returned page in one call.
        /// </summary>
        List<CH_tblAccessLevel> GetAllAccessLevelPaging(long businessVerticalID, string Search, int jtStartIndex, int jtPageSize, ref long RecordCount);
        int CheckDuplicateAccessLevel(long businessVerticalId, int ID, string Description);
        CH_tblAccessLevel GetAccessLevelbyID(int ID);
    }
}

/*
 * Contract for the level types of a cascading dropdown master: fetch one by master and optional
 * level id, fetch all levels of a master, fetch those matching a given level, and insert.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;

namespace LORLARIA.Data
{
    public interface IDLCascadingLevelDetails : IRepository<PI_CCCascadingLevelTypes>
    {
        PI_CCCascadingLevelTypes GetCascadingLevelDetailsbyID(int pMasterID, int? pLevelID);
        List<PI_CCCascadingLevelTypes> GetCascadingLevelDetails(int pMasterID);
        List<PI_CCCascadingLevelTypes> GetCascadingLevelDetailsByLevelID(int pMasterID, int pLevelID);
        long InsertData(PI_CCCascadingLevelTypes objDetails);
    }
}

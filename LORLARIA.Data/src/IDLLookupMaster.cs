/*
 * Data contract for PI_LookupMaster rows over IRepository: a client-scoped listing, fetch by id,
 * duplicate and dependency checks, and an insert that returns a long.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLLookupMaster : IRepository<PI_LookupMaster>
    {
        List<PI_LookupMaster> GetAllLookUpMaster(int ClientID);
        PI_LookupMaster GetLookUpMasterbyID(long ID);
        int CheckDuplicateRecord(long ID, string Description);
        int CheckDependencyRecord(long ID);
        long InsertData(PI_LookupMaster objUserGroup);
    }
}

/*
 * Adds to the PI_GasType repository a lookup by id, a client-scoped paged listing with a ref
 * record count, insert, update, and duplicate and dependency checks.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLPIGasType : IRepository<PI_GasType>
    {
        PI_GasType GetGasTypebyID(long ID);
        List<PI_GasType> GetAllGasTypesPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);

        long InsertData(PI_GasType objGasType);
        long UpdateData(PI_GasType objGasType);
        int CheckDuplicateRecords(int ClientID, long ID, string Description);

        int CheckDependencyRecords(int ID);
    }
}

/*
 * Adds to the PI_TransparancyData repository a lookup by id, a client-scoped paged listing with a
 * ref count, and a duplicate check by name and client.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLTransparencyData : IRepository<PI_TransparancyData>
    {
        PI_TransparancyData GetTransparencyDatabyID(long ID);
        List<PI_TransparancyData> GetAllTransparencyDataPaging(int clientId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        int CheckDuplicateRecords(long id, string Name, int clientId);
    }
}

/*
 * Repository contract for brands. It covers lookup by id and a paged, sortable listing filtered by
 * client, search text and entity id. It also offers insert and update, a duplicate check, the
 * producer linked to a brand, and a count of the contracts that reference a brand.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Data.Common;
using System.Transactions;
using System.Data.SqlClient;
using System.Data.Entity;

namespace LORLARIA.Data
{
    public interface IDLBrand : IRepository<PI_Brand>
    {
        PI_Brand GetBrandByID(long ID);        
        List<LORLARIA.Entity.Brand> GetAllBrandPaging(int clientId, string Search, int entityId, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(PI_Brand objBrand);
        long UpdateData(PI_Brand objBrand);
        int CheckDuplicateRecords(long id, long? entityId, string description, int clientId);
        LORLARIA.Entity.Brand GetProducerByBrandId(long brandId);
        int CheckBrandExistsinContract(long brandId);
    }
}

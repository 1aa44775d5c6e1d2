/*
 * Repository contract for asset master rows: lookup by id, insert and update returning a long, and
 * a list filtered by an Agendamentor id. Three count queries report the dependent contract,
 * inspection and seal records for one asset.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;


namespace LORLARIA.Data
{
    public interface IDLAssets : IRepository<PI_AssetMaster>
    {
        PI_AssetMaster GetAssetbyId(long pkId);
        int CheckContractAssetsDependencyRecordCount(long id);
        int CheckInspectionAssetsDependencyRecordCount(long id);
        int CheckAssetSealsDependencyRecordCount(long id);
        List<LORLARIA.Entity.AssetMaster> GetAllAssetsbyAgendamentor(long AgendamentorId);
        /// <summary>
        /// Returns object rather than a typed entity, so callers must cast the result themselves.
        /// </summary>
        object GetAssetDetailsbyAssetmaster(long AssetSealID);
        long InsertData(PI_AssetMaster objData);
        long UpdateData(PI_AssetMaster objData);
    }
}

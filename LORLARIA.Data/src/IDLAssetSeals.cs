/*
 * Repository contract for the link between asset masters and seals. It covers lookup by link id or
 * by the asset-and-seal pair, a paged list filtered by asset master, and insert, update and
 * delete. It also checks for duplicate pairs and for a publish date that already exists.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;


namespace LORLARIA.Data
{
    public interface IDLAssetSeals : IRepository<PI_AssetSeals>
    {
        PI_AssetSeals GetAssetSealsbyID(long ID);
        List<LORLARIA.Entity.AssetSeals> GetAllAssetSealsPaging(long AssetMasterid, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(PI_AssetSeals objLocation);
        long UpdateData(PI_AssetSeals objLocation);
        void DeleteAssetSeals(long ID);
        /// <summary>
        /// Both ids are nullable, so callers may pass null for either one.
        /// </summary>
        int CheckDuplicateRecords(long? SealId, long? AssetMasterId);
        List<PI_Seals> GetAllSeals();
        int CheckPublishedDateExists(long sealId, long assetMasterId, DateTime publishDate);
        PI_AssetSeals GetAssetsSealsByAssetAndSealID(long assetMasterId, long sealId);
    }
}

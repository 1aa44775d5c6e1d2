/*
 * Declares the data-access contract for PI_ImportAssets. It offers a paged list for one client
 * bounded by two dates, a count keyed by file name, save and read by id, and existence checks for
 * asset category, brand, asset code and seal date.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLImportAssets:  IRepository<PI_ImportAssets>
    {
        List<LORLARIA.Entity.ImportAssets> GetAllImportAssetsPaging(int clientId,  string Search, DateTime fromDate, DateTime toDate, int jtStartIndex, int jtPageSize, ref long recordcount);
        int GetImportFileExistCount(string filename);
        long SaveImportAssets(PI_ImportAssets objData);
        PI_ImportAssets GetImportAssetsbyID(long ID);
        long CheckAssetCategoryExists(string description);
        /// <summary>
        /// The other Check methods here return a long, but this one returns a whole PI_Brand
        /// record.
        /// </summary>
        PI_Brand CheckBrandExists(string description);
        long CheckAssetDescriptionOrCodeExists(string code);
        long CheckAssetDescriptionUniqueBySealDate(long assetMasterId, long sealId, DateTime sealPublishedDate);
    }
}

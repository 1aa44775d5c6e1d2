/*
 * Declares the data-layer contract for PI_ContractAssets records, with lookups by id, paged
 * queries by contract, brand and producer that write RecordCount back through ref, duplicate and
 * dependency checks returning int, delete, and a notification list query. Results come back either
 * as PI_ContractAssets entity records or as ContractAssets objects.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;

    public interface IDLContractAssets : IRepository<PI_ContractAssets>
    {
        PI_ContractAssets GetContractAssetbyId(long pkId);
        int CheckInspectionAssetsDependencyRecordCount(long id);
        int CheckDuplicateRecord(long id,long contractId,long assetId);

        /// <summary>
        /// Returns an int, not a record, from a contract id.
        /// </summary>
        int GetContractAssetsbyContractID(long ID);
        ContractAssets GetContractAssetsbyID(long ID);
        /// <summary>
        /// Both the seal id argument and the result are nullable longs.
        /// </summary>
        long? GetAssetMasterId(long? AssetSealId);
        List<ContractAssets> GetAllContractAssetsPaging(long Contractid, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        /// <summary>
        /// Filters by brand and contract ids and takes no search string.
        /// </summary>
        List<ContractAssets> GetAllAssetSealForContractPaging(long BrandId, long ContractId, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        void DeleteContractAssets(long ID);
        /// <summary>
        /// Takes nullable contract and seal ids, unlike the non-nullable ids of the check above.
        /// </summary>
        int CheckDuplicateRecords(long? ContractId, long? AssetSealId);
        int CheckInspectionAssetDependencyCount(long contractAssetId);
        int CheckServiceCommunicationDependencyCount(long contractAssetId);
        List<ContractAssets> GetAllContractAssetsForProducerPaging(long ProducerId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        ContractAssets GetAssetDetailsbyID(long ID);
        /// <summary>
        /// Combines vertical and template ids with an int condition field, a filter DateTime and an
        /// isReSend flag.
        /// </summary>
        List<ContractAssets> GetEmailNotificationsList(long businessVerticalId,long serviceTemplateId, int conditionField, System.DateTime filterDateTime, bool isReSend);
    }
}

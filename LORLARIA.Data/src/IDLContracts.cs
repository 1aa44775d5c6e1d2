/*
 * Declares the data-layer contract for PI_ContractMaster records: lookups by id, dependency
 * counts, a producer-scoped paged query, status and producer lookups.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;

    public interface IDLContracts : IRepository<PI_ContractMaster>
    {
        PI_ContractMaster GetContractbyId(long pkId);
        Contracts GetContractDetailsbyId(long pkId);
        int CheckContractAssetsDependencyRecordCount(long id);
        int CheckServiceCommunicationDependencyRecordCount(long id);

        /// <summary>
        /// Returns a list of ContractAssets objects, not Contracts, and writes RecordCount back
        /// through ref.
        /// </summary>
        List<ContractAssets> GetAllContractsForProducerPaging(long ProducerId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        ContractAssets GetContractsbyId(long ID);
        string GetContractStatus(long id);
        string GetProducerbyEntityId(long EntityId);
        /// <summary>
        /// Returns a single ContractAssets object for a contract id.
        /// </summary>
        ContractAssets GetContractAssetsbyContractID(long contractId);
    }
}

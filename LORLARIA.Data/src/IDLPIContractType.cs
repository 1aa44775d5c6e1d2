/*
 * Adds to the PI_ContractType repository a lookup by id, a paged listing, insert, update and
 * delete, and duplicate and dependency checks.
 */
using LORLARIA.Entity;

using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLPIContractType : IRepository<PI_ContractType>
    {
        PI_ContractType GetContractTypebyID(long ID);
        /// <summary>
        /// BusinessVerticalId is nullable. RecordCount is out, so the implementation must set it
        /// before returning.
        /// </summary>
        List<PI_ContractType> GetAllContractTypePaging(Int64? BusinessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, out long RecordCount);
        long InsertData(PI_ContractType objLocation);
        long UpdateData(PI_ContractType objLocation);
        void DeleteContractType(long ID);
        int CheckDuplicateRecords(long ID, string Code, string Description);
        int CheckDependencyRecords(int ID);
    }
}

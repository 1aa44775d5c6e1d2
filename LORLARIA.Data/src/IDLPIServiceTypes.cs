/*
 * Declares data access for PI_TblMasterServiceType records: lookups and lists by client and
 * logged-in user, several paged listings returning BLPIServiceTypes, insert, update and delete, a
 * default setter, and a set of dependency checks. The seven Check*DependencyRecords members each
 * take the same int id and return an int for one related area: checklists, user mappings, document
 * numbers, report templates, client reports, budget plans and enterprise. A caller who wants all
 * of them must make seven separate calls.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System;
    using System.Collections.Generic;
    using System.Transactions;

    public interface IDLPIServiceTypes : IRepository<PI_TblMasterServiceType>
    {
        PI_TblMasterServiceType GetProductbyId(int id);

        List<PI_TblMasterServiceType> GetAllEnterpriceProduct(int clientId, int loginUserId);

        /// <summary>
        /// recordCount is ref, so it must be set before the call. filterCondition comes last, after
        /// the paging values.
        /// </summary>
        List<BLPIServiceTypes> GetPagingPIServiceType(int clientId, int loginUserId, int pageIndex, int pageSize, string jtSorting, ref long recordCount, string filterCondition);

        List<BLPIServiceTypes> GetAllPIServiceTypes(int clientID);

        /// <summary>
        /// Returns two values in a Tuple: an int in Item1 and a string in Item2.
        /// </summary>
        Tuple<int, string> CheckDuplicationForPIServiceType(int clientId, string description, int PIServiceTypeId, string pCode);

        long InsertPIServiceTypes(PI_TblMasterServiceType obj);

        long UpdatePIServiceTypes(PI_TblMasterServiceType obj);

        void UpdateProductDefault(int id);

        /// <summary>
        /// Takes the whole entity rather than an id, and returns a long.
        /// </summary>
        long DeletePIServiceTypes(PI_TblMasterServiceType obj);

        List<BLPIServiceTypes> GetProductDataPaging(int technicianId, string filterCondition, int pageIndex, int pageSize, ref long recordCount);

        List<BLPIServiceTypes> GetAllProductByUserPaging(int clientId, int technicianId, string filterCondition, int pageIndex, int pageSize, ref long recordCount);

        int CheckProductChecklistDependencyRecords(int id);

        int CheckUserProductMappingDependencyRecords(int id);

        int CheckProductDocumentNoMappingDependencyRecords(int id);

        int CheckProductReportTemplateDependencyRecords(int id);

        int CheckProductClientReportsDependencyRecords(int id);

        int CheckProductBudgetPlansDependencyRecords(int id);

        long GetAttributeFamilyIdByProductId(int productId);

        int CheckProductEnterpriseDependencyRecords(int id);
    }
}

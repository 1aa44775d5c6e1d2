/*
 * Repository contract for CH_tblEmployeeBasics. Some of its lookups return the stored entity and
 * others return LORLARIA.Entity.UserDetails or Lookup projections, alongside inserts, updates,
 * uniqueness checks and calls that maintain an employee's organization link.
 * GetValidEmployeeDetail is overloaded to take either a name and password pair or a single int
 * key. The two GetAllEmployeesListPaging overloads differ in both parameters and return type, so
 * the compiler picks one by the argument types the caller supplies.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLUsers : IRepository<CH_tblEmployeeBasics>
    {
        CH_tblEmployeeBasics GetValidEmployeeDetail(string uName, string password);
        CH_tblEmployeeBasics GetValidEmployeeDetail(int pkId);
        LORLARIA.Entity.UserDetails GetEmployee(int pkId);
        List<LORLARIA.Entity.UserDetails> GetAllEmployee(long businessverticalId, int ClientId);
        LORLARIA.Entity.UserDetails GetAdminEmployee(int pkId);
        List<LORLARIA.Entity.UserDetails> GetEmployeeList(int pkId);
        List<LORLARIA.Entity.Lookup> GetEnterprise(int pUserId);
        List<LORLARIA.Entity.Lookup> GetVerticals(int pEnterpriseId);
        List<LORLARIA.Entity.Lookup> GetTechnico();
        string GetLanguageCode(int LanguageID);
        /// <summary>
        /// Paging takes a start index, a page size and a sorting string. RecordCount is passed by
        /// ref, so the caller must supply an initialized long, and the implementation can write a
        /// total back beside the returned page.
        /// </summary>
        List<CH_tblEmployeeBasics> GetAllEmployeesListPaging(long businessverticalId, int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount, int ActiveMode, bool isAdmin, int UserID);
        /// <summary>
        /// This overload also takes ActiveCount as a second by-ref long, so callers need two
        /// initialized variables.
        /// </summary>
        List<LORLARIA.Entity.UserDetails> GetAllEmployeesListPaging(int ClientID, int ObjectId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount, int ActiveMode, ref long ActiveCount);
        CH_tblEmployeeBasics GetEmployeeByID(int EmployeeID);
        PI_ExternalUsers GetUserById(int userId);
        LORLARIA.Entity.UserDetails GetEmployeeDetailsByID(int pkId);
        int InsertData(CH_tblEmployeeBasics objEmployee);
        int UpdateData(CH_tblEmployeeBasics objEmployee);
        int UpdatePassword(string newPassword, int userId);
        int CheckDuplicateUserName(string UserName, int UserID);
        int CheckDuplicateUserCode(string UserCode, int UserID);
        string GetDesignationName(int ID);
        int CheckUniqueEmailID(int ID, string EmailID);
        int CheckDependencyRecords(int UserID);
        bool UpdateEmployee(CH_tblEmployeeBasics objData);
        List<CH_tblEmployeeServices> GetUsersDefaultProductChecklist(int UserID);
        /// <summary>
        /// userGroupId is Nullable&lt;long&gt;, so null may be passed, while productId is required.
        /// </summary>
        List<CH_tblEmployeeBasics> GetUsersForUserGroup(int userId, Nullable<long> userGroupId, long productId);
        List<object> GetCompanyResources(int ClientID);
        CH_tblEmployeeBasics GetEmployeeByErpUserId(int erpUserId);
        Nullable<long> GetEmployeeOrganizationID(int userId, long businessverticalId);
        int DeleteEmployeeOrganizationID(int userId, long businessverticalId);
        /// <summary>
        /// The parameter is a single PI_EmployeeOrgHierarchy entity, not a collection, despite the
        /// name dataList.
        /// </summary>
        int AddEmployeeOrganization(PI_EmployeeOrgHierarchy dataList);
        LORLARIA.Entity.ProfileDetails GetProfileDetails(int userId);
    }
}

using LORLARIA.Entity;
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    /// <summary>
    /// Organisation Hierarchy
    /// </summary>
    public interface IDLOrgHierarchy : IRepository<PI_OrgHierarchy>
    {
        /// <summary>
        /// Get Org By Id
        /// </summary>
        /// <param name="pkId">PKID</param>
        /// <returns>Org Entity</returns>
        PI_OrgHierarchy GetOrgHierarchybyId(long pkId);

        /// <summary>
        /// Check Org Dependency
        /// </summary>
        /// <param name="id">OrgHierachyId</param>
        /// <param name="orgCode">OrgCode</param>
        /// <returns>Org Dependancy Result</returns>
        Tuple<int, string> CheckOrgHierarchyDependencyRecordCount(long id, string orgCode);

        /// <summary>
        /// Check Duplicated Records For Org Hierarchy
        /// </summary>
        /// <param name="clientId">ClientId</param>
        /// <param name="orgName">OrgName</param>
        /// <param name="orgId">OrgId</param>
        /// <param name="orgCode">OrgCode</param>
        /// <returns>Org Duplicated Result</returns>
        Tuple<int, string> CheckDuplicationForOrgHierarchy(int clientId, string orgName, int orgId, string orgCode, long businessVerticalId);

        /// <summary>
        /// Checke Parent Duplication
        /// </summary>
        /// <param name="clientId">ClientId</param>
        /// <param name="orgId">OrgId</param>
        /// <returns>Parent Duplicated Status</returns>
        bool CheckParentDuplication(int clientId, int orgId, long businessVerticalId);

        /// <summary>
        /// Retrieved Corresponding Entity Name For OrgHierarchy ID
        /// </summary>
        /// <param name="clientId">ClientId</param>
        /// <param name="orgId">OrgId</param>
        /// <returns>Entity Name For OrgId</returns>
        string GetNameForOrgHierarchy(int clientId, int orgId, long businessVerticalId);

        /// <summary>
        /// Gets the identifier for organization hierarchy.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="orgName">Name of the org.</param>
        long GetIdForOrgHierarchy(int clientId, string orgName, long businessVerticalId);

        /// <summary>
        /// Retrieved Corresponding OrgHierarchy Id By EntityId
        /// </summary>
        /// <param name="clientId">ClientId</param>
        /// <param name="entityId">EntityId</param>
        /// <returns>OrgHierarchy Id</returns>
        long GetOrgIdForEntity(int clientId, int entityId);

        /// <summary>
        /// Gets the organization hierarchy list.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="businessVerticalId">The business vertical identifier.</param>
        List<PI_OrgHierarchy> GetAllOrganizationHierarchyList(int clientId, long businessVerticalId);
    }
}

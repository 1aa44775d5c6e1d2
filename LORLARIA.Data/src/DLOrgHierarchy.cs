using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// Repository for a client's organisational hierarchy. Every method opens and disposes its own
    /// context, so returned entities are detached and lazy navigation properties cannot load after
    /// return.
    /// </summary>
    public class DLOrgHierarchy : Repository<PI_OrgHierarchy>, IDLOrgHierarchy
    {
        /*added newly for retrieving all the org info*/
        public PI_OrgHierarchy GetOrgHierarchybyId(long pkId)
        {
            // This instance is always replaced by the query result, so the method returns null,
            // not an empty object, when no row has the given id.
            PI_OrgHierarchy orgHierarchy = new PI_OrgHierarchy();
            using (pidevEntities _context = new pidevEntities())
            {
                orgHierarchy = _context.PI_OrgHierarchy.Where(a => a.ID == pkId).FirstOrDefault();
            }
            return orgHierarchy;
        }

        #region Org Hierarchy
        /// <summary>
        /// Checks the duplication for org hierarchy.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="orgName">Name of the org.</param>
        /// <param name="orgId">The org id.</param>
        /// <param name="orgCode">The org code.</param>
        /// <param name="businessVerticalId">The business vertical id.</param>
        /// <returns></returns>
        public Tuple<int ,string> CheckDuplicationForOrgHierarchy(int clientId, string orgName, int orgId, string orgCode, long businessVerticalId)
        {
            // The catch rethrows with "throw ex", which resets the stack trace to this method.
            try
            {
                int count = 0;
                using (pidevEntities _context = new pidevEntities())
                {
                    // An orgId of 0 means a new record, so no existing row is excluded. A non-zero
                    // orgId excludes that row so an edit does not count itself.
                    if (orgId == 0)
                    {
                        //create - findout whether the parent name exists or not by os
                        count = _context.PI_OrgHierarchy.Where(a => a.OrgName == orgName && a.ClientID_CH_tblClientBasic == clientId && a.ID_BusinessVerticals == businessVerticalId).Count();

                        if (count > 0)
                        {
                            // The caller gets "N" when a match exists. Otherwise the orgCode it
                            // passed in comes back unchanged, with a count of 0.
                            orgCode = "N";
                        }
                    }
                    else
                    {
                        //edit - checks whether the name  exists for the given client
                        count = _context.PI_OrgHierarchy.Where(a => a.OrgName == orgName && a.ID != orgId && a.ClientID_CH_tblClientBasic == clientId && a.ID_BusinessVerticals == businessVerticalId).Count();

                        if (count > 0)
                        {
                            orgCode = "N";
                        }
                    }
                }
                // Item1 is the number of matching rows, and Item2 is either "N" or the original
                // orgCode.
                return Tuple.Create<int, string>(count, orgCode);
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Checks the org hierarchy dependency record count.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="orgCode">The org code.</param>
        /// <returns></returns>
        /*for ORG Heirarchy to checking dependency */
        public Tuple<int ,string> CheckOrgHierarchyDependencyRecordCount(long id, string orgCode)
        {
            // Child nodes are checked before employees. Employees are only counted when there are
            // no child nodes, and the returned count belongs to whichever check ran last.
            using (pidevEntities _context = new pidevEntities())
            {
                int count = 0;
                //ID_PI_OrgHierarchy_Parent
                count = _context.PI_OrgHierarchy.Where(a => a.ID_PI_OrgHierarchy_Parent == id).Select(a => a.ID).Count();
                if (count > 0)
                {
                    // "P" means child org nodes still point to this node as their parent.
                    orgCode = "P";
                }
                else
                {
                    count = _context.CH_tblEmployeeBasics.Where(a => a.ID_PI_OrgHierarchy == id).Select(a => a.EmployeeId).Count();
                    if (count > 0)
                    {
                        // "U" means employees are assigned to this node. If neither check matches,
                        // the count is 0 and orgCode comes back as passed in.
                        orgCode = "U";
                    }
                }
                return Tuple.Create<int, string>(count, orgCode);
            }

        }

        /// <summary>
        /// Checks the parent duplication for org hierarchy.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="orgId">The org id.</param>
        /// <param name="businessVerticalId">The business vertical id.</param>
        /// <returns></returns>
        /*for ORG Heirarchy to checking Duplication Record */
        public bool CheckParentDuplication(int clientId, int orgId, long businessVerticalId)
        {
            // A root is a row with a null parent. Only one root is allowed per client and business
            // vertical, so this returns true only when no other root exists.
            if (orgId == 0)
            {
                using (pidevEntities _context = new pidevEntities())
                {
                    if (_context.PI_OrgHierarchy.Where(a => a.ClientID_CH_tblClientBasic == clientId && a.ID_BusinessVerticals == businessVerticalId && a.ID_PI_OrgHierarchy_Parent == null).Select(a => a.ID).Count() > 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
              
            }
            else
            {
                using (pidevEntities  _context= new pidevEntities())
                {
                    // When editing, the record itself is excluded so that an existing root can be
                    // saved again.
                    if (_context.PI_OrgHierarchy.Where(a => a.ID!=orgId && a.ClientID_CH_tblClientBasic == clientId && a.ID_BusinessVerticals == businessVerticalId && a.ID_PI_OrgHierarchy_Parent == null).Select(a => a.ID).Count() > 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }
        /// <summary>
        /// Gets the name for org hierarchy.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="orgId">The org id.</param>
        /// <param name="businessVerticalId">The business vertical id.</param>
        /// <returns></returns>
        /*get name of a organization for getting idenity id*/
        public string GetNameForOrgHierarchy(int clientId, int orgId, long businessVerticalId)
        {
            string name = string.Empty;
            using (pidevEntities _context = new pidevEntities())
            {
                // Returns null when no row matches, because FirstOrDefault over a string
                // projection yields null, not the initial empty string.
                name = _context.PI_OrgHierarchy.Where(a => a.ClientID_CH_tblClientBasic == clientId && a.ID_BusinessVerticals == businessVerticalId && a.ID == orgId).Select(a => a.OrgName).FirstOrDefault();

            }
            return name;
        }
        /// <summary>
        /// Gets the id for org hierarchy.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="orgName">Name of the org.</param>
        /// <param name="businessVerticalId">The business vertical id.</param>
        /// <returns></returns>
        public long GetIdForOrgHierarchy(int clientId, string orgName, long businessVerticalId)
        {
            long id = 0;
            using (pidevEntities _context = new pidevEntities())
            {
                
                // Returns 0 when no row matches. If several rows share the name, the row returned
                // is the one the database gives first, since there is no ordering.
                id = _context.PI_OrgHierarchy.Where(a => a.ClientID_CH_tblClientBasic == clientId && a.ID_BusinessVerticals == businessVerticalId && a.OrgName == orgName).Select(a => a.ID).FirstOrDefault();
            }
            return id;
        }


        public long GetOrgIdForEntity(int clientId, int entityId)
        {
            long orgId = 0;
            using (pidevEntities _context = new pidevEntities())
            {
                // clientId is never used in this filter, so the lookup depends only on entityId.
                // Returns 0 when the entity is missing or has no matching org row.
                orgId = _context.PI_Entity.Join(_context.PI_OrgHierarchy, (a => a.ID_PI_OrgHierarchy), (b => b.ID), (a, b) => new { a, b }).Where(a => a.a.ID == entityId ).Select(a => a.b.ID).FirstOrDefault();
            }
            return orgId;
        }


        public List<PI_OrgHierarchy>  GetAllOrganizationHierarchyList(int clientId,long businessVerticalId)
        {
            List<PI_OrgHierarchy> entities = new List<PI_OrgHierarchy>();
           using (pidevEntities _context = new pidevEntities())
            {

                // Ordering by parent id places the null-parent root first on SQL Server, which
                // sorts NULL lowest. Siblings have no defined order.
                entities = _context.PI_OrgHierarchy.Where(a => a.ClientID_CH_tblClientBasic == clientId && a.ID_BusinessVerticals == businessVerticalId).OrderBy(a=> a.ID_PI_OrgHierarchy_Parent).ToList();
            }
           return entities;
        }
        #endregion
    }
}

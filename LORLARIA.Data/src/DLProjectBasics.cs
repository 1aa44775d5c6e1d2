/*
 * Runs read-side queries for project records, plus lookups into service types, notification
 * settings and status information. Each method opens and disposes its own pidevEntities context
 * and materialises its result with FirstOrDefault, ToList or Count before returning, so callers
 * receive detached entities or plain values. Most project lookups skip rows with IsDeleted set.
 * The single-project lookup and the duplicate check are also limited to one client.
 */
using CH.Business.ProjectBasicsLib;
using CH.Business.ProjectIntegratorMaster;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace LORLARIA.Data
{
    public class DLProjectBasics : Repository<CH_tblProjectBasics>, IDLProjectBasics
    {
        /// <summary>
        /// Returns null when no undeleted project with this ID belongs to clientId.
        /// </summary>
        public CH_tblProjectBasics GetProjectbyId(long id, int? clientId)
        {
            CH_tblProjectBasics projectBasics = new CH_tblProjectBasics();
            using (var context = new pidevEntities())
            {
                projectBasics = context.CH_tblProjectBasics.Where(a => a.ProjectId == id && a.IsDeleted == false && a.ClientId == clientId).FirstOrDefault();
            }
            return projectBasics;
        }

        public List<CH_tblProjectBasics> GetBulkProjectbyIds(List<int> ids)
        {
            using (var context = new pidevEntities())
            {
                // ids.Contains becomes a set-membership test in the query. No client filter
                // applies here.
                return context.CH_tblProjectBasics.Where(a => ids.Contains(a.ProjectId) && a.IsDeleted == false).ToList();
            }
        }

        public int CheckDuplicationForProjects(long projectId, string projectName, int clientId)
        {
            // The count runs inside a Serializable TransactionScope.
            using (TransactionScope TransScope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.Serializable }))
            {
                using (var context = new pidevEntities())
                {
                    // A projectId of 0 is treated as a new project, so no row is excluded.
                    // Otherwise the project being edited is left out, so keeping its own name
                    // gives 0. Names are compared with plain equality, not the ToLower matching
                    // used for categories.
                    if (projectId == 0)
                        return context.CH_tblProjectBasics.Where(a => a.ProjectName == projectName && a.IsDeleted == false && a.ClientId == clientId).Count();
                    else
                        return context.CH_tblProjectBasics.Where(a => a.ProjectName == projectName && a.ProjectId != projectId && a.IsDeleted == false && a.ClientId == clientId).Count();
                }
            }
        }

        public int GetProjectCountByEntityID(int EntityID)
        {
            using (var context = new pidevEntities())
            {
                // Counts every project for the entity, including rows flagged IsDeleted.
                return context.CH_tblProjectBasics.Where(a => a.EntityId_PI_Entity == EntityID).Select(a => a).Count();
            }
        }

        public string getProductDescription(int? productID)
        {
            using (var context = new pidevEntities())
            {
                // Returns null when no service type has this ID; getProductCode below behaves the
                // same way.
                return context.PI_TblMasterServiceType.Where(a => a.PIServiceTypeId == productID).Select(a => a.Description).FirstOrDefault();
            }
        }

        public string getProductCode(int? productID)
        {
            using (var context = new pidevEntities())
            {
                return context.PI_TblMasterServiceType.Where(a => a.PIServiceTypeId == productID).Select(a => a.ProductCode).FirstOrDefault();
            }
        }

        public int CheckProjectDependency(int projectId)
        {
            using (var context = new pidevEntities())
            {
                // Only project objects whose GoObjectType is "O" count toward the dependency.
                return context.CH_tblProjectObjects.Where(a => a.ProjectId == projectId && a.GoObjectType == "O").Count();
            }
        }

        public PI_NotificationSetting GetNotificationDetails(int productID)
        {
            using (var context = new pidevEntities())
            {
                // Returns the first setting for the product, or null if none exists.
                return context.PI_NotificationSetting.Where(a => a.ID_PI_TblMasterServiceType == productID).FirstOrDefault();
            }
        }

        public PI_StatusInformation getStatusDescription(int? statusID, long businessVerticalId)
        {
            using (var context = new pidevEntities())
            {
                // The status row must match both statusID and businessVerticalId. The whole row is
                // returned, not just its description.
                return context.PI_StatusInformation.Where(a => a.ID == statusID && a.ID_BusinessVerticals == businessVerticalId).FirstOrDefault();
            }
        }
    }
}

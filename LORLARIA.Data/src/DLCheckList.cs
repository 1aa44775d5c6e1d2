/*
 * Looks up checklists (CH_tblMastserviceType rows) and counts, table by table, how many rows
 * elsewhere still refer to a given checklist id. It also resolves type, scale and pass-cutoff ids
 * from their descriptions, and deletes a checklist's object-level settings. Each method opens its
 * own pidevEntities context in a using block, runs one query or delete, and disposes the context.
 * No state is shared between calls, and results are fully loaded before they are returned. Every
 * catch block rethrows the exception it caught.
 */
using CH.Business;
using CH.Business.Configuration;
using CH.Business.Core;
using CH.Business.Error;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace LORLARIA.Data
{
    /// <summary>
    /// The base repository is typed to CH_tblMastserviceType, but none of the methods below call
    /// into it; each works through a context of its own.
    /// </summary>
    public class DLCheckList : Repository<CH_tblMastserviceType>, IDLCheckList
    {
        /// <summary>
        /// Checklists mapped to the objects of a project; each checklist is returned once.
        /// </summary>
        public System.Collections.Generic.List<CH_tblMastserviceType> GetProjectObjectsChecklists(int userId, int clientId, int verticalId, long ProjectId)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    // ToList runs inside the using block so the query executes before the context
                    // is disposed. The project filter goes through the project-object navigation,
                    // so a project with no mapped objects yields an empty list.
                    return db.CH_tblProjectServices.Where(a => a.CH_tblProjectObjects.ProjectId == ProjectId).Select(a => a.CH_tblMastserviceType).Distinct().ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public CH_tblMastserviceType GetCheckListbyId(int id)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    // Returns null when no checklist has this id.
                    return db.CH_tblMastserviceType.Where(a => a.ServiceTypeId == id).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This and the other Check...DependencyRecords methods count the rows in one table that
        /// point at the checklist id. A result of 0 means none do, and any positive value is how
        /// many still do.
        /// </summary>
        public int CheckUserCheckListMappingDependencyRecords(int id)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    // Count already yields an int, so Convert.ToInt32 leaves the value as it is.
                    return Convert.ToInt32(db.CH_tblEmployeeServices.Where(a => a.ServiceTypeId_CH_tblMastServiceType == id).Count());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CheckCheckListProjectDependencyRecords(int id)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    // In this table the checklist id is matched against ServiceId rather than a
                    // ServiceTypeId column.
                    return Convert.ToInt32(db.CH_tblProjectServices.Where(a => a.ServiceId == id).Count());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CheckCheckListReportTemplateDependencyRecords(int id)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    return Convert.ToInt32(db.CH_tblRelatorioTemplate.Where(a => a.ID_CH_tblMastserviceType == id).Count());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CheckCheckListConfigurationDependencyRecords(int id)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    // Unlike the counts above, this one is returned without conversion; the result
                    // is the same.
                    return db.PI_ChecklistConfiguration.Where(a => a.ServiceTypeID_CH_tblMastServiceType == id).Count();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CheckCheckListExecutionDependencyRecords(int id)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    return db.PI_ChecklistExecution.Where(a => a.ServiceTypeID_CH_tblMastServiceType == id).Count();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CheckCheckListExecutionDetailDependencyRecords(int id)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    return db.PI_ChecklistExecutionDetails.Where(a => a.ServiceTypeID_CH_tblMastServiceType == id).Count();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CheckCheckListClientReportDependencyRecords(int id)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    return Convert.ToInt32(db.PI_ClientReportsConfig.Where(a => a.ServiceTypeId_CH_tblMastserviceType == id).Count());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CheckCheckListContactsDependencyRecords(int id)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    return Convert.ToInt32(db.PI_Contacts.Where(a => a.ServiceTypeId_CH_tblMastserviceType == id).Count());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CheckCheckListEmailTemplateDependencyRecords(int id)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    return Convert.ToInt32(db.PI_EmailTemplates.Where(a => a.ServiceTypeId_CH_tblMastserviceType == id).Count());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CheckCheckListInspectionImportDependencyRecords(int id)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    return db.PI_INSP_IMPORT.Where(a => a.ServiceTypeId_CH_tblMastserviceType == id).Count();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts project default values that reference the checklist.
        /// </summary>
        public int CheckProjectDefaultValuesDependencyRecords(int id)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    return db.PI_ProjectDefaultValues.Where(a => a.ServiceTypeId_CH_tblMastServiceType == id).Count();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CheckCheckListResultDescriptionDependencyRecords(int id)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    return db.PI_ResultDescription.Where(a => a.ServiceTypeId_CH_tblMastServiceType == id).Count();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public long GetTypeIdOfCriticalCombination(string criticalCombination)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {

                    // Both sides are upper-cased, so a search for "abc" matches a stored "ABC".
                    // When nothing matches, FirstOrDefault on the projected ID gives 0 rather than
                    // throwing, so 0 means "not found".
                    return db.PI_PassCutoffConfiguration.Where(a => a.Description.ToUpper() == criticalCombination.ToUpper()).Select(a => a.ID).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public long GetTypeIdOfMastTypes(string description, long businessVerticalId)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    // Matches the description in the same way but only within one business
                    // vertical. The same description stored under another vertical returns 0.
                    return db.PI_TblMastTypes.Where(a => a.Description.ToUpper() == description.ToUpper() && a.ID_BusinessVerticals == businessVerticalId).Select(a => a.TypeId).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public long GetTypeIdOfMastScales(string description)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    // Returns 0 when no scale has this description, compared without regard to
                    // case.
                    return db.PI_TblMastScale.Where(a => a.Description.ToUpper() == description.ToUpper()).Select(a => a.ScaleId).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool CheckChecklistHasParent(int id)
        {
            try
            {
                int? ParentId = null;
                using (pidevEntities db = new pidevEntities())
                {
                    // When no checklist has this id, FirstOrDefault yields the default, which the
                    // check below treats as no parent.
                    ParentId = db.CH_tblMastserviceType.Where(a => a.ServiceTypeId == id).Select(a => a.ParentId).FirstOrDefault();
                }
                // A comparison with null is false in C#. A null ParentId, a ParentId of 0 and a
                // missing checklist therefore all return false, while a ParentId of 7 returns
                // true.
                if (ParentId > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void DeleteObjectLevelChecklist(int id)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    // The query is not run here; RemoveRange enumerates it.
                    var removeChildLevelObjects = db.PI_ObjectChecklistSetting.Where(a => a.ServiceTypeId_CH_tblMastServiceType == id);
                    db.PI_ObjectChecklistSetting.RemoveRange(removeChildLevelObjects);
                    // All matching object settings are deleted in this one SaveChanges call; with
                    // no matches nothing is removed.
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Repository for the cluster-change log; each establishment is expected to have at most one
    /// entry with isActive true, and the methods below switch that flag between entries.
    /// </summary>
    public class DLObjectClusterLog : Repository<PI_ObjectClusterLog>, IDLObjectClusterLog
    {
        /// <summary>
        /// The cluster-change log of one establishment with the cluster names before and after and
        /// the name of the user who made the change; active restricts it to active entries. Search
        /// matches year, quarter, change type or either cluster name, ignoring case. RecordCount is
        /// the total before paging.
        /// </summary>
        public List<LORLARIA.Entity.ObjectClusterLog> GetAllObjectClusterLogPaging(long establishmentID, string Search, bool active, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var logs = (from OCL in context.PI_ObjectClusterLog
                            join CF in context.PI_Cluster on OCL.ID_PI_Cluster_From equals (long?)CF.ID into CFJ
                            from CF in CFJ.DefaultIfEmpty()
                            join CT in context.PI_Cluster on OCL.ID_PI_Cluster_To equals (long?)CT.ID into CTJ
                            from CT in CTJ.DefaultIfEmpty()
                            join EB in context.CH_tblEmployeeBasics on OCL.CreatorUserID equals (int?)EB.EmployeeId into EBJ
                            from EB in EBJ.DefaultIfEmpty()
                            where OCL.ID_PI_ESTABLISHMENT == establishmentID && (!active || OCL.isActive == true)
                            select new LORLARIA.Entity.ObjectClusterLog
                            {
                                ID = OCL.ID,
                                ID_PI_ESTABLISHMENT = OCL.ID_PI_ESTABLISHMENT,
                                ID_PI_Cluster_From = OCL.ID_PI_Cluster_From,
                                ID_PI_Cluster_To = OCL.ID_PI_Cluster_To,
                                Year = OCL.Year,
                                Quarter = OCL.Quarter,
                                GoalPoints = OCL.GoalPoints,
                                AcheivedPoints = OCL.AcheivedPoints,
                                ChangeType = OCL.ChangeType,
                                isActive = OCL.isActive,
                                CreationDate = OCL.CreationDate,
                                CreatorUserID = OCL.CreatorUserID,
                                ClusterBefore = CF.Name,
                                ClusterAfter = CT.Name,
                                UserName = EB.EmployeeName,
                                ID_PI_QuaterlyObjectiveImport = OCL.ID_PI_QuaterlyObjectiveImport
                            }).ToList();

                if (!string.IsNullOrEmpty(Search) && Search.Trim() != string.Empty)
                {
                    string search = Search.Trim().ToLower();
                    logs = logs.Where(a => (a.Year ?? string.Empty).ToLower().Contains(search)
                        || (a.Quarter ?? string.Empty).ToLower().Contains(search)
                        || (a.ChangeType ?? string.Empty).ToLower().Contains(search)
                        || (a.ClusterBefore ?? string.Empty).ToLower().Contains(search)
                        || (a.ClusterAfter ?? string.Empty).ToLower().Contains(search)).ToList();
                }

                switch ((jtSorting ?? string.Empty).ToUpper())
                {
                    case "YEAR ASC":
                        logs = logs.OrderBy(a => a.Year).ThenBy(a => a.Quarter).ToList();
                        break;
                    case "YEAR DESC":
                        logs = logs.OrderByDescending(a => a.Year).ThenByDescending(a => a.Quarter).ToList();
                        break;
                    case "CREATIONDATE ASC":
                        logs = logs.OrderBy(a => a.CreationDate).ToList();
                        break;
                    default:
                        logs = logs.OrderByDescending(a => a.CreationDate).ThenByDescending(a => a.ID).ToList();
                        break;
                }

                RecordCount = logs.Count();
                return logs.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// Counts the budget plan values already calculated for the establishments, years and
        /// quarters of the entries an import would roll back; above zero the rollback is refused.
        /// </summary>
        public long CheckAlreadyCommissionCalculated(long importId)
        {
            long count = 0;
            foreach (PI_ObjectClusterLog objectClusterLog in GetRollBackRecord(importId))
            {
                int year;
                if (int.TryParse(objectClusterLog.Year, out year))
                {
                    count += CheckCommissionCalculated((int)objectClusterLog.ID_PI_ESTABLISHMENT, year, objectClusterLog.Quarter);
                }
            }
            return count;
        }

        /// <summary>
        /// GetObjectClusterLogById function is used to get a record of ObjectClusterLog by ID
        /// </summary>
        /// <param name="ID">long: Pass ID of ObjectClusterLog table to get particular record.</param>
        /// <returns>Returns PI_ObjectClusterLog record.</returns>
        public PI_ObjectClusterLog GetObjectClusterLogById(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_ObjectClusterLog.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// The parameter is an establishment ID, not a log ID; returns null when the establishment
        /// has no active entry, and if several are active the one returned is unspecified because
        /// no order is applied.
        /// </summary>
        public PI_ObjectClusterLog GetActiveObjectClusterLog(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_ObjectClusterLog.Where(a => a.ID_PI_ESTABLISHMENT == ID && a.isActive == true).FirstOrDefault();
            }
        }
        /// <summary>
        /// InsertData function used to insert object cluster log data fields.
        /// </summary>
        /// <param name="objCluster">PI_ObjectClusterLog: Pass object cluster log entity with values to be insert.</param>
        /// <returns>Returns ID of the added object cluster log.</returns>
        public long InsertData(PI_ObjectClusterLog objCluster)
        {
            // The ID is read after Add, so it is only meaningful if Add saves the entity and the
            // key is filled in by the store.
            this.Add(objCluster);
            return objCluster.ID;
        }

        /// <summary>
        /// UpdateData function used to Update object cluster log data fields.
        /// </summary>
        /// <param name="objCluster">PI_ObjectClusterLog: Pass object cluster log entity with updated values.</param>
        /// <returns>Returns ID of the updated object cluster log.</returns>
        public long UpdateData(PI_ObjectClusterLog objCluster)
        {
            this.Update(objCluster);
            return objCluster.ID;
        }

        public long UpdateActiveData(long activeClusterLogID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Zero or a negative ID means there is nothing to deactivate, and 0 is returned
                // without querying.
                if (activeClusterLogID > 0)
                {
                    // An ID that does not exist yields null here, and the next line then throws
                    // NullReferenceException.
                    PI_ObjectClusterLog existingObjectClusterLog = context.PI_ObjectClusterLog.Where(a => a.ID == activeClusterLogID).FirstOrDefault();
                    existingObjectClusterLog.isActive = false;
                    context.SaveChanges();
                    return existingObjectClusterLog.ID;
                }
                return 0;
            }
        }

        /// <summary>
        /// Check Commission Calculation if calculation is done then can't allowed for edit/update performance objectives
        /// </summary>
        public long CheckCommissionCalculated(int establishmentId, int year, string quarter)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Counts the joined budget plan and value rows, so one plan with three matching
                // values counts 3; any result above zero means a plan exists for that
                // establishment, year and quarter.
                var count = context.PI_BudgetPlan.Join(context.PI_BudgetPlanValues, a => a.ID, b => b.ID_PI_BudgetPlan, (a, b) => new { a, b }).Where(h => h.a.Year == year && h.a.Quarter == quarter && h.b.ID_PI_Establishment == establishmentId).Select(h => h.a).Count();
                return count;

            }
        }

        /// <summary>
        /// Get Rollback records only if there is A Action type in change type
        /// </summary>
        public List<PI_ObjectClusterLog> GetRollBackRecord(long importId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Only active entries with change type "A" for the given import are returned; an
                // unknown import gives an empty list.
                return context.PI_QuaterlyObjectiveImport.Join(context.PI_ObjectClusterLog, a => a.ID, b => b.ID_PI_QuaterlyObjectiveImport, (a, b) => new { a, b }).Where(h => h.a.ID == importId && h.b.ChangeType == "A" && h.b.isActive == true).Select(h => h.b).ToList();
            }
        }

        /// <summary>
        /// Rollback records related to cluster change Used for current records which is rollback = true 
        /// </summary>
        public bool RollbBackRecords(int clientId, int userId, long ID, long objectClusterLogId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Stays 0 when the log entry is missing or has no source cluster, and then the
                // establishment's cluster is left unchanged.
                long? ClusterFromId = 0;
                PI_ObjectClusterLog objectClusterLog = (context.PI_ObjectClusterLog.Where(a => a.ID == objectClusterLogId)).OrderByDescending(a => a.ID).FirstOrDefault();
                // Picks the newest inactive entry of the establishment that was not rolled back;
                // this is read before the target entry is deactivated below, so the target itself
                // can never be the one reactivated here.
                PI_ObjectClusterLog activeObjectClusterLog = (context.PI_ObjectClusterLog.Where(a => a.isActive == false && a.ChangeType != "R" && a.ID_PI_ESTABLISHMENT == ID)).OrderByDescending(a => a.ID).FirstOrDefault();
                if (activeObjectClusterLog != null && activeObjectClusterLog.ID > 0)
                {
                    activeObjectClusterLog.isActive = true;
                }
                if (objectClusterLog != null && objectClusterLog.ID > 0)
                {
                    ClusterFromId = objectClusterLog.ID_PI_Cluster_From;
                    objectClusterLog.isActive = false;
                    // "R" marks the entry as rolled back, which also keeps it out of the "A"
                    // lookups in GetRollBackRecord and GetIsActiveZeroMaxID.
                    objectClusterLog.ChangeType = "R";
                    objectClusterLog.ModifiedDate = BaseData.GetCurrentDateTime(clientId);
                    objectClusterLog.ModifiedUserID = userId;
                }
                // ID is the establishment ID; its cluster is put back to the one the rolled-back
                // change moved it from.
                if (ClusterFromId > 0 && ID > 0)
                {
                    PI_Establishment existingPIEst = context.PI_Establishment.Where(a => a.ID == ID).FirstOrDefault();
                    if (existingPIEst != null && existingPIEst.ID > 0)
                    {
                        existingPIEst.ID_PI_Cluster = ClusterFromId;
                    }
                }
                // All three changes are saved in one call, so they are stored together or not at
                // all.
                context.SaveChanges();
            }

            // Always true; a missing log entry or establishment is not reported.
            return true;
        }

        /// <summary>
        /// Update old active false max id record when true
        /// there has latest record which will be true and old records will be false
        /// </summary>
        public bool GetIsActiveZeroMaxID(PI_ObjectClusterLog objData)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Reactivates the newest inactive "A" entry, for example the entry with ID 12 when
                // 7 and 12 are both inactive; other entries keep their flag.
                PI_ObjectClusterLog objectClusterLog = context.PI_ObjectClusterLog.Where(a => a.isActive == false && a.ChangeType == "A" && a.ID_PI_ESTABLISHMENT == objData.ID_PI_ESTABLISHMENT).OrderByDescending(a => a.ID).FirstOrDefault();
                if (objectClusterLog != null && objectClusterLog.ID > 0)
                {
                    objectClusterLog.isActive = true;
                    context.SaveChanges();
                    return true;
                }
                return false;
            }
        }
        public int CheckDependencyRecordsWhenObjectDeleted(long establishmentID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Any count above zero means the establishment still has log history.
                return context.PI_ObjectClusterLog.Where(a => a.ID_PI_ESTABLISHMENT == establishmentID).Count();
            }
        }
    }
}

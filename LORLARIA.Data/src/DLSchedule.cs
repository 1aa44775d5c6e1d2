/*
 * Reads and updates schedule (inspection) records and the project, project object, service,
 * employee, checklist and notification rows linked to them. Each method opens its own
 * pidevEntities context in a using block and runs either one query or one load, change and
 * SaveChanges pass, so no state is kept between calls. InsertData is the only method that writes
 * through the inherited repository. Several methods feed one another: the date stamped by
 * CloseInspection becomes the closed flag in GetQuickInspectionInfo, and the object id written by
 * UpdateObjectandTiming is the ObjectID that GetQuickInspectionInfo reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LORLARIA.Entity;
using CH.Business;
using PI.TranslationLayer;
namespace LORLARIA.Data
{
    /// <summary>
    /// Data access for CH_tblAgendamentor rows. It inherits from the generic repository for that
    /// table and implements IDLSchedule, but apart from InsertData every query here uses a fresh
    /// context of its own.
    /// </summary>
    public class DLSchedule : Repository<CH_tblAgendamentor>, IDLSchedule
    {
        #region GetMethods

        /// <summary>
        /// GetSchedulebyId
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CH_tblAgendamentor GetSchedulebyId(long? id)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // The lookup runs inside the using block, so the entity is materialized before the
                // context is disposed. A null id or an unknown id gives null.
                return objEntity.CH_tblAgendamentor.Where(a => a.AgendamentorId == id).FirstOrDefault();
            }
        }
        /// <summary>
        /// GetBulkSchedulebyId
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public List<CH_tblAgendamentor> GetBulkSchedulebyId(List<long> ids)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // The id list becomes an IN filter on the key. An empty list matches nothing and
                // returns an empty list, and duplicate ids still return each row once.
                return objEntity.CH_tblAgendamentor.Where(a => ids.Contains(a.AgendamentorId)).ToList();
            }
        }
        /// <summary>
        /// Get Maximum RowNo for a project
        /// </summary>
        /// <param name="projectObjectId">projectObjectId</param>
        /// <returns>long</returns>
        public long GetMaximumRowNo(int projectObjectId)
        {
            long? num = 0;

            using (pidevEntities objEntity = new pidevEntities())
            {
                // Projecting to the nullable RowNo makes Max return null, not throw, when the
                // project object has no schedules. For example, rows 3 and 7 give 7.
                num = objEntity.CH_tblAgendamentor.Where(a => a.ProjectObjectId == projectObjectId).Select(b => b.RowNo).Max();
            }
            // Null becomes 0, so a caller that adds 1 starts numbering at 1.
            return num == null ? 0 : (long)num;
        }
        /// <summary>
        /// Get Maximum PinNumber of a schedule and of its sub-schedules
        /// </summary>
        /// <param name="AgendamentorId">AgendamentorId</param>
        /// <returns>int</returns>
        public int GetMaximumPinNumber(int AgendamentorId)
        {
            // Sub-schedules point at the schedule through Parent_ScheduleId. No pin at all gives 0,
            // so a caller adding 1 starts numbering at 1.
            int? num = 0;

            using (pidevEntities objEntity = new pidevEntities())
            {
                // The filter takes the schedule itself and every schedule whose Parent_ScheduleId
                // points at it, all in one query.
                num = objEntity.CH_tblAgendamentor.Where(a => a.AgendamentorId == AgendamentorId || a.Parent_ScheduleId == AgendamentorId).Select(b => b.PinNumber).Max();
            }
            return num == null ? 0 : (int)num;
        }
        /// <summary>
        /// Get the schedules of a project
        /// </summary>
        /// <param name="ProjectId"></param>
        /// <returns></returns>
        public List<CH_tblAgendamentor> GetAgendamentorsByProjectId(int ProjectId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Returns every schedule of the project. Deleted projects are not filtered out
                // here.
                return objEntity.CH_tblAgendamentor.Where(a => a.ProjectId == ProjectId).ToList();
            }
        }
        /// <summary>
        /// GetProjectObjectCode
        /// </summary>
        /// <param name="projectObjectId"></param>
        /// <returns></returns>
        public string GetProjectObjectCode(int projectObjectId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Only a project object that is not flagged deleted counts. A deleted or missing
                // object gives null.
                return objEntity.CH_tblProjectObjects.Where(a => a.ProjectObjectId == projectObjectId && a.IsDeleted == false).Select(b => b.Code).FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns true when the trimmed reference is free, meaning no schedule on another project
        /// object carries it. Schedules whose ProjectObjectId equals ID are left out of the check,
        /// so a reference shared within one project object still passes.
        /// </summary>
        public Boolean ValidateReferenceNumber(string refNo, Int64 ID, string refColumnName)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                List<CH_tblAgendamentor> matchingSchedules = new List<CH_tblAgendamentor>();
                // The column is chosen by an exact, case-sensitive string match. "ReferenceNumber"
                // checks ReferenceNumber, and any other value checks CustomerReferenceNumber.
                if (refColumnName == "ReferenceNumber")
                {
                    // Only the input is trimmed. Stored values are compared as they are, so a
                    // stored value with spaces around it won't match a trimmed input.
                    matchingSchedules = objEntity.CH_tblAgendamentor.Where(a => a.ReferenceNumber == refNo.Trim() && a.ProjectObjectId != ID).ToList();
                }
                else
                {
                    matchingSchedules = objEntity.CH_tblAgendamentor.Where(a => a.CustomerReferenceNumber == refNo.Trim() && a.ProjectObjectId != ID).ToList();
                }
                // The whole matching list is loaded only to test whether it is empty. One match is
                // enough to return false.
                if (matchingSchedules.Count > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        public List<CH_tblAgendamentor> GetScheduleByServiceID(int ProjectServiceID)
        {
            List<CH_tblAgendamentor> objlstResult = new List<CH_tblAgendamentor>();
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Returns all schedules of the project service, or an empty list when there are
                // none.
                objlstResult = objEntity.CH_tblAgendamentor.Where(a => a.ProjectServiceId == ProjectServiceID).ToList();
            }
            objlstResult = objlstResult == null ? new List<CH_tblAgendamentor>() : objlstResult;
            return objlstResult;
        }
        #endregion

        #region SetMethods
        /// <summary>
        /// InsertData
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public long InsertData(CH_tblAgendamentor objData)
        {
            // The id returned is whatever AgendamentorId the entity holds once Add has returned.
            this.Add(objData);
            return objData.AgendamentorId;
        }
        /// <summary>
        /// DeleteScheduleTimings
        /// </summary>
        /// <param name="ScheduleID"></param>
        public void DeleteScheduleTimings(long ScheduleID)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // The matching timing rows are loaded first because RemoveRange works on tracked
                // entities, not on a filter.
                List<CH_tblAgendamentorTimings> objAgendamentorTimings = objEntity.CH_tblAgendamentorTimings.Where(a => a.AgendamentorId == ScheduleID).Select(a => a).ToList();
                // When there are no timing rows, SaveChanges is skipped, so deleting an already
                // empty set is a no-op.
                if (objAgendamentorTimings.Count > 0)
                {
                    objEntity.CH_tblAgendamentorTimings.RemoveRange(objAgendamentorTimings);
                    objEntity.SaveChanges();
                }
            }
        }
        /// <summary>
        /// GetScheduleByProjectID
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <returns></returns>
        public int GetScheduleByProjectID(int ProjectID)
        {
            int ScheduleCount = 0;
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Despite its name, this method returns how many schedules the project has. Count
                // runs as a database count, so the rows are not loaded.
                var objSchedule = objEntity.CH_tblAgendamentor.Where(a => a.ProjectId == ProjectID).Select(a => a);
                ScheduleCount = objSchedule.Count();
            }
            return ScheduleCount;
        }
        public int GetChecklistByScheduleId(long pkId)
        {
            int checklistId = 0;
            using (pidevEntities objEntity = new pidevEntities())
            {
                // The inner join goes from the schedule to its project service and takes that
                // service's ServiceId, which is used as the checklist id. A missing schedule, or
                // one with no matching project service, gives the default 0.
                checklistId = (from ag in objEntity.CH_tblAgendamentor
                               join PS in objEntity.CH_tblProjectServices
                               on ag.ProjectServiceId equals PS.ProjectServiceId
                               where ag.AgendamentorId == pkId
                               select PS.ServiceId).FirstOrDefault();
            }
            return checklistId;
        }
        /// <summary>
        /// DeleteInspImportDetailsbyScheduleID
        /// </summary>
        /// <param name="ScheduleID"></param>
        public void DeleteInspImportDetailsbyScheduleID(int ScheduleID)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Every import detail row keyed to the schedule is loaded and then removed in one
                // save. As in the other delete helpers, nothing is written when nothing matches.
                List<PI_INSP_IMPORT_DETAILS> objInspImportDetails = objEntity.PI_INSP_IMPORT_DETAILS.Where(a => a.AgendamentorId_CH_tblAgendamentor == ScheduleID).Select(a => a).ToList();
                if (objInspImportDetails.Count > 0)
                {
                    objEntity.PI_INSP_IMPORT_DETAILS.RemoveRange(objInspImportDetails);
                    objEntity.SaveChanges();
                }
            }
        }
        /// <summary>
        /// DeleteNotificationLogsbyScheduleID
        /// </summary>
        /// <param name="ScheduleID"></param>
        public void DeleteNotificationLogsbyScheduleID(int ScheduleID)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Notification log rows are matched on their schedule foreign key and removed in a
                // single SaveChanges.
                List<PI_Notificationlog> objNotificationLogs = objEntity.PI_Notificationlog.Where(a => a.AgendamentorId_Ch_tblagendamentor == ScheduleID).Select(a => a).ToList();
                if (objNotificationLogs.Count > 0)
                {
                    objEntity.PI_Notificationlog.RemoveRange(objNotificationLogs);
                    objEntity.SaveChanges();
                }
            }
        }
        /// <summary>
        /// DeleteInspectionAssetsbyScheduleID
        /// </summary>
        /// <param name="ScheduleID"></param>
        public void DeleteInspectionAssetsbyScheduleID(int ScheduleID)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Inspection asset rows of the schedule are removed together, so the save either
                // commits all of them or none.
                List<PI_InspectionAssets> objInspAssets = objEntity.PI_InspectionAssets.Where(a => a.AgendamentorId_CH_tblAgendamentor == ScheduleID).Select(a => a).ToList();
                if (objInspAssets.Count > 0)
                {
                    objEntity.PI_InspectionAssets.RemoveRange(objInspAssets);
                    objEntity.SaveChanges();
                }
            }
        }
        /// <summary>
        /// updateunscheduledstatus
        /// </summary>
        /// <param name="ScheduleId"></param>
        /// <param name="TechnicoId"></param>
        /// <param name="StatusId"></param>
        /// <param name="scheduleDate"></param>
        /// <param name="fromtime"></param>
        /// <param name="toTime"></param>
        /// <returns></returns>
        public Boolean UpdateUnScheduledStatus(int ScheduleId, int TechnicoId, int StatusId, DateTime scheduleDate, DateTime fromtime, DateTime toTime)
        {
            // Moves an unscheduled inspection onto the calendar. The date, both times, the
            // inspector and the status are written in one save.
            using (pidevEntities objEntity = new pidevEntities())
            {
                var objSchedule = objEntity.CH_tblAgendamentor.Where(a => a.AgendamentorId == ScheduleId).FirstOrDefault();
                // An unknown ScheduleId changes nothing and returns false, so the caller can tell
                // a missing schedule from a successful update.
                if (objSchedule != null)
                {
                    objSchedule.ScheduleDate = scheduleDate;
                    objSchedule.StartTime = fromtime;
                    objSchedule.EndTime = toTime;
                    objSchedule.TechnicoId = TechnicoId;
                    objSchedule.StatusID_PI_StatusInformation = StatusId;
                    objEntity.SaveChanges();
                    return true;
                }
                else
                {
                    return false;

                }
            }

        }
        /// <summary>
        /// getLockedByUser
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public string getLockedByUser(int? UserID)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // A null UserID skips the query and returns the empty string. An id with no
                // matching employee returns null from FirstOrDefault.
                string LockedUserName = "";
                if (UserID != null)
                {
                    LockedUserName = objEntity.CH_tblEmployeeBasics.Where(EB => EB.EmployeeId == UserID).Select(EB => EB.EmployeeName).FirstOrDefault();
                }
                return LockedUserName;
            }
        }
        /// <summary>
        /// UnlockInspectionByScheduleID
        /// </summary>
        /// <param name="ScheduleId"></param>
        /// <returns></returns>
        public Boolean UnlockInspectionByScheduleID(int ScheduleId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                var objInspectionData = objEntity.CH_tblAgendamentor.Where(AG => AG.AgendamentorId == ScheduleId).FirstOrDefault();
                if (objInspectionData != null)
                {
                    // The lock flag, the locking user and the lock time are cleared together, so
                    // no half-locked state is left behind. An unknown schedule returns false
                    // without saving.
                    objInspectionData.OfflineLock = false;
                    objInspectionData.LockedBy = null;
                    objInspectionData.LockedDateTime = null;
                    objEntity.SaveChanges();
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// UpdateChecklist
        /// </summary>
        /// <param name="ProjectServiceId"></param>
        /// <param name="ChecklistId"></param>
        /// <returns></returns>
        public Boolean UpdateChecklist(int ProjectServiceId, int ChecklistId)
        {

            using (pidevEntities objEntity = new pidevEntities())
            {
                // A ChecklistId of 0 or less makes no change but still returns true. A positive id
                // replaces the project service's ServiceId, the same value that
                // GetChecklistByScheduleId reads back as the checklist.
                if (ChecklistId > 0)
                {
                    var objProjectServiceData = objEntity.CH_tblProjectServices.Where(a => a.ProjectServiceId == ProjectServiceId).FirstOrDefault();
                    objProjectServiceData.ServiceId = ChecklistId;
                    objEntity.SaveChanges();
                }
                return true;
            }

        }
        public void CloseInspection(long ScheduleID, int UserID)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {

                // Closing stamps ClosedDate with the local server time. GetQuickInspectionInfo
                // reports the inspection as closed as soon as ClosedDate is not null.
                var objSchedule = objEntity.CH_tblAgendamentor.Where(a => a.AgendamentorId == ScheduleID).FirstOrDefault();
                objSchedule.ClosedDate = System.DateTime.Now;
                objSchedule.ModifiedDate = System.DateTime.Now;
                objSchedule.ModifiedUserId = UserID;
                objEntity.SaveChanges();

            }
        }
        public void UpdateInspectorComments(long ScheduleID, string Comment)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                var objSchedule = objEntity.CH_tblAgendamentor.Where(a => a.AgendamentorId == ScheduleID).FirstOrDefault();
                // The comment replaces any earlier ReInspectionComments rather than adding to
                // them.
                objSchedule.ReInspectionComments = Comment;
                objEntity.SaveChanges();
            }
        }

        public void UpdateSchduleTiming(int SchduleID, int TechnicoId, DateTime ScheduleDate, DateTime EndTime, int UserId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // StartTime is set from ScheduleDate, so the caller must pass a ScheduleDate that
                // already carries the start time of day. EndTime is taken as given.
                var objSchedulePeriod = objEntity.CH_tblAgendamentor.Where(c => c.AgendamentorId == SchduleID).FirstOrDefault();
                objSchedulePeriod.TechnicoId = TechnicoId;
                objSchedulePeriod.ScheduleDate = ScheduleDate;
                objSchedulePeriod.StartTime = ScheduleDate;
                objSchedulePeriod.EndTime = EndTime;
                objSchedulePeriod.ModifiedUserId = UserId;
                objSchedulePeriod.ModifiedDate = System.DateTime.Now;
                objEntity.SaveChanges();
            }
        }
        /// <summary>
        /// Reassigns the establishment behind the schedule's project object and reschedules the
        /// timing. An unknown schedule is silently ignored.
        /// </summary>
        public void UpdateObjectandTiming(int SchduleID, int ObjectId, DateTime ScheduleDate, DateTime EndTime, int UserId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                var ScheduleInfo = objEntity.CH_tblAgendamentor.Where(AG => AG.AgendamentorId == SchduleID).FirstOrDefault();
                if (ScheduleInfo != null)
                {
                    // EstablishmentID is held on the project object, not on the schedule. Every
                    // schedule that shares this project object therefore sees the new object.
                    var objProjectObject = objEntity.CH_tblProjectObjects.Where(PO => PO.ProjectObjectId == ScheduleInfo.ProjectObjectId).FirstOrDefault();
                    objProjectObject.EstablishmentID = ObjectId;
                    objProjectObject.ModifiedDate = System.DateTime.Now;
                    objProjectObject.ModifiedUserId = UserId;
                    // This first save commits the object change on its own, before the schedule
                    // fields are touched. If the second save fails, the object change has already
                    // been stored.
                    objEntity.SaveChanges();

                    // As in UpdateSchduleTiming, the start time is copied from ScheduleDate.
                    ScheduleInfo.ScheduleDate = ScheduleDate;
                    ScheduleInfo.StartTime = ScheduleDate;
                    ScheduleInfo.EndTime = EndTime;
                    ScheduleInfo.ModifiedUserId = UserId;
                    ScheduleInfo.ModifiedDate = System.DateTime.Now;
                    objEntity.SaveChanges();
                }

            }
        }
        /// <summary>
        /// The client's scheduled inspections between StartDate and EndDate as calendar events:
        /// id, title (code and object name), start, end, inspector and status.
        /// </summary>
        public List<Object> GetEvents(long ClientId, long VerticalID, DateTime StartDate, DateTime EndDate)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Inner joins drop any schedule whose project or project object row is missing.
                // Both ends of the date range are inclusive, and only projects of the client that
                // are not deleted count.
                return (from AG in objEntity.CH_tblAgendamentor
                        join PB in objEntity.CH_tblProjectBasics on AG.ProjectId equals PB.ProjectId
                        join PO in objEntity.CH_tblProjectObjects on AG.ProjectObjectId equals PO.ProjectObjectId
                        where PB.ClientId == ClientId && PB.IsDeleted == false
                        && AG.ScheduleDate >= StartDate && AG.ScheduleDate <= EndDate
                        orderby AG.ScheduleDate
                        select new
                        {
                            id = AG.AgendamentorId,
                            title = AG.Code + " - " + PO.ObjectName,
                            start = AG.StartTime ?? AG.ScheduleDate,
                            end = AG.EndTime,
                            TechnicoId = AG.TechnicoId,
                            StatusID = AG.StatusID_PI_StatusInformation
                        }).ToList().Cast<Object>().ToList();
            }
        }

        /// <summary>
        /// The entity, object, product, checklist and timing of one schedule, for the quick
        /// inspection form; null when the schedule does not exist.
        /// </summary>
        public QuickInspectionInfo GetQuickInspectionInfo(int SchduleID)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // The project and project object are inner joins, so a schedule missing either one
                // yields null. Service, entity and product are left joins, so their absence gives
                // null names and 0 ids instead of dropping the row.
                QuickInspectionInfo info = (from AG in objEntity.CH_tblAgendamentor
                                            join PB in objEntity.CH_tblProjectBasics on AG.ProjectId equals PB.ProjectId
                                            join PO in objEntity.CH_tblProjectObjects on AG.ProjectObjectId equals PO.ProjectObjectId
                                            join PS in objEntity.CH_tblProjectServices on AG.ProjectServiceId equals (int?)PS.ProjectServiceId into PSJ
                                            from PS in PSJ.DefaultIfEmpty()
                                            join EN in objEntity.PI_Entity on PB.EntityId_PI_Entity equals (long?)EN.ID into ENJ
                                            from EN in ENJ.DefaultIfEmpty()
                                            join P in objEntity.PI_TblMasterServiceType on PB.PIServiceTypeID equals (int?)P.PIServiceTypeId into PJ
                                            from P in PJ.DefaultIfEmpty()
                                            where AG.AgendamentorId == SchduleID
                                            select new QuickInspectionInfo
                                            {
                                                ScheduleID = AG.AgendamentorId,
                                                ScheduleCode = AG.Code,
                                                ProjectID = PB.ProjectId,
                                                ProjectObjectId = AG.ProjectObjectId,
                                                ProjectServiceId = AG.ProjectServiceId ?? 0,
                                                EntityID = PB.EntityId_PI_Entity ?? 0,
                                                EntityName = EN.Name,
                                                ObjectID = PO.EstablishmentID ?? 0,
                                                ObjectName = PO.ObjectName,
                                                ProductID = PB.PIServiceTypeID ?? 0,
                                                ProudctDesc = P.Description,
                                                CheckListID = (int?)PS.ServiceId ?? 0,
                                                ClientInformation = PB.ClientInformation,
                                                Address = PO.Address,
                                                Localidade = PO.Localidade,
                                                CodigoPostal = PO.CodigoPostal,
                                                Lattitude = PO.Lattitude,
                                                Longitude = PO.Longitude,
                                                RequestType = AG.ID_PI_RequestType,
                                                TechnicoId = AG.TechnicoId,
                                                ScheduleDate = AG.ScheduleDate,
                                                StartTime = AG.StartTime,
                                                EndTime = AG.EndTime,
                                                StatusID = AG.StatusID_PI_StatusInformation,
                                                isCloseInspection = AG.ClosedDate != null,
                                                BPMDefintionID = PB.ID_PI_BPMDefinition
                                            }).FirstOrDefault();
                // The text forms are built in memory after the query. Dates use
                // day/month/four-digit year and times use 24-hour hours and minutes; a missing
                // value gives the empty string. The "/" in the date format is replaced by the
                // current culture's date separator.
                if (info != null)
                {
                    info.StrScheduleDate = info.ScheduleDate.HasValue ? info.ScheduleDate.Value.ToString("dd/MM/yyyy") : string.Empty;
                    info.StrStartTime = info.StartTime.HasValue ? info.StartTime.Value.ToString("HH:mm") : string.Empty;
                    info.StrEndTime = info.EndTime.HasValue ? info.EndTime.Value.ToString("HH:mm") : string.Empty;
                }
                return info;
            }
        }

        /// <summary>
        /// The client's inspections that have no inspector yet, newest first, with their entity,
        /// object, product and address.
        /// </summary>
        public List<UnscheduleInspection> GetUnscheduledInspectionList(long ClientID)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // A null TechnicoId is what marks an inspection as having no inspector. The
                // project and project object joins are inner joins, while entity and product are
                // left joins, so their names may be null.
                return (from AG in objEntity.CH_tblAgendamentor
                        join PB in objEntity.CH_tblProjectBasics on AG.ProjectId equals PB.ProjectId
                        join PO in objEntity.CH_tblProjectObjects on AG.ProjectObjectId equals PO.ProjectObjectId
                        join EN in objEntity.PI_Entity on PB.EntityId_PI_Entity equals (long?)EN.ID into ENJ
                        from EN in ENJ.DefaultIfEmpty()
                        join P in objEntity.PI_TblMasterServiceType on PB.PIServiceTypeID equals (int?)P.PIServiceTypeId into PJ
                        from P in PJ.DefaultIfEmpty()
                        where PB.ClientId == ClientID && PB.IsDeleted == false && AG.TechnicoId == null
                        orderby AG.AgendamentorId descending
                        select new UnscheduleInspection
                        {
                            ScheduleID = AG.AgendamentorId,
                            ScheduleCode = AG.Code,
                            EntityName = EN.Name,
                            ObjectName = PO.ObjectName,
                            ProductDesc = P.Description,
                            Address = PO.Address
                        }).ToList();
            }
        }

        /// <summary>
        /// The attributes family of the product of a project; with projectId 0 the project is the
        /// one of scheduleId. 0 when the product has no family.
        /// </summary>
        public long GetAttributeFamilyId(int projectId, int scheduleId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // A projectId of 0 means "use the schedule's project". A missing schedule, or one
                // with a null ProjectId, leaves projectId at 0.
                if (projectId == 0)
                {
                    projectId = objEntity.CH_tblAgendamentor.Where(a => a.AgendamentorId == scheduleId).Select(a => a.ProjectId).FirstOrDefault() ?? 0;
                }
                // The inner join to the service type drops projects without a product, and a
                // project id of 0 normally matches nothing. In both cases the nullable result is
                // null, and the method returns 0.
                long? attributeFamilyId = (from PB in objEntity.CH_tblProjectBasics
                                           join P in objEntity.PI_TblMasterServiceType on PB.PIServiceTypeID equals (int?)P.PIServiceTypeId
                                           where PB.ProjectId == projectId
                                           select P.ID_AttributesFamily).FirstOrDefault();
                return attributeFamilyId ?? 0;
            }
        }

        /// <summary>
        /// True when any answer of the parent inspection, a schedule of the client, was disagreed.
        /// </summary>
        public bool IsDisagreeInspection(int clientId, int parentScheduleId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Execution details are matched through the checklist execution of the parent
                // schedule. The project join restricts them to the given client. Any turns this
                // into an existence test, so no rows are loaded.
                return (from CE in objEntity.PI_ChecklistExecution
                        join CED in objEntity.PI_ChecklistExecutionDetails on CE.ID equals CED.ID_PI_ChecklistExecution
                        join PB in objEntity.CH_tblProjectBasics on CE.ProjectID_CH_tblProjectBasics equals PB.ProjectId
                        where CE.AgendamentorId_CH_tblAgendamentor == parentScheduleId && PB.ClientId == clientId && CED.Disagree == true
                        select CED.ID).Any();
            }
        }

        public int GetProductIdbyProjectID(int ProjectID)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // A missing project and a project without a product both give a null id.
                int? ProductId = objEntity.CH_tblProjectBasics.Where(PB => PB.ProjectId == ProjectID).Select(PB => PB.PIServiceTypeID).FirstOrDefault();

                // Convert.ToInt32 turns the boxed null into 0, so callers can't tell "no product"
                // from product id 0.
                return Convert.ToInt32(ProductId);
            }
        }
        public PI_NotificationSetting GetNotificationDetails(int? productID)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Returns the first notification setting configured for the product, or null when
                // there is none.
                return objEntity.PI_NotificationSetting.Where(a => a.ID_PI_TblMasterServiceType == productID).FirstOrDefault();
            }
        }
        public int? GetProductID(int? ProjectId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Unlike GetProductIdbyProjectID, this keeps the null, so a missing project or
                // product comes back as null rather than 0.
                return objEntity.CH_tblProjectBasics.Where(a => a.ProjectId == ProjectId).Select(a => a.PIServiceTypeID).FirstOrDefault();
            }
        }
        /// <summary>
        /// Get IDs from schedule and project
        /// </summary>
        /// <param name="scheduleId">Schedule ID</param>
        /// <returns>ProductID,ClientID</returns>
        public List<ProjectBasics> GetIDs(int? scheduleId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Joins the schedule to its project and returns the product and client ids. The
                // result is a list with one entry when the schedule and project exist, and empty
                // otherwise.
                return (from AG in objEntity.CH_tblAgendamentor
                        join PB in objEntity.CH_tblProjectBasics
                        on AG.ProjectId equals PB.ProjectId
                        where AG.AgendamentorId == scheduleId
                        select new ProjectBasics()
                        {
                            PIServiceTypeID = PB.PIServiceTypeID,
                            ClientId = PB.ClientId

                        }).ToList();
            }
        }

        /// <summary>
        /// GetScheduleIds
        /// </summary>
        /// <param name="ScheduleId"></param>
        /// <param name="ProjectId"></param>
        /// <returns></returns>
        public List<int> GetScheduleIds(int ScheduleId, int ProjectId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Returns the project's schedule ids up to and including ScheduleId, ordered as
                // the database returns them. For example, a project with ids 4, 9 and 12 and
                // ScheduleId 9 gives 4 and 9.
                return objEntity.CH_tblAgendamentor.Where(a => a.ProjectId == ProjectId && a.AgendamentorId <= ScheduleId).Select(a => a.AgendamentorId).ToList();

            }
        }
        /// <summary>
        /// GetParentAgendamentor
        /// </summary>
        /// <param name="agendamentorCode"></param>
        /// <returns></returns>
        public int? GetParentAgendamentor(string agendamentorCode, int userID, int clientId)
        {
            int? agendamentorId = 0;
            using (pidevEntities objEntity = new pidevEntities())
            {
                // The code must belong to a project of the given client and be assigned to the
                // given inspector, userID. A code that exists under another client or inspector
                // counts as not found.
                agendamentorId = (from a in objEntity.CH_tblAgendamentor
                                  join PB in objEntity.CH_tblProjectBasics
                                  on a.ProjectId equals PB.ProjectId
                                  where a.Code == agendamentorCode && PB.ClientId == clientId && a.TechnicoId == userID
                                  select a.AgendamentorId).FirstOrDefault();
                // FirstOrDefault on the int key gives 0 when nothing matches, and 0 is turned into
                // a translated error rather than returned.
                if (agendamentorId == 0)
                {

                    throw ExceptionContainer.PIException(TranslationLayer.Translation.GetString("Msg_InvalidAgendamentorCode", "Given AgendamentorCode is Invalid.. "), "GetParentAgendamentor");

                }

            }
            return agendamentorId;
        }

        public int? GetParentAgendamentorGuid(string agendamentorGuid)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // AgendamentorId is a non-nullable int, so an unknown Guid returns 0, not null,
                // even though the return type is int?.
                return objEntity.CH_tblAgendamentor.Where(a => a.AgendamentorGuid == agendamentorGuid).Select(a => a.AgendamentorId).FirstOrDefault();
            }
        }

        public CH_tblAgendamentor GetAgendamentorDetails(string agendamentorGuid)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Returns the whole schedule for the Guid, or null when no row has it.
                return objEntity.CH_tblAgendamentor.Where(a => a.AgendamentorGuid == agendamentorGuid).FirstOrDefault();
            }

        }

        /// <summary>
        /// Set the hold flag of an inspection
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="agendamentorId"></param>
        /// <param name="onHold"></param>
        /// <param name="modifiedDate"></param>
        /// <returns></returns>
        public bool UpdateHoldCloneInspection(int userId, int agendamentorId, bool onHold, DateTime modifiedDate)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Unlike the other updates, the modified date comes from the caller rather than
                // the server clock. An unknown schedule returns false and saves nothing.
                var objSchedule = objEntity.CH_tblAgendamentor.Where(a => a.AgendamentorId == agendamentorId).FirstOrDefault();
                if (objSchedule != null)
                {
                    objSchedule.ModifiedUserId = userId;
                    objSchedule.ModifiedDate = modifiedDate;
                    objSchedule.IsHoldInspection = onHold;
                    objEntity.SaveChanges();
                    return true;
                }
                return false;
            }
        }
        #endregion
    }
}

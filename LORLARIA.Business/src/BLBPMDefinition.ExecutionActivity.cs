/*
 * Changes the status of one BPM activity execution row and runs the follow-up work that status
 * needs. The codes CL, IN, RRS and RI only write the new status through DLADOConnection; CL and
 * RRS then look up the project and send notifications and an update mail. RE rolls the workflow
 * back from the rejected activity's go-to target up to the rejected activity. It deactivates and
 * saves those rows, then reactivates them with new statuses, optionally creating re-inspection
 * schedules. It then mails the change and may add or raise a revision suffix on the project code.
 * Any other code changes nothing, and the method still returns 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LORLARIA.Data;
using CH.Business;
using LORLARIA.Entity;
using CH.Data;
using System.ServiceModel.Web;
using PI.Utilities.Common;
using PI.Utilities;
using PI.Utilities.EMail;
using System.Web.Script.Serialization;
using System.Net.Http;
using LORLARIA.Business.BL;
using Newtonsoft.Json;
using System.Data;


using welmeria = WELMERIA.Utilities;
using PI.TranslationLayer;
using PI.BusinessLogic.BL;
using PI.WordUtility;


namespace LORLARIA.Business
{
    public partial class BLBPMDefinition
    {

        /// <summary>
        /// Returns 1 when every step finishes; on any failure it throws instead of returning
        /// another value.
        /// </summary>
        public int UpdateExecutionActivity(string StatusCode, long ActivityID, string observation, Int32 UserID)
        {
            // Assigned only at the end of the try block, so the return below is reached only on
            // success.
            int saveResult;

            LORLARIA.Data.DLADOConnection dLADOConnection = new LORLARIA.Data.DLADOConnection();
            LORLARIA.Data.CH_tblAgendamentor objAgendamentor = new LORLARIA.Data.CH_tblAgendamentor();
            List<LORLARIA.Data.PI_BPMActivitiesExecution> lstBpmdata = new List<LORLARIA.Data.PI_BPMActivitiesExecution>();
            List<LORLARIA.Data.PI_BPMActivitiesExecution> lstReject = new List<LORLARIA.Data.PI_BPMActivitiesExecution>();
            BLSchedule objBLSchedule = new BLSchedule();
            // Original schedule ids already handled in the re-inspection loop; a schedule that
            // appears again on a later row takes the reuse path instead of being recorded twice.
            List<BPMscheduleIDs> objScheuleIDs = new List<BPMscheduleIDs>();
            // Parallel to objChecklistScheduleIDs: entry i pairs a newly created checklist
            // schedule with the original schedule at index i of that list.
            List<BPMChecklistIDs> objChecklistIDs = new List<BPMChecklistIDs>();
            List<int?> objChecklistScheduleIDs = new List<int?>();
            string notes = "";
            // One timestamp is passed for all three date arguments of every ReInspectionSchedule
            // call, so every schedule created in one call shares the same dates.
            var startDate = System.DateTime.Now;


            // This and newParentAgendaId keep only the last reuse match from the loop (original
            // schedule, new schedule); both stay 0 when no schedule repeats.
            int? ParentScheduleID = 0;
            int newParentAgendaId = 0;
            int checklistID = 0;



            try
            {
                // These four codes store the new status directly; only RE goes through the
                // rollback below.
                if (StatusCode == "CL" || StatusCode == "IN" || StatusCode == "RRS" || StatusCode == "RI")
                {
                    dLADOConnection.UpdateExecutionActivityStatus(StatusCode, ActivityID, observation, UserID);
                    // Only CL and RRS send notifications; IN and RI end after the status write.
                    if (StatusCode == "CL" || StatusCode == "RRS")
                    {
                        string activityName;
                        int ProjectID;
                        int? projectStatus;

                        using (LORLARIA.Data.pidevEntities db = new pidevEntities())
                        {
                            // The value is the StatusDescription of the row's joined status
                            // record, not the activity's definition name, and it is passed to
                            // ProjectUpdationMail below.
                            activityName = (from a in db.PI_BPMActivitiesExecution
                                            join b in db.PI_BPMActivityStatus on a.ID_PI_BPMActivityStatus equals b.ID
                                            where a.ID == ActivityID
                                            select b.StatusDescription
                                     ).FirstOrDefault();
                            // FirstOrDefault gives 0 when the activity row is missing, which then
                            // matches no project.
                            ProjectID = (from a in db.PI_BPMActivitiesExecution
                                         where a.ID == ActivityID
                                         select a.ProjectId_CH_tblProjectBasics).FirstOrDefault();
                            projectStatus = (from a in db.CH_tblProjectBasics where a.ProjectId == ProjectID select a.StatusID_PI_StatusInformation).FirstOrDefault();
                        }

                        // Status id 10 adds TaskNotification and uses the PROJECT_COMPLETE key;
                        // any other value, including null, uses AUDIT_COMPLETE.
                        if (projectStatus == 10)
                        {
                            TaskNotification(ProjectID);
                            notificationAfterStatusChange(ProjectID, "PROJECT_COMPLETE");
                        }
                        else
                        {
                            notificationAfterStatusChange(ProjectID, "AUDIT_COMPLETE");
                        }

                        // The mail is labelled "Closed" for both CL and RRS.
                        ProjectUpdationMail(activityName, "Closed", ActivityID, UserID);
                    }
                }
                else if (StatusCode == "RE")
                {
                    using (LORLARIA.Data.pidevEntities db = new pidevEntities())
                    {
                        // Each field is read with its own query on the same activity. If the
                        // activity does not exist, the bools and startNo come back null and
                        // revisionCount is null, which is treated as an empty separator.
                        bool? ReInspectionRequired = (from a in db.PI_BPMActivitiesExecution where a.ID == ActivityID select a.ReInspectionRequired).FirstOrDefault();
                        bool? RevisionRequired = (from a in db.PI_BPMActivitiesExecution where a.ID == ActivityID select a.RevisionRequired).FirstOrDefault();
                        // Starting revision number, appended when the project code does not yet
                        // carry the separator.
                        int? startNo = (from a in db.PI_BPMActivitiesExecution where a.ID == ActivityID select a.StartNo).FirstOrDefault();
                        string revisionCount = (from a in db.PI_BPMActivitiesExecution where a.ID == ActivityID select a.Separator).FirstOrDefault();
                        string projectCode = "";
                        string lastWords = "";
                        // Spaces are stripped from the separator, so " -R " becomes "-R"; a null
                        // separator becomes empty and disables renumbering later.
                        revisionCount = (revisionCount ?? String.Empty).Replace(" ", String.Empty);
                        int ProjectID = (from a in db.PI_BPMActivitiesExecution where a.ID == ActivityID select a.ProjectId_CH_tblProjectBasics).FirstOrDefault();
                        // The code is dereferenced next without a null check, so a missing project
                        // raises an exception that the outer catch wraps.
                        projectCode = (from a in db.CH_tblProjectBasics where a.ProjectId == ProjectID select a.ProjectCode).FirstOrDefault();
                        // Only the last six characters are searched for the separator. For
                        // "PRJ0001-R2", lastWords is "001-R2". Codes of seven characters or fewer
                        // leave lastWords empty, so a suffix is always appended to them.
                        if (projectCode.Length > 7)
                        {
                            lastWords = projectCode.Substring(projectCode.Length - 6);
                        }
                        // The definition-level go-to target of the rejected activity's definition;
                        // the rollback starts at this step.
                        var failedToActivityId = (from a in db.PI_BPMDefinitionActivites
                                                  join b in db.PI_BPMActivitiesExecution on a.ID equals b.ID_PI_BPMDefinitionActivites
                                                  where b.ID == ActivityID
                                                  select a.ID_PI_BPMDefinitionActivites_GoTo).FirstOrDefault();

                        // When this project's execution row for the target is marked deleted, the
                        // target moves to a later active, non-deleted task row.
                        if ((from a in db.PI_BPMActivitiesExecution where a.ID_PI_BPMDefinitionActivites == failedToActivityId && a.ProjectId_CH_tblProjectBasics == ProjectID select a.IsDeleted).FirstOrDefault() == true)
                        {
                            int SortOrderfailedTogo = (from a in db.PI_BPMActivitiesExecution where a.ID_PI_BPMDefinitionActivites == failedToActivityId && a.ProjectId_CH_tblProjectBasics == ProjectID select a.SortOrder).FirstOrDefault();
                            // A null ReInspectionRequired takes the else branch, which also
                            // requires ActivityType "I".
                            if (ReInspectionRequired == false)
                            {
                                failedToActivityId = (from a in db.PI_BPMActivitiesExecution where a.SortOrder > SortOrderfailedTogo && a.ProjectId_CH_tblProjectBasics == ProjectID && a.Active == true && a.IsDeleted == false && a.Type == "T" select a.ID_PI_BPMDefinitionActivites).FirstOrDefault();
                            }
                            else
                            {
                                failedToActivityId = (from a in db.PI_BPMActivitiesExecution where a.SortOrder > SortOrderfailedTogo && a.Active == true && a.IsDeleted == false && a.ActivityType == "I" && a.Type == "T" && a.ProjectId_CH_tblProjectBasics == ProjectID select a.ID_PI_BPMDefinitionActivites).FirstOrDefault();
                            }
                        }


                        // This condition is true only when failedToActivityId is set and
                        // non-zero.
                        if ((failedToActivityId != 0) && failedToActivityId != null)
                        {
                            // All active task rows of the project are loaded into memory; the
                            // filtering below runs on this list, not in the database.
                            lstBpmdata = (from a in db.PI_BPMActivitiesExecution where a.ProjectId_CH_tblProjectBasics == ProjectID && a.Type == "T" && a.Active == true select a).ToList();
                            // SortOrder of the target row; it is 0 when no matching non-deleted
                            // row exists, which opens the window from the project's start.
                            int ActivityfailedFrom = (from a in lstBpmdata
                                                      where a.ID_PI_BPMDefinitionActivites == failedToActivityId && a.Active == true && a.ProjectId_CH_tblProjectBasics == ProjectID && a.Type == "T" && a.IsDeleted == false
                                                      select a.SortOrder
                                                     ).FirstOrDefault();
                            int sortOrder = (from a in db.PI_BPMActivitiesExecution where a.ID == ActivityID select a.SortOrder).FirstOrDefault();

                            // The rollback window spans target to rejected activity, inclusive by
                            // SortOrder, and skips status 5. For example, target 3 and rejected 7
                            // keep rows with SortOrder 3 to 7.
                            lstBpmdata = lstBpmdata.Where(SC => SC.ProjectId_CH_tblProjectBasics == ProjectID && SC.Active == true && SC.ID_PI_BPMActivityStatus != 5 && SC.SortOrder >= ActivityfailedFrom && SC.SortOrder <= sortOrder).ToList();

                            // The rejected row gets status 3 and the observation. Other rows
                            // already at 3 become 4, with Reviewer set to the rejecting activity's
                            // id. Every row in the window is deactivated.
                            for (int i = 0; i < lstBpmdata.Count; i++)
                            {
                                if (lstBpmdata[i].ID == ActivityID)
                                {
                                    lstBpmdata[i].ID_PI_BPMActivityStatus = 3;
                                    lstBpmdata[i].Observation = observation;
                                }
                                else if (lstBpmdata[i].ID_PI_BPMActivityStatus == 3)
                                {
                                    lstBpmdata[i].Reviewer = ActivityID;
                                    lstBpmdata[i].ID_PI_BPMActivityStatus = 4;
                                }
                                lstBpmdata[i].Active = false;
                            }


                            // Only rows now at status 3 or 4 are sent to the reject update; other
                            // rows in the window are changed only in memory here.
                            lstReject = lstBpmdata.Where(c => c.ID_PI_BPMActivityStatus == 3 || c.ID_PI_BPMActivityStatus == 4).ToList();

                            dLADOConnection.UpdateRejectActivity(lstReject);
                            lstBpmdata = lstReject.Where(c => c.ID_PI_BPMActivityStatus == 3 || c.ID_PI_BPMActivityStatus == 4).ToList();
                            // Without re-inspection, the rows are reactivated and their
                            // observations cleared. The rejected row restarts at 1 and the others
                            // move from 4 to 6. When ReInspectionRequired is null, neither branch
                            // runs and the rows are saved inactive at 3 or 4.
                            if (ReInspectionRequired == false)
                            {

                                for (int i = 0; i < lstBpmdata.Count; i++)
                                {

                                    lstBpmdata[i].Active = true;
                                    lstBpmdata[i].Observation = null;
                                    if (lstBpmdata[i].ID == ActivityID)
                                    {
                                        lstBpmdata[i].ID_PI_BPMActivityStatus = 1;
                                    }
                                    else if (lstBpmdata[i].ID_PI_BPMActivityStatus == 4)
                                    {
                                        lstBpmdata[i].ID_PI_BPMActivityStatus = 6;
                                    }
                                }

                            }
                            else if (ReInspectionRequired == true)
                            {
                                // Each row gets a re-inspection schedule; rows that share an
                                // original schedule and checklist share one new schedule.
                                for (int j = 0; j < lstBpmdata.Count; j++)
                                {
                                    bool createChecklistScheduleFlag = false;
                                    bool addUpdateScheduleID = false;
                                    int? activityScheduleID = lstBpmdata[j].AgendamentorId_CH_tblagendamentor;
                                    // The checklist is the ServiceId of the project service behind
                                    // the row's current schedule; it is 0 when none is found.
                                    checklistID = (from a in db.CH_tblProjectServices join b in db.CH_tblAgendamentor on a.ProjectServiceId equals b.ProjectServiceId where b.AgendamentorId == activityScheduleID select a.ServiceId).FirstOrDefault();

                                    if (objScheuleIDs.Count != 0)
                                    {
                                        for (int k = 0; k < objScheuleIDs.Count; k++)
                                        {
                                            // The row still holds its original schedule id here,
                                            // because only the create and reuse paths change it
                                            // later in this iteration.
                                            if (lstBpmdata[j].AgendamentorId_CH_tblagendamentor == objScheuleIDs[k].scheduleID)
                                            {
                                                addUpdateScheduleID = true;
                                                ParentScheduleID = objScheuleIDs[k].scheduleID;
                                                for (int i = 0; i < objChecklistIDs.Count; i++)
                                                {

                                                    // The reuse path is taken when a schedule was
                                                    // already created for the same checklist from the
                                                    // same original schedule. Example: rows A and B on
                                                    // schedule 50 with checklist 7; A creates schedule
                                                    // 90 and B is moved to 90, giving ParentScheduleID
                                                    // 50 and newParentAgendaId 90.
                                                    if (objChecklistIDs[i].checklistID == checklistID && objChecklistScheduleIDs[i] == activityScheduleID)
                                                    {
                                                        lstBpmdata[j].AgendamentorId_CH_tblagendamentor = objChecklistIDs[i].scheduleID;
                                                        newParentAgendaId = objChecklistIDs[i].scheduleID;
                                                        createChecklistScheduleFlag = true;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // The first row on an original schedule records it, so later
                                    // rows on that schedule can reuse its checklist schedules.
                                    if (!addUpdateScheduleID)
                                    {
                                        BPMscheduleIDs bPMscheduleIDs = new BPMscheduleIDs();
                                        bPMscheduleIDs.ActivityID = lstBpmdata[j].ID;
                                        bPMscheduleIDs.scheduleID = lstBpmdata[j].AgendamentorId_CH_tblagendamentor;
                                        objScheuleIDs.Add(bPMscheduleIDs);
                                    }
                                    if (!createChecklistScheduleFlag)
                                    {
                                        // Reading .Value throws when CreatedUserId is null,
                                        // aborting the whole rejection through the outer catch.
                                        int CreatedUserId = lstBpmdata[j].CreatedUserId.Value;
                                        objAgendamentor = objBLSchedule.ReInspectionSchedule(UserID, lstBpmdata[j].AgendamentorId_CH_tblagendamentor, startDate, startDate, startDate, CreatedUserId, checklistID, notes, "", "", "", 0);
                                        BPMChecklistIDs bPMChecklistIDs = new BPMChecklistIDs();
                                        bPMChecklistIDs.checklistID = checklistID;
                                        bPMChecklistIDs.scheduleID = objAgendamentor.AgendamentorId;
                                        dLADOConnection.SaveParentAgendamentorId(0, bPMChecklistIDs.scheduleID, "", false);
                                        objChecklistIDs.Add(bPMChecklistIDs);
                                        // Added at the same time as the entry in objChecklistIDs,
                                        // so both lists keep matching indexes.
                                        objChecklistScheduleIDs.Add(activityScheduleID);
                                        lstBpmdata[j].AgendamentorId_CH_tblagendamentor = objAgendamentor.AgendamentorId;
                                    }

                                    // The rejected row restarts at 1; rows that were 4 move to 6,
                                    // and here Reviewer is the acting user, not the activity id.
                                    if (lstBpmdata[j].ID == ActivityID)
                                    {
                                        lstBpmdata[j].ID_PI_BPMActivityStatus = 1;
                                    }
                                    else if (lstBpmdata[j].ID_PI_BPMActivityStatus == 4)
                                    {
                                        lstBpmdata[j].Reviewer = UserID;
                                        lstBpmdata[j].ID_PI_BPMActivityStatus = 6;
                                    }
                                    lstBpmdata[j].Observation = null;
                                    lstBpmdata[j].Active = true;
                                }

                            }
                            // This saves the statuses, flags and any new schedule links of the
                            // rows sent to the reject update.
                            dLADOConnection.UpdateExecutionReject(lstBpmdata);

                            ProjectUpdationRejectionMail(lstBpmdata);
                            if (ReInspectionRequired == true)
                            {
                                // The rejected activity's schedule id is read back from the
                                // database after the save above.
                                int? AgendamentorID = (from a in db.PI_BPMDefinitionActivites
                                                       join b in db.PI_BPMActivitiesExecution on a.ID equals b.ID_PI_BPMDefinitionActivites
                                                       where b.ID == ActivityID
                                                       select b.AgendamentorId_CH_tblagendamentor
                                                     ).FirstOrDefault();
                                // Active task rows on that schedule are reloaded, and those still
                                // pointing at ParentScheduleID are moved to newParentAgendaId.
                                // With the 50 to 90 example, any row left on 50 moves to 90.
                                lstBpmdata = (from a in db.PI_BPMActivitiesExecution
                                              join b in db.PI_BPMDefinitionActivites on a.ID_PI_BPMDefinitionActivites equals b.ID
                                              where a.ProjectId_CH_tblProjectBasics == ProjectID && a.Active == true && a.AgendamentorId_CH_tblagendamentor == AgendamentorID && b.Type == "T"
                                              select a).ToList();

                                for (int i = 0; i < lstBpmdata.Count; i++)
                                {
                                    if (lstBpmdata[i].AgendamentorId_CH_tblagendamentor == ParentScheduleID)
                                    {
                                        lstBpmdata[i].AgendamentorId_CH_tblagendamentor = newParentAgendaId;
                                    }
                                }
                                dLADOConnection.UpdateRejectActivity(lstBpmdata);
                            }

                            // A null RevisionRequired counts as required; an explicit false, or an
                            // empty separator, skips the renumbering.
                            if (RevisionRequired != false && revisionCount.Length > 0)
                            {
                                if (lastWords.Contains(revisionCount))
                                {
                                    // IndexOf finds the first occurrence in the whole code, not
                                    // just in lastWords. For "PRJ0001-R2" with "-R", the index is
                                    // 7 and the prefix is "PRJ0001".
                                    int revisionCountIndex = projectCode.IndexOf(revisionCount);
                                    string revisionCode = projectCode.Substring(0, revisionCountIndex);
                                    // Splitting "-R2" on "-R" gives ["", "2"], so element 1 is 2
                                    // and increment is 3; a non-numeric tail makes Convert.ToInt32
                                    // throw.
                                    Int32 increment = Convert.ToInt32((projectCode.Substring(revisionCountIndex)).Split(new string[] { revisionCount }, StringSplitOptions.None)[1]) + 1;
                                    // For the example this produces "PRJ0001-R3".
                                    revisionCode = revisionCode + revisionCount + increment.ToString();
                                    dLADOConnection.UpdateProjectCodeRevision(ProjectID, revisionCode);
                                }
                                else
                                {
                                    // For "PRJ0001" with "-R" and startNo 1 this gives
                                    // "PRJ0001-R1"; a null startNo converts to an empty string and
                                    // adds only the separator.
                                    projectCode = projectCode + revisionCount + startNo.ToString();
                                    dLADOConnection.UpdateProjectCodeRevision(ProjectID, projectCode);
                                }
                            }
                        }
                    }
                }
                saveResult = 1;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Exceptions already in the service's fault form are passed up without being
                // wrapped again.
                throw (ex);
            }
            catch (Exception ex)
            {
                // Every other exception is wrapped with the method name before leaving.
                throw (ExceptionContainer.PIException(ex, "UpdateExecutionActivity"));
            }
            return saveResult;
        }
    }
}

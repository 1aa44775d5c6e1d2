/*
 * Builds a BPM project from schedule details, in three passes. First, one context saves the
 * project, its site and its checklist service, each saved before the next so it can take the new
 * id of the row above it. Then BLSchedule.SaveSchedule books the technician's schedule. A second
 * context then gives the project the schedule's status, saves one execution per requested activity
 * and queues the creation mail through QueueProjectMail, from the file's other part. The new
 * project id is returned whether or not a mail was queued.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;

namespace LORLARIA.Business
{
    public partial class BLBPMDefinition
    {
        /// <summary>
        /// Creates a BPM project from its schedule details: the project of the entity and product
        /// under the BPM definition, its site (the establishment ObjectID), the checklist service
        /// of the site and the schedule of that service (BLSchedule.SaveSchedule, which also gives
        /// the project its status), then one execution per activity of lstActivityExecutionDetails
        /// in their order, filled from the activity's definition. The activity responsibles are
        /// told by the inspection creation mail (the names of lstBPMCreate). Returns the new
        /// project's id.
        /// </summary>
        public int ProjectCreation(BPMScheduleDetails scheduleDetails)
        {
            // The steps share no transaction, so if a later step throws, the rows already saved
            // stay saved.
            try
            {
                // One connection object serves every SaveExecutionDetails call in the loop below.
                DLADOConnection dlConnection = new DLADOConnection();
                // One timestamp is used for the creation dates of every row made here, so they
                // match.
                DateTime creationDate = DateTime.Now;
                CH_tblProjectBasics project;
                CH_tblProjectObjects projectObject;
                CH_tblProjectServices projectService;
                using (pidevEntities db = new pidevEntities())
                {
                    // A missing establishment is allowed. The project then keeps no address or
                    // postal code, and the object name falls back to the given project name.
                    var establishment = db.PI_Establishment.Where(a => a.ID == scheduleDetails.ObjectID)
                        .Select(a => new { a.NameofEstablishment, a.Addresses, a.PostalCode }).FirstOrDefault();
                    string objectName = establishment != null ? establishment.NameofEstablishment : scheduleDetails.ProjectName;

                    // The project name falls back to the establishment name. If both the project
                    // name and the establishment are missing, the name stays empty.
                    project = new CH_tblProjectBasics
                    {
                        ProjectName = string.IsNullOrEmpty(scheduleDetails.ProjectName) ? objectName : scheduleDetails.ProjectName,
                        ClientId = scheduleDetails.ClientID,
                        EntityId_PI_Entity = scheduleDetails.EntityID,
                        PIServiceTypeID = scheduleDetails.ProductID,
                        ID_PI_BPMDefinition = scheduleDetails.BPMDefinitionId,
                        TypeofAudit = scheduleDetails.TypeofAudit,
                        ScopeofAudit = scheduleDetails.ScopeofAudit,
                        StartDate = scheduleDetails.ScheduleDate,
                        RequestDate = creationDate,
                        CreationDate = creationDate,
                        CreatorUserId = scheduleDetails.UserId,
                        GestorCommercialId = scheduleDetails.UserId,
                        Cancelled = false,
                        IsDeleted = false
                    };
                    db.CH_tblProjectBasics.Add(project);
                    // SaveChanges runs here so that project.ProjectId is filled before
                    // projectObject reads it. The same holds at each later save for the row that
                    // follows.
                    db.SaveChanges();

                    projectObject = new CH_tblProjectObjects
                    {
                        ProjectId = project.ProjectId,
                        ObjectName = objectName,
                        EstablishmentID = scheduleDetails.ObjectID,
                        Address = establishment != null ? establishment.Addresses : null,
                        CodigoPostal = establishment != null ? establishment.PostalCode : null,
                        StartDate = scheduleDetails.ScheduleDate,
                        CreatedUserId = scheduleDetails.UserId,
                        CreationDate = creationDate,
                        IsDeleted = false
                    };
                    db.CH_tblProjectObjects.Add(projectObject);
                    db.SaveChanges();

                    projectService = new CH_tblProjectServices
                    {
                        ProjectObjectId = projectObject.ProjectObjectId,
                        ServiceId = scheduleDetails.ChecklistId,
                        CreatedUserId = scheduleDetails.UserId,
                        CreationDate = creationDate
                    };
                    db.CH_tblProjectServices.Add(projectService);
                    db.SaveChanges();
                }

                string scheduleCode = string.Empty;
                // The schedule's start and end both take ScheduleTime, so it is booked with no
                // length. Its id links the activity executions and the project status below.
                int scheduleId = new BLSchedule().SaveSchedule(scheduleDetails.ClientID, scheduleDetails.LanguageID, scheduleDetails.VerticalID, new Schedule
                {
                    ProjectId = project.ProjectId,
                    ProjectObjectId = projectObject.ProjectObjectId,
                    ProjectServiceId = projectService.ProjectServiceId,
                    TechnicoId = scheduleDetails.EmployeeId,
                    ScheduleDate = scheduleDetails.ScheduleDate,
                    StartTime = scheduleDetails.ScheduleTime,
                    EndTime = scheduleDetails.ScheduleTime,
                    CreatedUserId = scheduleDetails.UserId,
                    CreatedDate = creationDate
                }, ref scheduleCode);

                using (pidevEntities db = new pidevEntities())
                {
                    // The project takes the status its schedule was given.
                    CH_tblProjectBasics savedProject = db.CH_tblProjectBasics.Where(a => a.ProjectId == project.ProjectId).FirstOrDefault();
                    // If no CH_tblAgendamentor row has this id, FirstOrDefault returns the column
                    // type's default and the project is saved with that status.
                    savedProject.StatusID_PI_StatusInformation = db.CH_tblAgendamentor.Where(a => a.AgendamentorId == scheduleId).Select(a => a.StatusID_PI_StatusInformation).FirstOrDefault();
                    db.SaveChanges();

                    // A null activity list is treated as empty. The project and schedule still
                    // stand and the mail is still queued.
                    List<BPMActivitiesExecution> activities = scheduleDetails.lstActivityExecutionDetails ?? new List<BPMActivitiesExecution>();
                    for (int i = 0; i < activities.Count; i++)
                    {
                        BPMActivitiesExecution activity = activities[i];
                        // The id is copied to a local before the query, so the lookup below
                        // matches this activity's definition.
                        long definitionActivityId = activity.ID_PI_BPMDefinitionActivites;
                        PI_BPMDefinitionActivites definition = db.PI_BPMDefinitionActivites.Where(a => a.ID == definitionActivityId).FirstOrDefault();
                        // Resetting ID to 0 makes each execution a new row, whatever id the caller
                        // sent.
                        activity.ID = 0;
                        activity.ProjectId_CH_tblProjectBasics = project.ProjectId;
                        activity.AgendamentorId_CH_tblagendamentor = scheduleId;
                        activity.ID_PI_BPMActivityStatus = 1;
                        activity.Active = true;
                        // SortOrder follows the list order and starts at 1: the third activity
                        // gets 3. ActivityFields relies on this order to pick the first activity.
                        activity.SortOrder = i + 1;
                        activity.CreatedUserId = scheduleDetails.UserId;
                        activity.CreationDate = creationDate;
                        // A null IsDeleted becomes false. A value the caller set is kept.
                        activity.IsDeleted = activity.IsDeleted ?? false;
                        if (string.IsNullOrEmpty(activity.EmployeeId))
                        {
                            // An empty EmployeeId is filled from the employee reference, else from
                            // the creating user. For example, with no employee reference and
                            // UserId 42, it becomes "42".
                            activity.EmployeeId = Convert.ToString(activity.EmployeeId_CH_tblEmployeeBasics ?? scheduleDetails.UserId);
                        }
                        // Without a definition, the activity keeps the caller's own name and
                        // settings.
                        if (definition != null)
                        {
                            activity.ActivityName = definition.ActivityName;
                            // Only ActivityType keeps a value the caller set; the other fields
                            // always take the definition's. PhaseID becomes 0 when the definition
                            // has none.
                            activity.ActivityType = activity.ActivityType ?? definition.ActivityType;
                            activity.Type = definition.Type;
                            activity.DurationType = definition.DurationType;
                            activity.PhaseID = definition.PhaseID ?? 0;
                            activity.ReInspectionRequired = definition.ReInspectionRequired;
                            activity.RevisionRequired = definition.RevisionRequired;
                            activity.ReviewAll = definition.ReviewAll;
                            activity.Separator = definition.Separator;
                            activity.StartNo = definition.StartNo;
                            activity.IsAllowParallel = definition.IsAllowParallel;
                            activity.IsAllowDisagree = definition.IsAllowDisagree;
                            activity.IsAllowToChangeResponse = definition.IsAllowToChangeResponse;
                            activity.ShowHiddenQuestions = definition.ShowHiddenQuestions;
                            activity.IsEnableResult = definition.IsEnableResult;
                            activity.CompleteWorkflow = definition.CompleteWorkflow;
                        }
                        // Each execution is saved separately, so an error part way through leaves
                        // the earlier executions saved.
                        dlConnection.SaveExecutionDetails(activity);
                    }

                    // The recipients are the employees and users of the project's active, not
                    // deleted executions. The null details make InspectionDetails the HTML table
                    // of the activities. QueueProjectMail returns 0 without a template or an
                    // address, and that result is ignored here.
                    QueueProjectMail(db, project.ProjectId, scheduleDetails.ClientID, InspectionCreateType, GetResponsibles(db, project.ProjectId), ActivityFields(db, project.ProjectId, null));
                }
                // The id is read from the entity saved in the first context, which is still filled
                // after that context is disposed.
                return project.ProjectId;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults that are already web faults are passed on unchanged.
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other error is wrapped by ExceptionContainer.PIException, tagged with this
                // method's name.
                throw ExceptionContainer.PIException(ex, "ProjectCreation");
            }
        }
    }
}

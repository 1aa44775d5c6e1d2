/*
 * Builds bulk schedules and turns them into projects, reading DataTables and DataSets from
 * DLADOConnection and projecting their rows into entity objects with LINQ. Lookup methods return
 * entities and establishments for selection. GetBulkSchedule rebuilds a saved schedule with
 * deduplicated entity and establishment arrays. GetChecklistworkflow assembles phases, their
 * activities and each activity's comma-joined user names through GetActivities and getUserName.
 * bulkSchedulingProcess loads a schedule, computes activity start dates from their duration
 * intervals, picks employees per activity with GetEmployeeIds for every entity/establishment row
 * and hands each result to BLBPMDefinition.ProjectCreation; each method creates its own
 * DLADOConnection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel.Web;
using System.Web;

namespace LORLARIA.Business
{
    public class BLBulkSchedule
    {
        /// <summary>
        /// Maps each row of the returned table to an entity with ID and Name. Field&lt;long&gt;
        /// throws if ID is null in a row, and the general catch then wraps that error like any
        /// other.
        /// </summary>
        public List<LORLARIA.Entity.Entity> GetProductEntity(int productID, int userId, int ClientId, int verticalID, int LanguageId)
        {
            try
            {
                LORLARIA.Data.DLADOConnection objDLADOConnection = new LORLARIA.Data.DLADOConnection();
                System.Data.DataTable dt = new System.Data.DataTable();
                dt = objDLADOConnection.GetProductEntity(productID, userId, ClientId, verticalID, LanguageId);
                List<LORLARIA.Entity.Entity> lstEntity = new List<Entity.Entity>();
                return dt.AsEnumerable().Select(item => new LORLARIA.Entity.Entity
                {
                    ID = item.Field<long>("ID"),
                    Name = item.Field<string>("Name"),
                }).ToList<LORLARIA.Entity.Entity>();
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> exInfoVertical)
            {
                throw exInfoVertical;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetUserGroup");
            }
        }

        /// <summary>
        /// EntityIds reaches the data layer as one string. The rows come back with ID, Name and
        /// ParentId, and ParentId must be non-null because it is read as long.
        /// </summary>
        public List<LORLARIA.Entity.Establishment> GetEntityEstablishment(string EntityIds, int UserID, int ClientId, int verticalID, int LanguageId)
        {
            try
            {
                LORLARIA.Data.DLADOConnection objDLADOConnection = new LORLARIA.Data.DLADOConnection();
                System.Data.DataTable dt = new System.Data.DataTable();
                dt = objDLADOConnection.GetEntityEstablishement(EntityIds, UserID, ClientId, verticalID, LanguageId);
                List<LORLARIA.Entity.Establishment> lstEntity = new List<Entity.Establishment>();
                return dt.AsEnumerable().Select(item => new LORLARIA.Entity.Establishment
                {
                    ID = item.Field<long>("ID"),
                    NameofEstablishment = item.Field<string>("Name"),
                    ParentId = item.Field<long>("ParentId"),
                }).ToList<LORLARIA.Entity.Establishment>();
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> exInfoVertical)
            {
                throw exInfoVertical;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetUserGroup");
            }
        }

        /// <summary>
        /// Hands the whole schedule entity to the data layer and returns its long result; errors
        /// other than service faults are wrapped through PIException.
        /// </summary>
        public long InsertBulkSchdeule(LORLARIA.Entity.BulkSchedule bulkSchedule)
        {
            try
            {
                LORLARIA.Data.DLADOConnection objDLADOConnection = new LORLARIA.Data.DLADOConnection();
                return objDLADOConnection.InsertBulkSchedule(bulkSchedule); 
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> exInfoVertical)
            {
                throw exInfoVertical;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetUserGroup");
            }
        }

        /// <summary>
        /// Rebuilds a saved schedule from a two-table DataSet: Tables[0] holds the schedule row and
        /// Tables[1] the entity/establishment rows. There is no try/catch here, so data-layer
        /// errors reach the caller unwrapped. Tables[0] needs at least one row, because the result
        /// of FirstOrDefault is dereferenced below.
        /// </summary>
        public LORLARIA.Entity.BulkSchedule GetBulkSchedule(long BulkscheduleId)
        {
            LORLARIA.Data.DLADOConnection objDLADOConnection = new LORLARIA.Data.DLADOConnection();
            System.Data.DataSet dt = new System.Data.DataSet();
            System.Data.DataTable dt1 = new System.Data.DataTable();
            dt = objDLADOConnection.GetBulkSchedule(BulkscheduleId);
            LORLARIA.Entity.GetActivitiesResult result = new LORLARIA.Entity.GetActivitiesResult();
            List<LORLARIA.Entity.BPMActivitiesExecution> lstACtivityExe = new List<LORLARIA.Entity.BPMActivitiesExecution>();
            List<LORLARIA.Entity.JobScheduleObject> Lst = new List<LORLARIA.Entity.JobScheduleObject>();
            // A null StartDate or EndDate becomes DateTime.MinValue, because Convert.ToDateTime
            // returns that value for a null object.
            LORLARIA.Entity.BulkSchedule bulkSchedule = dt.Tables[0].AsEnumerable().Select(item => new LORLARIA.Entity.BulkSchedule
            {
                ID = item.Field<long>("ID"),
                Description = item.Field<string>("Description"),
                ProductId = item.Field<int>("PIServiceTypeId_PI_tblMasterServiceType"),
                ChecklistId = item.Field<int>("ServiceTypeId_CH_TblMastServiceType"),
                IsRepeatType = item.Field<bool>("IsRepeatType"),
                RepeatDays = item.Field<string>("RepeatDays"),
                RepeatType = item.Field<string>("RepeatType"),
                CreatedUserID = item.Field<int>("CreatedUserID"),
                DuartionValue = item.Field<int>("DurationType"),
                ProjectStartDate = Convert.ToDateTime(item.Field<DateTime?>("StartDate")),
                EndDate = Convert.ToDateTime(item.Field<DateTime?>("EndDate"))
            }).FirstOrDefault();

            Lst = dt.Tables[1].AsEnumerable().Select(item => new LORLARIA.Entity.JobScheduleObject
            {
                EntityId = item.Field<long>("ID_PI_Entity"),
                ID_PI_Establishment = item.Field<long>("ID_PI_Establishment"),
                EntityName = item.Field<string>("Name")
            }).ToList<LORLARIA.Entity.JobScheduleObject>();
            // The three arrays are deduplicated independently, so their positions do not line up.
            // For example, rows (E1,S1) and (E1,S2) give EntityLst [E1] but EstablishmentLst
            // [S1,S2].
            bulkSchedule.EntityLst = Lst.Select(x=> x.EntityId).Distinct().ToArray();
            bulkSchedule.EstablishmentLst = Lst.Select(x => x.ID_PI_Establishment).Distinct().ToArray();
            bulkSchedule.NameOfEntity = Lst.Select(x => x.EntityName).Distinct().ToArray();
            return bulkSchedule;
        }

        /// <summary>
        /// Passes the cancel request with the acting user to the data layer and returns its result
        /// unchanged, without exception wrapping.
        /// </summary>
        public long CancelBulkSchedule(long BulkScheduleId, int userID)
        {
            LORLARIA.Data.DLADOConnection objDLADOConnection = new LORLARIA.Data.DLADOConnection();
            return objDLADOConnection.CancelBulkSchedule(BulkScheduleId, userID);
        }

        /// <summary>
        /// Builds the workflow tree for a checklist from a three-table DataSet: Tables[0] holds
        /// phases, Tables[1] holds activities keyed by PhaseID and Tables[2] holds users keyed by
        /// activity ID.
        /// </summary>
        public LORLARIA.Entity.GetActivitiesResult GetChecklistworkflow(int ChecklistID)
        {
            System.Data.DataSet dt;
            LORLARIA.Entity.GetActivitiesResult result = new LORLARIA.Entity.GetActivitiesResult();
            try
            {
                LORLARIA.Data.DLADOConnection objDLADOConnection = new LORLARIA.Data.DLADOConnection();
                dt = new System.Data.DataSet();
                dt = objDLADOConnection.GetChecklistWorkflow(ChecklistID);
                // For each phase row, GetActivities filters Tables[1] down to that phase's
                // activities, so the whole tree is built in one pass over the phases. With no
                // phase rows, the result holds an empty list.
                List<LORLARIA.Entity.Phaselist> lstPhaseList = dt.Tables[0].AsEnumerable().Select(item => new LORLARIA.Entity.Phaselist
                {
                    PhaseID = item.Field<long>("ID"),
                    ActivityName = item.Field<string>("ActivityName"),
                    ID_PI_BPMDefinition = item.Field<long>("ID_PI_BPMDefinition"),
                    ActivityDescription = item.Field<string>("ActivityDescription"),
                    ActivityDetails = GetActivities(dt.Tables[1], item.Field<long>("ID"), dt.Tables[2]),
                    Type = item.Field<string>("Type")

                }).ToList<LORLARIA.Entity.Phaselist>();
                result.Phaselist = lstPhaseList;
                return result;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> exBPMActiDetails)
            {
                throw exBPMActiDetails;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetBPMActivityUserDetails");
            }
        }

        /// <summary>
        /// Keeps the rows of dt whose PhaseID equals ID, maps them to ActivityDetails and fills
        /// each userName from dt1 through getUserName. DurationInterval is read as nullable, while
        /// ID, ID_PI_BPMDefinition, IsAllowParallel and ReviewAll must be non-null.
        /// </summary>
        public List<Entity.ActivityDetails> GetActivities(System.Data.DataTable dt, long ID,System.Data.DataTable dt1)
        {
            List<Entity.ActivityDetails> lstActivityDetails = new List<Entity.ActivityDetails>();
            return dt.AsEnumerable().Where(item => item.Field<long>("PhaseID") == ID).Select(item => new LORLARIA.Entity.ActivityDetails
            {
                ID = item.Field<long>("ID"),
                ActivityName = item.Field<string>("ActivityName"),
                DurationType = item.Field<string>("DurationType"),
                DurationInterval = item.Field<Int32?>("DurationInterval"),
                ID_PI_BPMDefinition = item.Field<long>("ID_PI_BPMDefinition"),
                AllowParallel = item.Field<bool>("IsAllowParallel"),
                Type = item.Field<string>("Type"),
                ActivityType = item.Field<string>("ActivityType"),
                ReviewAll = item.Field<bool>("ReviewAll"),
                userName = getUserName(dt1, item.Field<long>("ID"))
            }).ToList<LORLARIA.Entity.ActivityDetails>();
        }
        /// <summary>
        /// Joins with commas, in row order, the userName values of every dt1 row whose ID equals
        /// the activity ID. Two matches give "A,B", one gives "A" and none gives an empty string.
        /// </summary>
        public string getUserName(System.Data.DataTable dt1, long ID)
        {
            List<Entity.ActivityDetails> lstActivityDetails = new List<Entity.ActivityDetails>();
            var data1 = string.Join(",", dt1.AsEnumerable().Where(item => item.Field<long>("ID") == ID).Select(item => new LORLARIA.Entity.ActivityDetails
            {
                userName = item.Field<string>("userName")
            }).ToList<LORLARIA.Entity.ActivityDetails>().Select(x => x.userName).ToArray());

            return data1;
        }

        /// <summary>
        /// BulkProduction Process for Generating Project/Jobs
        /// </summary>
        /// <param name="BulkscheduleId"></param>
        /// <returns></returns>
        public long bulkSchedulingProcess(long BulkscheduleId, DateTime InspectionDate, DateTime EndDate)
        {

            // Tables[0] of the details DataSet gives the schedule, with its client, language,
            // vertical and workflow IDs. Tables[1] gives one entity/establishment pair per row,
            // and each pair becomes one project. The method returns 1 once the loop has created a
            // project for every row; any exception is rethrown.
            try
            {
                LORLARIA.Data.DLADOConnection objDLADOConnection = new LORLARIA.Data.DLADOConnection();
                // TempDate keeps the original inspection date for each project's ScheduleDate and
                // ScheduleTime, because the loop below moves InspectionDate forward.
                DateTime TempDate = InspectionDate;
                System.Data.DataSet dtSpDataSet = new System.Data.DataSet();
                System.Data.DataTable dt1 = new System.Data.DataTable();
                dtSpDataSet = objDLADOConnection.GetBulkScheduleDetails(BulkscheduleId);
                LORLARIA.Entity.GetActivitiesResult result = new LORLARIA.Entity.GetActivitiesResult();
                List<LORLARIA.Entity.BPMActivitiesExecution> lstACtivityExe = new List<LORLARIA.Entity.BPMActivitiesExecution>();
                List<LORLARIA.Entity.JobScheduleObject> Lst = new List<LORLARIA.Entity.JobScheduleObject>();
                // Holds the last non-null duration interval seen. It starts at 0, so an activity
                // that follows only activities without an interval adds no days.
                int? DurationInterval = 0;

                LORLARIA.Entity.BulkSchedule bulkSchedule = dtSpDataSet.Tables[0].AsEnumerable().Select(item => new LORLARIA.Entity.BulkSchedule
                {
                    ID = item.Field<long>("ID"),
                    Description = item.Field<string>("Description"),
                    ProductId = item.Field<int>("PIServiceTypeId_PI_tblMasterServiceType"),
                    ChecklistId = item.Field<int>("ServiceTypeId_CH_TblMastServiceType"),
                    IsRepeatType = item.Field<bool>("IsRepeatType"),
                    RepeatDays = item.Field<string>("RepeatDays"),
                    RepeatType = item.Field<string>("RepeatType"),
                    CreatedUserID = item.Field<int>("CreatedUserID"),
                    ID_PI_BPMDefinition = item.Field<long>("WorkflowId"),
                    clientId = item.Field<int>("ClientId"),
                    languageId = item.Field<int>("LanguageID"),
                    verticalId = item.Field<int>("VerticalID"),


                }).FirstOrDefault();

                Lst = dtSpDataSet.Tables[1].AsEnumerable().Select(item => new LORLARIA.Entity.JobScheduleObject
                {
                    EntityId = item.Field<long>("ID_PI_Entity"),
                    ID_PI_Establishment = item.Field<long>("ID_PI_Establishment"),
                }).ToList<LORLARIA.Entity.JobScheduleObject>();

                // Each activity takes its own DurationInterval. ID 0 marks each execution row as new.
                lstACtivityExe = objDLADOConnection.GetWorkflowExecutionDetails(bulkSchedule.ChecklistId).AsEnumerable().Select(item => new LORLARIA.Entity.BPMActivitiesExecution
                {
                    ID = 0,
                    ID_PI_BPMDefinitionActivites = item.Field<long>("ID"),
                    IsDeleted = false,
                    DurationInterval = item.Field<int?>("DurationInterval"),
                    IsAllowMultipleUser = item.Field<bool?>("IsAllowMultipleUsers"),
                    ActivityType = item.Field<string>("ActivityType"),
                }).ToList<LORLARIA.Entity.BPMActivitiesExecution>();

                // Chains start dates. An activity with an interval starts the previous interval's
                // days after the running date, and one without an interval starts on the running
                // date. With date D and intervals 2, 3, null, 1, the starts are D, D+2, D+2 and
                // D+5. The first activity always starts on D.
                for (int i = 0; i < lstACtivityExe.Count; i++)
                {
                    if (lstACtivityExe[i].DurationInterval != null)
                    {

                        if (i == 0)
                        {
                            lstACtivityExe[i].StartDate = InspectionDate;
                        }
                        else if (lstACtivityExe[i].DurationInterval != null)
                        {
                            lstACtivityExe[i].StartDate = InspectionDate.AddDays(Convert.ToDouble(DurationInterval.Value));     // Addon the starter value 
                        }
                        DurationInterval = lstACtivityExe[i].DurationInterval;

                    }
                    else
                    {
                        lstACtivityExe[i].StartDate = InspectionDate;

                    }
                    // Moves the running date to this activity's start, so the next interval is
                    // added from here rather than from the original date.
                    InspectionDate = lstACtivityExe[i].StartDate;
                }

                // One project per entity/establishment row. All detail objects share the
                // schedule's IDs and the original TempDate and differ only in EntityID and
                // ObjectID.
                for (int i = 0; i < Lst.Count; i++)
                {
                    Business.BLBPMDefinition objBlBpmDedinition = new Business.BLBPMDefinition();
                    LORLARIA.Entity.BPMScheduleDetails objDeatail = new LORLARIA.Entity.BPMScheduleDetails();
                    objDeatail.ClientID = bulkSchedule.clientId;
                    objDeatail.LanguageID = bulkSchedule.languageId;
                    objDeatail.VerticalID = bulkSchedule.verticalId;
                    objDeatail.UserId = bulkSchedule.CreatedUserID;
                    objDeatail.BPMDefinitionId = (int)bulkSchedule.ID_PI_BPMDefinition;
                    objDeatail.ChecklistId = bulkSchedule.ChecklistId;
                    objDeatail.EmployeeId = bulkSchedule.CreatedUserID;
                    objDeatail.EntityID = (int)Lst[i].EntityId;
                    objDeatail.ObjectID = Lst[i].ID_PI_Establishment;
                    objDeatail.ProductID = bulkSchedule.ProductId;
                    objDeatail.ProjectID = 0;
                    objDeatail.ScheduleDate = TempDate;
                    objDeatail.ScheduleTime = TempDate;
                    // Every detail gets the same activity list instance, and the loop below
                    // rewrites its employee fields for each entity. ProjectCreation therefore sees
                    // the assignments for the current entity at the time it is called.
                    objDeatail.lstActivityExecutionDetails = lstACtivityExe;

                    for (int j = 0; j < lstACtivityExe.Count; j++)
                    {
                        long actyivityId2 = lstACtivityExe[j].ID_PI_BPMDefinitionActivites;
                        int entityId = (int)Lst[i].EntityId;
                        string ActivityType = lstACtivityExe[j].ActivityType;
                        bool? IsMultipleUser = lstACtivityExe[j].IsAllowMultipleUser;
                        // ProjectId is passed as 0. The result is a comma-separated list of
                        // employee IDs, or an empty string when no user matches the activity.
                        lstACtivityExe[j].EmployeeId = GetEmployeeIds(actyivityId2, bulkSchedule.CreatedUserID, entityId, bulkSchedule.ChecklistId, 0, ActivityType, IsMultipleUser);
                        // With no matching user, the schedule creator is assigned. Otherwise the
                        // first ID in the list becomes the primary employee, so "11,12,13" gives
                        // 11. int.Parse throws on any non-numeric item.
                        if (lstACtivityExe[j].EmployeeId == "")
                        {
                            lstACtivityExe[j].EmployeeId = bulkSchedule.CreatedUserID.ToString();
                            lstACtivityExe[j].EmployeeId_CH_tblEmployeeBasics = bulkSchedule.CreatedUserID;
                        }
                        else
                        {
                            var value = lstACtivityExe[j].EmployeeId.Split(',').Select(int.Parse).ToArray();
                            lstACtivityExe[j].EmployeeId_CH_tblEmployeeBasics = Convert.ToInt32(value[0]);
                        }
                    }
                    objDeatail.ID_PI_BulkSchedule = BulkscheduleId;
                    
                    // Creates the project from the filled detail before moving to the next row;
                    // ID_PI_BulkSchedule links the project back to this schedule.
                    objBlBpmDedinition.ProjectCreation(objDeatail);

                }
                return 1;

            }
            catch (Exception e)
            {
                throw e;
            }
            
        }
        /// <summary>
        /// Loads user details for the activity, with both trailing arguments 0, and keeps the
        /// Tables[2] rows whose ID equals the activity. From these it builds the comma-separated
        /// employee ID string that bulkSchedulingProcess uses.
        /// </summary>
        public string GetEmployeeIds(long activityId, int UserId, int entityId, int ChecklistID, int ProjectId, string ActivityType, bool? IsMultipleUsers = false)
        {
            LORLARIA.Data.DLADOConnection objDLADOConnection = new LORLARIA.Data.DLADOConnection();
            System.Data.DataSet dsSpDataSet = new System.Data.DataSet();
            string employeeStr = "";
            System.Data.DataSet ds = objDLADOConnection.GetBPMActivityUserDetails(UserId, entityId, ChecklistID, activityId, 0, 0);
            List<LORLARIA.Entity.UserDetail> _lststaffusers = new List<LORLARIA.Entity.UserDetail>();

            // Take(4) keeps the first four matching users in query order.
            _lststaffusers = ds.Tables[2].AsEnumerable().Where(item => item.Field<long>("ID") == activityId).Select(item => new LORLARIA.Entity.UserDetail
            {
                UserID = item.Field<int>("EmployeeId"),
                EmployeeName = item.Field<string>("EmployeeName")
            }).Take(4).ToList<LORLARIA.Entity.UserDetail>();
            // Several IDs are returned only when ActivityType equals the literal shown and
            // multiple users are allowed; for example, matches 11, 12 and 13 give "11,12,13". A
            // null IsMultipleUsers counts as false here.
            if (ActivityType == "I " && IsMultipleUsers == true)
            {
                if (_lststaffusers.Count > 4)
                {
                    int[] Userids = new int[4];
                    for (int i = 0; i < 4; i++)
                    {
                        Userids[i] = _lststaffusers[i].UserID;
                    }
                    employeeStr = string.Join(",", Userids);
                }
                else
                {
                    int[] Userids = new int[_lststaffusers.Count];
                    for (int i = 0; i < _lststaffusers.Count; i++)
                    {
                        Userids[i] = _lststaffusers[i].UserID;
                    }
                    employeeStr = string.Join(",", Userids);
                }
            }
            else if (_lststaffusers.Count > 0)
            {
                // In any other case only the first matching user is kept, so matches 11 and 12
                // give "11". With no matches, employeeStr stays empty.
                int[] Userids = new int[1];
                for (int i = 0; i < 1; i++)
                {
                    Userids[i] = _lststaffusers[i].UserID;
                }
                employeeStr = string.Join(",", Userids);
            }

            return employeeStr;

        }
    }
}

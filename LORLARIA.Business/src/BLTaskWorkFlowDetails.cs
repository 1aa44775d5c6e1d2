/*
 * Maps workflow data between a data-access connection, an Entity Framework context and entity
 * objects: workflow template steps with their permission flags and allowed statuses, and the
 * per-task execution copies of those steps. The two execution-creation methods reload the task and
 * copy each template step into an execution row along with its allowed statuses. They then point
 * the task at its starting step, optionally start an escalation record, and, when a mail template
 * is configured, send a creation mail whose push ids are stored. Status changes go through
 * TaskWorkFlowExecutionStatusUpdateNotification, which resolves recipients with GetUserIds from
 * the current step's allocator, responsible and user-group settings. The escalationConnection
 * field is shared by the escalation start and the user-group lookup. Most methods wrap unexpected
 * exceptions with ExceptionContainer.PIException and pass WebFaultException through unchanged.
 */
using TaskManager;
using LORLARIA.Data;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using CH.Business;
using System.Data;
using PI.Escalation.Data;
using CH.Data;
using WELMERIA.Utilities;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business operations for task workflow templates and their per-task execution copies,
    /// including escalation start and notifications.
    /// </summary>
    public class BLTaskWorkFlowDetails
    {
        /// <summary>
        /// One data-access object per instance of this class. Both execution-creation methods use
        /// it to compute the first escalation alert date, and GetUserIds uses it to load user-group
        /// members. Save builds a second instance of the class and so a second one of these.
        /// </summary>
        private EscalationADOConnection escalationConnection = new EscalationADOConnection();
		/// <summary>
		/// Status stored on new push notifications, marking them unread.
		/// </summary>
		public const string NotificationUnReadStatus = "U";

          /// <summary>
          /// Passed as the last argument of every SavePushNotification call in this class, so all
          /// push rows stored here share this inspection type.
          /// </summary>
          public const string InspectionType = "TASK";

        /// <summary>
        /// Both creation paths store push notifications under this code whether the task is a
        /// non-conformity or an observation. Only the status-update notification chooses between
        /// this code and the observation code.
        /// </summary>
        public const string NCNotificationCode = "TASK NC";

        /// <summary>
        /// Used only by the status-update notification, when the task row reports IsNonConformity
        /// as false.
        /// </summary>
        public const string ObervationNotificationCode = "TASK OB";
        /// <summary>
        /// For an existing row the original creator and creation date are reloaded so an update
        /// never overwrites them with values from the caller.
        /// </summary>
        public long Save(TaskWorkFlowDetails objTaskWorkFlowDetailsData)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtVale = new DataTable();

                // A second instance of this class is built only to call the lookup, and that
                // instance creates its own data-access objects.
                BLTaskWorkFlowDetails objBlTaskWorkFlowDetails = new BLTaskWorkFlowDetails();
                // An ID of zero or less is treated as a new row, so the creator fields are sent
                // exactly as the caller set them.
                if (objTaskWorkFlowDetailsData.ID > 0)
                {
                    // Throws when the id matches no row, because the lookup then returns null.
                    TaskWorkFlowDetails objTaskWorkFlowDetails = objBlTaskWorkFlowDetails.GetTaskWorkflowDetailsById(objTaskWorkFlowDetailsData.ID);
                    objTaskWorkFlowDetailsData.CreationDate = objTaskWorkFlowDetails.CreationDate;
                    objTaskWorkFlowDetailsData.CreatorUserId = objTaskWorkFlowDetails.CreatorUserId;
                }
                // Inserts and updates go through the same data-layer call, and its returned long
                // is passed straight back to the caller.
                return objDLADOConnection.SaveTaskWorkFlowDetails(objTaskWorkFlowDetailsData);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer>)
            {
                // A WebFaultException already carries an ExceptionContainer, so it is rethrown
                // unchanged rather than wrapped a second time; the same pattern recurs in most
                // methods below.
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception is converted by PIException, with the method name as
                // context, and the result is thrown.
                throw ExceptionContainer.PIException(ex, "Save");
            }
        }

        /// <summary>
        /// This function is used to save the task workflow detail status
        /// </summary>
        /// <returns></returns>
        public long SaveTaskWorkFlowDetailStatus(TaskWorkFlowDetailStatus objTaskWorkFlowDetailStatusData)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtVale = new DataTable();
                // Unlike Save, no existing row is reloaded, so on an update the creation fields
                // come entirely from the caller's object.
                return objDLADOConnection.SaveTaskWorkFlowDetailsStatus(objTaskWorkFlowDetailStatusData);               
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveTaskWorkFlowDetailStatus");
            }
        }
        /// <summary>
        /// This function is used to get all task workflow details of a task workflow
        /// </summary>
        /// <returns></returns>
        public TaskWorkFlowDetailsList GetAllTaskWorkflowDetails(long taskWorkflowID)
        {
            // Created before the try so that an empty result still returns this list object rather
            // than null.
            TaskWorkFlowDetailsList liData = new TaskWorkFlowDetailsList();
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtTaskWorkflowDetails = new DataTable();
                dtTaskWorkflowDetails = objDLADOConnection.GetAllTaskWorkflowDetails(taskWorkflowID);
                // With no rows, AllTaskWorkFlowDetails is left at its default value instead of
                // being set to an empty list.
                if (dtTaskWorkflowDetails.Rows.Count >= 1)
                {
                    // Rows are sorted by ID here in memory, so callers see template steps in id
                    // order whatever order the data layer returns. Columns read as bool, long or
                    // int must not be DBNull, since Field<T> with a non-nullable T throws on
                    // DBNull. The sub-task, horizontal deployment and responsible flags and the
                    // user group may be null. Status ids and audit fields are not filled in this
                    // list.
                    List<TaskWorkFlowDetails> taskWorkFlowDetails = (from item in dtTaskWorkflowDetails.AsEnumerable()
                                                                     orderby (item.Field<long>("ID"))
                                                                     select new TaskWorkFlowDetails
                                                                     {
                                                                         ID = item.Field<long>("ID"),
                                                                         Name = item.Field<string>("Name"),
                                                                         Description = item.Field<string>("Description"),
                                                                         ID_PI_TaskWorkFlow = item.Field<long>("ID_PI_TaskWorkFlow"),
                                                                         IsAllowToEdit = item.Field<bool>("IsAllowToEdit"),
                                                                         IsAllowToChangeDueDate = item.Field<bool>("IsAllowToChangeDueDate"),
                                                                         IsAllowChangeUser = item.Field<bool>("IsAllowChangeUser"),
                                                                         IsAllocator = item.Field<bool>("IsAllocator"),
                                                                         ID_PI_UserGroup = item.Field<long?>("ID_PI_UserGroup"),
                                                                         ClientID = item.Field<int>("ClientID_CH_tblClientBasic"),
                                                                         IsAllowToAddSubTask = item.Field<bool?>("IsAllowToAddSubTask"),
                                                                         IsAllowToViewSubTask = item.Field<bool?>("IsAllowToViewSubTask"),
                                                                         IsAllowToEditSubTask = item.Field<bool?>("IsAllowToEditSubTask"),
                                                                         IsAllowToEditHorizontalDeployment = item.Field<bool?>("IsAllowToEditHorizontalDeployment"),
                                                                         IsResponsible = item.Field<bool?>("IsResponsible"),


                                                                     }).ToList();
                    liData.AllTaskWorkFlowDetails = taskWorkFlowDetails;
                }
                return liData;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllTaskWorkflowDetails");
            }
        }

        // This function is used to get the task workflow detail by task work flow detail id
        public TaskWorkFlowDetails GetTaskWorkflowDetailsById(long taskWorkFlowDetailsId)
        {
            TaskWorkFlowDetails taskWorkFlowDetails = new TaskWorkFlowDetails();
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtVale = new DataTable();
                dtVale = objDLADOConnection.GetTaskWorkflowDetailsById(taskWorkFlowDetailsId);

                // Every returned row belongs to the same step and differs by status, so the status
                // ids of all rows are gathered while the other fields come from the first row;
                // null is returned when nothing is found.
                taskWorkFlowDetails = (from item in dtVale.AsEnumerable()
                                       select new TaskWorkFlowDetails
                                                {
                                                    // Each projected row rebuilds the status array from
                                                    // the whole table, but FirstOrDefault keeps only the
                                                    // first object, so the other rows contribute nothing
                                                    // except their status ids.
                                                    ID = item.Field<long>("ID"),
                                                    Name = item.Field<string>("Name"),
                                                    Description = item.Field<string>("Description"),
                                                    ID_PI_TaskWorkFlow = item.Field<long>("ID_PI_TaskWorkFlow"),
                                                    IsAllowToEdit = item.Field<bool>("IsAllowToEdit"),
                                                    IsAllowToChangeDueDate = item.Field<bool>("IsAllowToChangeDueDate"),
                                                    IsAllowChangeUser = item.Field<bool>("IsAllowChangeUser"),
                                                    IsAllocator = item.Field<bool>("IsAllocator"),
                                                    ID_PI_UserGroup = item.Field<long?>("ID_PI_UserGroup"),
                                                    CreatorUserId = item.Field<int>("CreatorUserId"),
                                                    CreationDate = item.Field<DateTime>("CreationDate"),
                                                    ModifierUserId = item.Field<int>("ModifierUserId"),
                                                    ModifiedDate = item.Field<DateTime>("ModifiedDate"),
                                                    ID_TM_status = (from r in dtVale.AsEnumerable() select r.Field<long>("ID_TM_status")).ToArray(),
                                                    IsAllowToAddSubTask = item.Field<bool?>("IsAllowToAddSubTask"),
                                                    IsAllowToViewSubTask = item.Field<bool?>("IsAllowToViewSubTask"),
                                                    IsAllowToEditSubTask = item.Field<bool?>("IsAllowToEditSubTask"),
                                                    IsAllowToEditHorizontalDeployment = item.Field<bool?>("IsAllowToEditHorizontalDeployment"),
                                                    IsResponsible = item.Field<bool?>("IsResponsible"),


                                                }).FirstOrDefault();
                // Example: three rows for step 7 with status ids 2, 5 and 9 yield one object with
                // ID 7 and ID_TM_status {2, 5, 9}. The status column is read as a non-nullable
                // long, so a row whose status is null makes the projection throw, and the catch
                // below wraps that exception.
                return taskWorkFlowDetails;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetTaskWorkflowDetailsById");
            }
        }

        // This function is used to delete the task workflow details by task workflow details Id
        public int DeleteTaskWorkFlowDetailById(long taskWorkFlowDetailID)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                // The int returned by the data layer is passed back unchanged; this method does
                // not itself look for execution rows that were copied from this template step.
                return objDLADOConnection.DeleteTaskWorkFlowDetailById(taskWorkFlowDetailID);

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteTaskWorkFlowDetailById");
            }
        }
        /// <summary>
        /// This function is get all active UserGroup with combind active or sharable User	UserGroup
        /// </summary>
        /// <returns></returns>
        public List<UserGroup> GetUserGroup(int clientID)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtVale = new DataTable();
                List<UserGroup> lstUserGroup = new List<UserGroup>();

               // Only ID and Description are mapped, in the order the data layer returns them; an
               // empty table gives an empty list, not null.
               return (from item in objDLADOConnection.GetAllUserGroupForTaskWorkFlowDetails(clientID).AsEnumerable()
                        select new UserGroup
                        {
                            ID = item.Field<long>("ID"),
                            Description = item.Field<string>("Description"),
                        }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetUserGroup");
            }
        }
        /// <summary>
        /// This function is get task status by businessVerticalId
        /// </summary>
        /// <returns></returns>
        public List<TM_TaskStatus> GetTaskStatus(long businessVerticalId)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtVale = new DataTable();
                List<TM_TaskStatus> lstTask = new List<TM_TaskStatus>();
                // The same two-column mapping as GetUserGroup, but for task statuses filtered by
                // business vertical. StatusType is not filled here, unlike in
                // GetTaskWorkflowActivityStatus.
                return (from item in objDLADOConnection.GetAllTaskStatusForTaskWorkFlowDetails(businessVerticalId).AsEnumerable()
                        select new TM_TaskStatus
                        {
                            ID = item.Field<long>("ID"),
                            Description = item.Field<string>("Description"),

                        }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetTaskStatus");
            }
        }


        /// <summary>
        /// This function is used to save the task work flow execution details based on the task information
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="businessVerticalId"></param>
        /// <param name="UserID"></param>
        /// <param name="objTask"></param>
        /// <returns></returns>
        public long SaveTaskWorkFlowExecutionDetails(long taskId, int businessVerticalId, int UserID, TaskManager.Task objTask,bool IsPublishedTask)
        {
            // Receives the id of each execution step as it is saved, so after the loop it holds
            // the id of the copy of the highest-id template step.
            long TaskWorkflowExecutionDetailsId = 0;
            // All three ids must be positive; otherwise nothing is saved and zero is returned.
            if (taskId > 0 && businessVerticalId > 0 && UserID > 0)
            {
                TaskManager.Task objTaskData = new TaskManager.Task();
                // The reloaded copy supplies the workflow, escalation, due date and owner values.
                // The objTask parameter is only written with the workflow pointers and read for
                // its agendamentor id.
                objTaskData = this.GetTaskManagerListByTaskId(taskId);
                // Tasks without an assigned workflow get no execution steps, and zero is returned.
                if (objTaskData != null && objTaskData.TaskWorkFlowId != null)
                {
                    // One data-access object serves every insert and update in this method,
                    // including the escalation start.
                    DLADOConnection objDLADOConnection = new DLADOConnection();
                    DataTable dtVale = new DataTable();
                    string Inspector = "";
                    string Auditor = "";
                    // Template steps and statuses are read through this Entity Framework context,
                    // and execution rows are later looked up through it, while every write goes
                    // through the ADO connection. The go-to pass below finds the new execution
                    // rows by querying for them.
                    using (var objPIEntities = new pidevEntities())
                    {

                        // Steps are ordered by id, so the id order defines step sequence and the
                        // meaning of count 0 and 1 below.
                        var objTaskWorkFlowDetails = objPIEntities.PI_TaskWorkFlowDetails.Where(a => a.ID_PI_TaskWorkFlow == objTaskData.TaskWorkFlowId).OrderBy(a => a.ID).ToList();

                        // Inspector is the task creator's employee name and Auditor the internal
                        // owner's; either is null when no employee matches, and both are passed to
                        // the creation mail.
                        Inspector = objPIEntities.CH_tblEmployeeBasics.Where(a => a.EmployeeId == objTaskData.CreateUserId.Value).Select(a => a.EmployeeName).FirstOrDefault();
                        Auditor = objPIEntities.CH_tblEmployeeBasics.Where(a => a.EmployeeId == objTaskData.ID_User_Internal_Owner.Value).Select(a => a.EmployeeName).FirstOrDefault();
                        // Position of the current step in the id-ordered list, read by both the
                        // completed-step rule and the task-pointer rule below.
                        int count = 0;
                        foreach (var taskWorkFlowExecutionDetail in objTaskWorkFlowDetails)
                        {
                            // Each template step becomes a new execution row with ID 0, and
                            // ID_PI_TaskWorkFlowDetails keeps the link back to the template step
                            // that the go-to pass uses for its mapping.
                            TaskWorkFlowExecutionDetail objExecutionDetails = new TaskWorkFlowExecutionDetail();
                            objExecutionDetails.ID = 0;
                            objExecutionDetails.Name = taskWorkFlowExecutionDetail.Name;
                            objExecutionDetails.Description = taskWorkFlowExecutionDetail.Description;
                            // The workflow id is taken from the reloaded task rather than the
                            // template row; the query above selected template rows by that same
                            // id.
                            objExecutionDetails.ID_PI_TaskWorkFlow = objTaskData.TaskWorkFlowId;
                            objExecutionDetails.ID_TM_Task = taskId;
                            objExecutionDetails.IsAllowToEdit = taskWorkFlowExecutionDetail.IsAllowToEdit;
                            objExecutionDetails.IsAllowToChangeDueDate = taskWorkFlowExecutionDetail.IsAllowToChangeDueDate;
                            objExecutionDetails.IsAllowChangeUser = taskWorkFlowExecutionDetail.IsAllowChangeUser;
                            objExecutionDetails.IsAllocator = taskWorkFlowExecutionDetail.IsAllocator;
                            objExecutionDetails.ID_PI_UserGroup = taskWorkFlowExecutionDetail.ID_PI_UserGroup;
                            objExecutionDetails.ID_PI_TaskWorkFlowDetails = taskWorkFlowExecutionDetail.ID;
                            objExecutionDetails.CreationDate = DateTime.Now;
                            // The caller's UserID is stamped as creator on every step and status
                            // inserted in this method.
                            objExecutionDetails.CreatorUserId = UserID;
                            // Every step starts with no activity status; only the first step of a
                            // published task is changed below.
                            objExecutionDetails.ActivityStatus = null;
                            objExecutionDetails.IsAllowToAddSubTask = taskWorkFlowExecutionDetail.IsAllowToAddSubTask;
                            objExecutionDetails.IsAllowToEditSubTask = taskWorkFlowExecutionDetail.IsAllowToEditSubTask;
                            objExecutionDetails.IsAllowToViewSubTask = taskWorkFlowExecutionDetail.IsAllowToViewSubTask;
                            objExecutionDetails.IsResponsible = taskWorkFlowExecutionDetail.IsResponsible;
                            objExecutionDetails.IsAllowToEditHorizontalDeployment = taskWorkFlowExecutionDetail.IsAllowToEditHorizontalDeployment;
                            // For a published task the first configured step is saved already
                            // completed ("C"), so execution starts at the second step.
                            if (count == 0 && IsPublishedTask == true)
                            {
                                objExecutionDetails.ActivityStatus = "C";
                            }
                            // The returned id is needed twice below: to point the task at this
                            // step and to attach the copied statuses to it.
                            TaskWorkflowExecutionDetailsId = objDLADOConnection.SaveTaskWorkFlowExecutionDetails(objExecutionDetails);
                            // A published task is pointed at the second execution detail
                            // (count 1), its first step being completed; any other task, or a
                            // workflow with a single step, at the first (count 0).
                            if (count == (IsPublishedTask == true && objTaskWorkFlowDetails.Count > 1 ? 1 : 0))
                            {
                                // Example: template steps 11, 12 and 13 on a published task give
                                // the copy of 11 the status C and point the task at the copy of
                                // 12. If the task is not published, no copy is marked and the task
                                // points at the copy of 11.
                                objTask.ID_PI_TaskWorkFlow = objTaskData.TaskWorkFlowId;
                                objTask.ID_PI_TaskWorkflowExecutionDetails = TaskWorkflowExecutionDetailsId; ;
                                // UpdateTaskWorkFlowDetails receives objTask itself. It runs
                                // exactly once when the workflow has at least one step, because
                                // only one count value matches the condition; with no steps the
                                // task is not updated.
                                objTask.UpdateTaskWorkFlowDetails(objTask);
                            }
                            // The counter advances before the status copy, which does not matter
                            // because that copy uses the saved id, not the counter.
                            count++;

                            // The allowed statuses of each template step are copied to the
                            // execution step just saved, so this must run after that step's id is
                            // known.
                            foreach (var taskWorkFlowDetailsStatus in (from a in objPIEntities.PI_TaskWorkFlowDetailsStatus where a.ID_PI_TaskWorkFlowDetails == taskWorkFlowExecutionDetail.ID select a).ToList())
                            {
                                // Each copied status is inserted with no go-to target; the second
                                // pass below fills GOTO_PI_TaskWorkFlowExecutionDetails on these
                                // same rows.
                                TaskWorkFlowExecutionDetailStatus objDetail = new TaskWorkFlowExecutionDetailStatus();
                                objDetail.ID = 0;
                                objDetail.ID_PI_TaskWorkFlowExecutionDetails = TaskWorkflowExecutionDetailsId;
                                // Only the status id is copied here; any go-to target configured
                                // on the template status is applied in the second pass.
                                objDetail.ID_TM_status = taskWorkFlowDetailsStatus.ID_TM_status;
                                objDetail.CreationDate = DateTime.Now;
                                objDetail.CreatedUserId = UserID;
                                objDLADOConnection.SaveTaskWorkFlowExecutionDetailsStatus(objDetail);
                            }
                        }
                        // The go-to links are wired in a second pass because a step can point to a
                        // later step whose execution row does not exist until all steps are saved.
                        DLADOConnection objDLADOConnection1 = objDLADOConnection;
                        // TaskWorkFlowId is known to be non-null here from the check above, so the
                        // zero fallback is not reached.
                        long? ID_PI_TaskWorkFlow = objTaskData.TaskWorkFlowId;
                        // Each configured row names a template step, a status and the template
                        // step that status leads to.
                        var taskWorkFlowDetailStatuses = objDLADOConnection1.GetGoToConfiguredStatus(ID_PI_TaskWorkFlow ?? 0).AsEnumerable().Select(item => new TaskWorkFlowDetailStatus
                        {
                            ID = item.Field<long>("ID"),
                            ID_PI_TaskWorkFlow = item.Field<long?>("ID_PI_TaskWorkFlow"),
                            ID_PI_TaskWorkFlowDetails = item.Field<long?>("ID_PI_TaskWorkFlowDetails"),
                            GoTo_ID_PI_TaskWorkFlowDetails = item.Field<long?>("GOTO_ID_PI_TaskWorkFlowDetails"),
                            ID_TM_status = item.Field<long?>("ID_TM_status")
                        }).ToList();
                        // Example: take a configured row (step 11, status 5, go to step 13), where
                        // this task's copies of 11 and 13 have ids 101 and 103. It updates the
                        // execution status row of 101 that has status 5 so that it leads to 103.
                        foreach (var taskWorkFlowDetailsStatus in taskWorkFlowDetailStatuses)
                        {
                            {
                                // Template step ids are mapped to this task's execution step ids;
                                // a link is skipped when either end has no execution row for this
                                // task.
                                PI_TaskWorkFlowExecutionDetails objNewTaskExecutionDetails = objPIEntities.PI_TaskWorkFlowExecutionDetails.Where(a => a.ID_PI_TaskWorkFlowDetails == taskWorkFlowDetailsStatus.GoTo_ID_PI_TaskWorkFlowDetails && a.ID_TM_Task == taskId).FirstOrDefault();
                                // Both lookups filter by this task, so copies made for other tasks
                                // from the same template are not touched.
                                PI_TaskWorkFlowExecutionDetails objCurrentTaskExecutionDetails = objPIEntities.PI_TaskWorkFlowExecutionDetails.Where(a => a.ID_PI_TaskWorkFlowDetails == taskWorkFlowDetailsStatus.ID_PI_TaskWorkFlowDetails && a.ID_TM_Task == taskId).FirstOrDefault();
                                if (objNewTaskExecutionDetails != null && objCurrentTaskExecutionDetails != null)
                                {
                                    // Only status rows of the current execution step whose status
                                    // matches the configured one are updated; when none match, no
                                    // link is written for that row.
                                    foreach (var objCurrentExecutionStatusData in (from a in objPIEntities.PI_TaskWorkFlowExecutionDetailsStatus where a.ID_PI_TaskWorkFlowExecutionDetails == objCurrentTaskExecutionDetails.ID && a.ID_TM_status == taskWorkFlowDetailsStatus.ID_TM_status select a).ToList())
                                    {
                                        TaskWorkFlowExecutionDetailStatus objCurrentExecutionStatus = new TaskWorkFlowExecutionDetailStatus();
                                        // Only the identifying fields, the modification stamp and
                                        // the go-to target are set on this object before it is
                                        // saved through the same call used for inserts.
                                        objCurrentExecutionStatus.ID = objCurrentExecutionStatusData.ID;
                                        objCurrentExecutionStatus.ID_PI_TaskWorkFlowExecutionDetails = objCurrentExecutionStatusData.ID_PI_TaskWorkFlowExecutionDetails;
                                        objCurrentExecutionStatus.ID_TM_status = objCurrentExecutionStatusData.ID_TM_status;
                                        objCurrentExecutionStatus.ModifiedDate = DateTime.Now;
                                        objCurrentExecutionStatus.ModifiedUserId = UserID;
                                        // The existing execution status row is updated in place
                                        // (its ID is kept) to record which execution step the
                                        // status leads to.
                                        objCurrentExecutionStatus.GOTO_PI_TaskWorkFlowExecutionDetails = objNewTaskExecutionDetails.ID;
                                        objDLADOConnection.SaveTaskWorkFlowExecutionDetailsStatus(objCurrentExecutionStatus);
                                    }
                                }

                            }
                        }

                        // objTaskData was already checked for null above, so this block runs for
                        // every task that reaches this point.
                        if (objTaskData != null)
                        {
                            // Receives the id of the first TW_CREATE mail template found, or zero
                            // when none is configured.
                            long EscalationTemplateId = 0;
                            EmailBusiness objmailBusiness = new EmailBusiness();
                            // A second context is opened for the escalation and template reads
                            // while the outer one is still open.
                            using (var objpiEntities = new pidevEntities())
                            {
                                // Escalation starts only for a task with a positive escalation
                                // workflow id; otherwise the code goes straight to the mail
                                // template lookup.
                                if (objTaskData.EscalationWorkFlowId != null && objTaskData.EscalationWorkFlowId > 0)
                                {
                                    var objEscalationWorkFlowDetails = new List<PI_EscalationWorkFlowDetails>();
                                    // The steps are sorted by id, twice, so [0] below is the
                                    // lowest-id escalation step.
                                    objEscalationWorkFlowDetails = (from a in objpiEntities.PI_EscalationWorkFlowDetails
                                                                    where a.ID_PI_EscalationWorkFlow == objTaskData.EscalationWorkFlowId
                                                                    orderby a.ID
                                                                    select a).OrderBy(a => a.ID).ToList();

                                    // This flag is computed but not used; DueDate.Value throws
                                    // when the task has no due date.
                                    bool isNotdue = objTaskData.DueDate.Value > System.DateTime.Today;
                                    // Zero is used when the agendamentor has no project, and is
                                    // passed on to compute the first alert date.
                                    int AgendamentorID = (from a in objpiEntities.CH_tblAgendamentor
                                                          where a.AgendamentorId == objTask.AgendamentorId_CH_tblAgendamentor
                                                          select a.ProjectId).FirstOrDefault() ?? 0;


                                    // The escalation timer always starts at the lowest-id
                                    // escalation step; an escalation workflow with no steps makes
                                    // the [0] index throw.
                                    EscalationExecution ExescData = new EscalationExecution()
                                    {
                                        NC_ID = objTaskData.ID,
                                        ActivityID = objEscalationWorkFlowDetails[0].ID,
                                        AlertDate = escalationConnection.GetAlterDate(AgendamentorID, objEscalationWorkFlowDetails[0].ID),
                                        DueDate = objTaskData.DueDate.Value,
                                        CreationDate = DateTime.Now,
                                        CreatorUserId = UserID,
                                        ID = 0
                                    };
                                    // The new record has ID 0. It ties the task id, as NC_ID, to
                                    // the lowest-id escalation step, with its alert date from
                                    // GetAlterDate and the task's due date.
                                    objDLADOConnection.UpdateEscalationExecution(ExescData);
                                }

                                // The template is found by joining mail templates to mail types on
                                // the TW_CREATE code; FirstOrDefault yields zero when none
                                // matches.
                                EscalationTemplateId = (from a in objpiEntities.PI_EmailTemplates
                                                        join b in objpiEntities.PI_MailType on a.ID_PI_MailType equals b.ID
                                                        where (b.EmailTemplateCode == "TW_CREATE")
                                                        select a.ID).FirstOrDefault();
                            }

                            // The creation notification is only sent when a TW_CREATE mail
                            // template is configured.
                            if (EscalationTemplateId != 0)
                            {
                                // Client, entity, project and product values for the push row come
                                // from a single task lookup, which may return null.
                                TaskWorkFlowExecutionDetailAndStatus objazTaskWorkFlowDetails = new TaskWorkFlowExecutionDetailAndStatus();
                                objazTaskWorkFlowDetails = GetWorkFlowAndProductDetailsUsingTaskId(taskId);
                                // These zero and empty defaults are what the mail and push calls
                                // receive when the lookup returns null.
                                long iClientId = 0;
                                long iEntityId = 0;
                                long ProjectId = 0;
                                string ChecklistName = "", projectname = "";
                                // The task's service type is a fallback product id that the
                                // workflow lookup below replaces when it returns a row.
                                int nProductId = (objTaskData.ServiceTypeId.HasValue)?objTaskData.ServiceTypeId.GetValueOrDefault(0):0;
                                if (objazTaskWorkFlowDetails != null)
                                {
                                    // Each nullable id falls back to zero, and a null or empty
                                    // project code to an empty string.
                                    iClientId = (objazTaskWorkFlowDetails.ClientId == null) ? 0 : objazTaskWorkFlowDetails.ClientId.Value;
                                    iEntityId = (objazTaskWorkFlowDetails.EntityId == null) ? 0 : objazTaskWorkFlowDetails.EntityId.Value;
                                    ProjectId = (objazTaskWorkFlowDetails.ProjectId == null) ? 0 : objazTaskWorkFlowDetails.ProjectId.Value;
                                    projectname = (string.IsNullOrEmpty(objazTaskWorkFlowDetails.ProjectCode)) ? "" : objazTaskWorkFlowDetails.ProjectCode;
                                     // When a row is found, a null ProductId sets the product to
                                     // zero, so the service type fallback survives only when no
                                     // row is found at all.
                                     nProductId = (objazTaskWorkFlowDetails.ProductId == null) ? 0 : Convert.ToInt32(objazTaskWorkFlowDetails.ProductId.Value);
                                    // ChecklistName is copied as is and may be null.
                                    ChecklistName = objazTaskWorkFlowDetails.ChecklistName;
                                }
                                // The mail call receives, in order: client id, project code, two
                                // zeros, checklist name, owner name, title, due date text, WBS,
                                // creator name and owner id as text. Its returned array is stored
                                // below as the push ids.
                                string[] emailPushIds = objmailBusiness.SendTaskWorkflowCreationNotification(Convert.ToInt32(iClientId), projectname, 0, 0, ChecklistName, Auditor, objTaskData.TaskTitle, Convert.ToString(objTaskData.DueDate), objTaskData.WBS, Inspector, Convert.ToString(objTaskData.ID_User_Internal_Owner));
                          
                                // A null first id means the mail call produced no push ids, so
                                // nothing is stored.
                                if (emailPushIds[0] != null)
                                {
                                    // The agendamentor id comes from the caller's task object, not
                                    // the reloaded one, and is zero when absent.
                                    int nAgendamentorId = (objTask.AgendamentorId_CH_tblAgendamentor.HasValue) ? objTask.AgendamentorId_CH_tblAgendamentor.Value : 0;
                                    // The internal owner is the single push recipient. The .Value
                                    // read throws when the reloaded task has no internal owner,
                                    // and since this method has no catch, that exception reaches
                                    // the caller unwrapped.
                                    BLPushNotification.SavePushNotification(emailPushIds, businessVerticalId, Convert.ToInt32(nAgendamentorId), Convert.ToInt32(iEntityId), Convert.ToInt32(ProjectId), Convert.ToInt32(objTaskData.ID_User_Internal_Owner.Value), nProductId, NCNotificationCode, NotificationUnReadStatus, objTaskData.ID, null, InspectionType);
                                }
                            }

                        }
                    }

                }
            }
            // Returns the id of the last execution step saved, not the first.
            return TaskWorkflowExecutionDetailsId;
        }

        /// <summary>
        /// This function is used to get the Task work flow execution status details
        /// </summary>
        /// <param name="statusId"></param>
        /// <param name="taskWorkflowDetailsId"></param>
        /// <returns></returns>
        public PI_TaskWorkFlowExecutionDetailsStatus GetTaskWorkFlowExecutionStatusDetails(long statusId, long taskWorkflowDetailsId)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtVale = new DataTable();
                PI_TaskWorkFlowExecutionDetailsStatus objTaskFlowDetailsStatus = new PI_TaskWorkFlowExecutionDetailsStatus();
                // Only the first matching row is mapped, or null when none; ID_TM_status and the
                // go-to target may be null, while the two ids may not.
                return (from item in objDLADOConnection.GetTaskWorkFlowExecutionStatusDetails(statusId, taskWorkflowDetailsId).AsEnumerable()
                        select new PI_TaskWorkFlowExecutionDetailsStatus
                        {
                            ID = item.Field<long>("ID"),
                            ID_PI_TaskWorkFlowExecutionDetails = item.Field<long>("ID_PI_TaskWorkFlowExecutionDetails"),
                            ID_TM_status = item.Field<long?>("ID_TM_status"),
                            GOTO_PI_TaskWorkFlowExecutionDetails = item.Field<long?>("GOTO_PI_TaskWorkFlowExecutionDetails"),
                        }).FirstOrDefault();
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex resets the stack trace to this method.
                throw ex;
            }

        }

        /// <summary>
        /// This function is used to save the Task work flow execution details and their statuses
        /// </summary>
        /// <param name="checklistExecutionDetailId"></param>
        /// <param name="taskId"></param>
        /// <param name="businessVerticalId"></param>
        /// <param name="UserID"></param>
        /// <param name="objTask"></param>
        /// <returns></returns>
        public long SaveTaskWorkFlowExecutionDetails1(long checklistExecutionDetailId, long taskId, int businessVerticalId, int UserID, TaskManager.Task objTask)
        {
            // Builds execution steps from a checklist or site-walk lookup rather than from the
            // task's own workflow id. Unlike SaveTaskWorkFlowExecutionDetails, it marks no step
            // completed, wires no go-to links and computes the alert date with project id zero.
            long TaskWorkflowExecutionDetailsId = 0;
            bool isSiteWalk = false;
            long agendamentorId = 0;
            // A checklist execution detail id of zero marks a site walk, in which case the task's
            // agendamentor id is used for the lookup instead.
            if (checklistExecutionDetailId == 0)
            {
                isSiteWalk = true;
            }
            // Zero is returned without any work when the task, vertical or user id is not
            // positive.
            if (taskId > 0 && businessVerticalId > 0 && UserID > 0)
            {
                Notification objNotification = new Notification();
                TaskManager.Task objTaskData = new TaskManager.Task();
                objTaskData = this.GetTaskManagerListByTaskId(taskId);
                if (isSiteWalk)
                {
                    // objTaskData is read here before the null check below, so a missing task
                    // throws at this point.
                    if (objTaskData.AgendamentorId_CH_tblAgendamentor.HasValue)
                        agendamentorId = objTaskData.AgendamentorId_CH_tblAgendamentor.Value;
                }
                else
                {
                    // A non-zero id is passed on unchanged as the first lookup argument, with
                    // isSiteWalk false.
                    agendamentorId = checklistExecutionDetailId;
                }
                if (objTaskData != null)
                {

                    List<TaskWorkFlowExecutionDetailAndStatus> objTaskData1 = new List<TaskWorkFlowExecutionDetailAndStatus>();
                    // The site-walk flag and the task's non-conformity flag go to the data layer
                    // with the id, and the rows come back sorted by template step id.
                    objTaskData1 = this.GetWorkFlowAndProductDetailsByChecklistExecutionDetailId(agendamentorId, isSiteWalk, objTaskData.IsNonConformity);
                    DLADOConnection objDLADOConnection = new DLADOConnection();
                    DataTable dtVale = new DataTable();
                    List<TaskWorkFlowExecutionDetailAndStatus> lstTaskWorkFlowDetails = new List<TaskWorkFlowExecutionDetailAndStatus>();
                    // The joined rows repeat each step once per allowed status; grouping keeps one
                    // row per step, in the id order of the query.
                    lstTaskWorkFlowDetails = objTaskData1.GroupBy(i => i.TaskWorkFlowDetailId).Select(g => g.First()).ToList();

                    if (lstTaskWorkFlowDetails != null && objTaskData1.Count() > 0)
                    {
                        // The workflow id is taken from the first row only, choosing the NC or
                        // observation column by the task type.
                        Int64? TaskWorkFlowId = (objTaskData.IsNonConformity) ? lstTaskWorkFlowDetails[0].ID_PI_TaskNCWorkFlow : lstTaskWorkFlowDetails[0].ID_PI_TaskObservationWorkFlow;
                        // The escalation workflow id also comes from the first row only; the
                        // initial zero is replaced by that column's value, which may be null.
                        Int64? EscalationWorkflowId = 0;
                        if (objTaskData.IsNonConformity)
                        {
                            EscalationWorkflowId = objTaskData1[0].ID_PI_EscalationNCWorkFlow;
                        }
                        else
                        {
                            EscalationWorkflowId = objTaskData1[0].ID_PI_EscalationObservationWorkFlow;
                        }
                        // Example: rows (step 21, status 1), (21, 4) and (22, 1) group to steps 21
                        // and 22. The execution copy of 21 then gets statuses 1 and 4, and the
                        // copy of 22 gets status 1.
                        for (int count = 0; count < lstTaskWorkFlowDetails.Count; count++)
                        {
                            // This check sits inside the loop, so a missing workflow id saves no
                            // steps at all, yet the escalation and mail steps below still run.
                            if (TaskWorkFlowId != null && TaskWorkFlowId > 0)
                            {
                                TaskWorkFlowExecutionDetail objExecutionDetails = new TaskWorkFlowExecutionDetail();
                                objExecutionDetails.ID = 0;
                                objExecutionDetails.Name = lstTaskWorkFlowDetails[count].Name;
                                objExecutionDetails.Description = lstTaskWorkFlowDetails[count].Description;
                                objExecutionDetails.ID_PI_TaskWorkFlow = TaskWorkFlowId;
                                objExecutionDetails.ID_TM_Task = taskId;
                                objExecutionDetails.IsAllowToEdit = lstTaskWorkFlowDetails[count].IsAllowToEdit;
                                objExecutionDetails.IsAllowToChangeDueDate = lstTaskWorkFlowDetails[count].IsAllowToChangeDueDate;
                                objExecutionDetails.IsAllowChangeUser = lstTaskWorkFlowDetails[count].IsAllowChangeUser;
                                objExecutionDetails.IsAllocator = lstTaskWorkFlowDetails[count].IsAllocator;
                                objExecutionDetails.ID_PI_UserGroup = lstTaskWorkFlowDetails[count].ID_PI_UserGroup;
                                // The template step id of the grouped row, the same value used
                                // below to pick this step's statuses from the joined rows.
                                objExecutionDetails.ID_PI_TaskWorkFlowDetails = lstTaskWorkFlowDetails[count].TaskWorkFlowDetailId;
                                objExecutionDetails.CreationDate = DateTime.Now;
                                objExecutionDetails.CreatorUserId = UserID;
                                objExecutionDetails.IsAllowToAddSubTask = lstTaskWorkFlowDetails[count].IsAllowToAddSubTask;
                                objExecutionDetails.IsAllowToEditSubTask = lstTaskWorkFlowDetails[count].IsAllowToEditSubTask;
                                objExecutionDetails.IsAllowToViewSubTask = lstTaskWorkFlowDetails[count].IsAllowToViewSubTask;
                                objExecutionDetails.IsAllowToEditHorizontalDeployment = lstTaskWorkFlowDetails[count].IsAllowToEditHorizontalDeployment;
                                objExecutionDetails.IsResponsible = lstTaskWorkFlowDetails[count].IsResponsible;

                                // The returned id is reused for the task pointer on the first step
                                // and as the parent of every status copied for this step.
                                TaskWorkflowExecutionDetailsId = objDLADOConnection.SaveTaskWorkFlowExecutionDetails(objExecutionDetails);
                                // Unlike the published path, the task is pointed at the first
                                // execution step (count 0) and saved through SaveOrUpdateTask.
                                if (count == 0)
                                {
                                    objTask.ID_PI_TaskWorkFlow = TaskWorkFlowId;
                                    objTask.ID_PI_TaskWorkflowExecutionDetails = TaskWorkflowExecutionDetailsId;
                                    // SaveOrUpdateTask is called once per call, with the user and
                                    // vertical, right after the first step is saved and before its
                                    // statuses are copied.
                                    objTask.SaveOrUpdateTask(UserID, objTask, businessVerticalId);
                                }
                                // Every joined row for this step contributes one allowed status to
                                // the new execution step.
                                for (int i = 0; i < objTaskData1.Count; i++)
                                {

                                    // Every joined row is scanned for each step, matching on
                                    // template step id.
                                    if (objTaskData1[i].TaskWorkFlowDetailId == lstTaskWorkFlowDetails[count].TaskWorkFlowDetailId)
                                    {
                                        TaskWorkFlowExecutionDetailStatus objDetail = new TaskWorkFlowExecutionDetailStatus();
                                        objDetail.ID = 0;
                                        objDetail.ID_PI_TaskWorkFlowExecutionDetails = TaskWorkflowExecutionDetailsId;
                                        objDetail.ID_TM_status = objTaskData1[i].ID_TM_status;
                                        objDetail.CreationDate = DateTime.Now;
                                        objDetail.CreatedUserId = UserID;
                                        // Each matching joined row inserts one status, so a status
                                        // that appears twice for a step is inserted twice.
                                        objDLADOConnection.SaveTaskWorkFlowExecutionDetailsStatus(objDetail);
                                    }
                                }
                            }

                        }
                        EmailBusiness objmailBusiness = new EmailBusiness();
                        using (var objpiEntities = new pidevEntities())
                        {
                            // Both conditions already hold from the check above, so this block
                            // runs whenever this point is reached.
                            if (objTaskData1 != null && objTaskData1.Count > 0)
                            {
                                // Escalation starts only when the first row gives a positive
                                // escalation workflow id for the task's type.
                                if (EscalationWorkflowId != null && EscalationWorkflowId > 0)
                                {
                                    var objEscalationWorkFlowDetails = new List<PI_EscalationWorkFlowDetails>();
                                    objEscalationWorkFlowDetails = (from a in objpiEntities.PI_EscalationWorkFlowDetails
                                                                    where a.ID_PI_EscalationWorkFlow == EscalationWorkflowId
                                                                    orderby a.ID
                                                                    select a).OrderBy(a => a.ID).ToList();

                                    bool isNotdue = objTaskData.DueDate.Value > System.DateTime.Today;

                                    // The alert date is computed with zero in place of a project
                                    // id, and an escalation workflow without steps makes the [0]
                                    // index throw.
                                    EscalationExecution ExescData = new EscalationExecution()
                                    {
                                        NC_ID = objTaskData.ID,
                                        ActivityID = objEscalationWorkFlowDetails[0].ID,
                                        AlertDate = escalationConnection.GetAlterDate(0, objEscalationWorkFlowDetails[0].ID),
                                        DueDate = objTaskData.DueDate.Value,
                                        CreationDate = DateTime.Now,
                                        CreatorUserId = UserID,
                                        ID = 0
                                    };
                                    objDLADOConnection.UpdateEscalationExecution(ExescData);
                                }

                                // Same TW_CREATE template lookup as the published-task path.
                                long templateId = (from a in objpiEntities.PI_EmailTemplates
                                                  join b in objpiEntities.PI_MailType on a.ID_PI_MailType equals b.ID
                                                  where (b.EmailTemplateCode == "TW_CREATE")
                                                  select a.ID).FirstOrDefault();
                                // No mail and no push rows are produced when no TW_CREATE template
                                // exists.
                                if (templateId != 0)
                                {
                                    // Client, project code, checklist name and step name come from
                                    // the first joined row. Creator and owner ids are passed as
                                    // text, the creator id standing where the other path passes
                                    // the creator's name.
                                    string[] emailPushIds = objmailBusiness.SendTaskWorkflowCreationNotification(Convert.ToInt32(objTaskData1[0].ClientId), objTaskData1[0].ProjectCode, 0, 0, objTaskData1[0].ChecklistName, objTaskData1[0].Name, objTaskData.TaskTitle, Convert.ToString(objTaskData.DueDate), objTaskData.WBS, Convert.ToString(objTaskData.CreateUserId), Convert.ToString(objTaskData.ID_User_Internal_Owner));
                                    if (emailPushIds[0] != null)
                                    {
                                        // EntityId.Value throws when the lookup row has no entity.
                                        BLPushNotification.SavePushNotification(emailPushIds, businessVerticalId, Convert.ToInt32(objTaskData.AgendamentorId_CH_tblAgendamentor), objTaskData1[0].EntityId.Value, Convert.ToInt32(objTaskData1[0].ProjectId), Convert.ToInt32(objTaskData.CreateUserId), objTaskData1[0].ProductId, NCNotificationCode, NotificationUnReadStatus, objTaskData.ID, null, InspectionType);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return TaskWorkflowExecutionDetailsId;
        }

        /// <summary>
        /// This function is used to get the task by task ID
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        private TaskManager.Task GetTaskManagerListByTaskId(long taskId)
        {
            try
            {
                // A non-positive id skips the lookup and returns a blank Task, not null, so
                // callers' null checks pass for it.
                TaskManager.Task objTask = new TaskManager.Task();
                TaskManager.Task objTaskData = new TaskManager.Task();
                if (taskId > 0)
                {
                    // For a positive id, the result of the Task lookup is returned as is, and
                    // callers test it for null.
                    objTaskData = objTask.GetTaskListForTaskWorkFlowExecutionDetailsCreation(taskId);
                }
                return objTaskData;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetTaskManagerListByTaskId");
            }
        }

        /// <summary>
        /// This function is used to get the work flow detail for particular task Id
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        private TaskWorkFlowExecutionDetailAndStatus GetWorkFlowAndProductDetailsUsingTaskId(long taskId)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtVale = new DataTable();
                TaskWorkFlowExecutionDetailAndStatus objTaskWorkFlowDetails = new TaskWorkFlowExecutionDetailAndStatus();
                // Only the first row is mapped, or null when none. Int columns are widened to
                // long?, with null kept as null; ChecklistId comes from ServiceTypeId and
                // ProductId from PIServiceTypeId.
                return (from item in objDLADOConnection.GetWorkFlowAndProductDetailsUsingTaskId(taskId).AsEnumerable()
                        select new TaskWorkFlowExecutionDetailAndStatus
                        {
                            ID_PI_TaskNCWorkFlow = item.Field<long?>("ID_PI_TaskNCWorkFlow"),
                            ID_PI_TaskObservationWorkFlow = item.Field<long?>("ID_PI_TaskObservationWorkFlow"),
                            ID_PI_EscalationNCWorkFlow = item.Field<long?>("ID_PI_EscalationNCWorkFlow"),
                            ID_PI_EscalationObservationWorkFlow = item.Field<long?>("ID_PI_EscalationObservationWorkFlow"),
                            ClientId = (item.Field<int?>("ClientId") == null) ? (long?)null : (long?)item.Field<int?>("ClientId"),
                            ProjectCode = item.Field<string>("ProjectCode"),
                            ChecklistId = (item.Field<int?>("ServiceTypeId") == null) ? (long?)null : (long?)item.Field<int?>("ServiceTypeId"),
                            ProductId = (item.Field<int?>("PIServiceTypeId") == null) ? (long?)null : (long?)item.Field<int?>("PIServiceTypeId"),
                            ChecklistName = item.Field<string>("ServiceType"),
                            EntityId = item.Field<long?>("EntityId_PI_Entity"),
                            ProjectId = item.Field<int?>("ProjectId"),
                        }).FirstOrDefault();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetWorkFlowAndProductDetailsUsingTaskId");
            }
        }

        /// <summary>
        /// This function is used to get the task Work flow as well as task status details table 
        /// </summary>
        /// <param name="checklistExecutionDetailId"></param>
        /// <returns></returns>
        private List<TaskWorkFlowExecutionDetailAndStatus> GetWorkFlowAndProductDetailsByChecklistExecutionDetailId(long checklistExecutionDetailId, bool isSiteWalk = false, bool isNonConformity = true)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtVale = new DataTable();
                List<TaskWorkFlowExecutionDetailAndStatus> objTaskWorkFlowDetails = new List<TaskWorkFlowExecutionDetailAndStatus>();
                // Rows are sorted by template step id so that grouping, the first-step choice and
                // the escalation id all follow template order. ClientId, both service type ids and
                // EntityId_PI_Entity are read as non-nullable, so a null there throws. The NC
                // escalation id is read from the ID_PI_EscalationWorkFlow column.
                return (from item in objDLADOConnection.GetWorkFlowAndProductDetailsByChecklistExecutionDetailId(checklistExecutionDetailId, isSiteWalk, isNonConformity).AsEnumerable()
                        orderby (item.Field<long>("TaskWorkFlowDetailId"))
                        select new TaskWorkFlowExecutionDetailAndStatus
                        {
                            Name = item.Field<string>("Name"),
                            Description = item.Field<string>("Description"),
                            ID_PI_TaskNCWorkFlow = item.Field<long?>("ID_PI_TaskNCWorkFlow"),
                            ID_PI_TaskObservationWorkFlow = item.Field<long?>("ID_PI_TaskObservationWorkFlow"),
                            IsAllowToEdit = item.Field<bool>("IsAllowToEdit"),
                            IsAllowToChangeDueDate = item.Field<bool>("IsAllowToChangeDueDate"),
                            IsAllowChangeUser = item.Field<bool>("IsAllowChangeUser"),
                            IsAllocator = item.Field<bool>("IsAllocator"),
                            ID_PI_UserGroup = item.Field<long?>("ID_PI_UserGroup"),
                            ID_TM_status = item.Field<long?>("ID_TM_status"),
                            ClientId = item.Field<int>("ClientId"),
                            ProjectCode = item.Field<string>("ProjectCode"),
                            ChecklistId = item.Field<int>("ServiceTypeID_CH_tblMastServiceType"),
                            ProductId = item.Field<int>("PIServiceTypeId"),
                            ChecklistName = item.Field<string>("ServiceType"),
                            EntityId = item.Field<long>("EntityId_PI_Entity"),
                            ProjectId = item.Field<int?>("ProjectId"),
                            TaskWorkFlowDetailId = item.Field<long>("TaskWorkFlowDetailId"),
                            ID_PI_EscalationNCWorkFlow = item.Field<long?>("ID_PI_EscalationWorkFlow"),
                            ID_PI_EscalationObservationWorkFlow = item.Field<long?>("ID_PI_EscalationObservationWorkFlow"),
                            IsAllowToAddSubTask = item.Field<bool?>("IsAllowToAddSubTask"),
                            IsAllowToViewSubTask = item.Field<bool?>("IsAllowToViewSubTask"),
                            IsAllowToEditSubTask = item.Field<bool?>("IsAllowToEditSubTask"),
                            IsAllowToEditHorizontalDeployment = item.Field<bool?>("IsAllowToEditHorizontalDeployment"),
                            IsResponsible = item.Field<bool?>("IsResponsible"),

                        }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetWorkFlowAndProductDetailsByChecklistExecutionDetailId");
            }
        }

        /// <summary>
        /// This function is used to send the update notification
        /// </summary>
        /// <param name="currentStatus"></param>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public string TaskWorkFlowExecutionStatusUpdateNotification(string currentStatus, long taskID, string statusType, int clientId)
        {
            try
            {



                // Receives the reloaded task's due date text, and Task below its WBS, only when a
                // mail is sent.
                string Duedate = "";
                // Zero until a task row is found; it then selects the task's current execution
                // step.
                long? taskWorkflowExecutionDetailsID = 0;
                PI_NotificationDefinition notificationObj = new PI_NotificationDefinition();
                TaskWorkFlowNotificationDetails objTaskWorkFlowDetails = new TaskWorkFlowNotificationDetails();
                TaskWorkFlowExecutionDetailAndStatus objazTaskWorkFlowDetails = new TaskWorkFlowExecutionDetailAndStatus();
                DLADOConnection objDLADOConnection = new DLADOConnection();
                string Task = "";
                // Only the first row for the task and client is used, and ClientId is taken from
                // the argument, not the row. DueDate, owner, creator, product, vertical and entity
                // columns are read as non-nullable.
                objTaskWorkFlowDetails = (from item in objDLADOConnection.GetTaskWorkflowExecutionItem(taskID, clientId).AsEnumerable()
                                          select new TaskWorkFlowNotificationDetails
                                          {
                                              ID_TM_Task = item.Field<long>("ID_TM_Task"),
                                              TaskTitle = item.Field<string>("TaskTitle"),
                                              DueDate = item.Field<DateTime>("DueDate"),
                                              ResponsibleID = item.Field<long>("ID_User_Internal_Owner"),
                                              ID_User_External_Owner = item.Field<long?>("ID_User_External_Owner"),
                                              AllocatorID = item.Field<long>("CreateUserId"),
                                              StatusType = item.Field<string>("StatusType"),
                                              IsNonConformity = item.Field<bool>("IsNonConformity"),
                                              AgendamentorId_CH_tblAgendamentor = item.Field<int?>("AgendamentorId_CH_tblAgendamentor"),
                                              ProjectId = item.Field<int?>("ProjectId"),
                                              ProjectName = item.Field<string>("ProjectName"),
                                              ProductID = item.Field<int>("ProductID"),
                                              ProductCode = item.Field<string>("ProductCode"),
                                              ID_PI_TaskWorkflowNCWorkFlow = item.Field<long?>("ID_PI_TaskNCWorkFlow"),
                                              ID_PI_TaskWorkflowObservationWorkFlow = item.Field<long?>("ID_PI_TaskObservationWorkFlow"),
                                              ClientId = clientId,
                                              businessVerticalId = item.Field<long>("businessVerticalId"),
                                              EntityId_PI_Entity = item.Field<long>("EntityId_PI_Entity"),
                                              ID_PI_TaskWorkflowExecutionDetails = item.Field<long?>("ID_PI_TaskWorkflowExecutionDetails"),
                                          }).FirstOrDefault();
                // Non-conformity is the default notification code; it changes to the observation
                // code only when the task is not a non-conformity.
                string EmailTemplateCode = NCNotificationCode;
                // When no task row is found, nothing is sent and the empty string is returned.
                if (objTaskWorkFlowDetails != null)
                {
                    long? taskWorkflowNCWorkflowID = objTaskWorkFlowDetails.ID_PI_TaskWorkflowNCWorkFlow ?? 0;
                    // The task's current execution step id; a null pointer becomes zero before the
                    // lookup below.
                    taskWorkflowExecutionDetailsID = objTaskWorkFlowDetails.ID_PI_TaskWorkflowExecutionDetails ?? 0;
                    if (!objTaskWorkFlowDetails.IsNonConformity)
                    {
                        // Only the notification code changes for observations; the current-step
                        // lookup below does not depend on the task type.
                        EmailTemplateCode = ObervationNotificationCode;
                        long? taskWorkflowObservationWorkflowID = objTaskWorkFlowDetails.ID_PI_TaskWorkflowObservationWorkFlow ?? 0;
                    }
                    using (pidevEntities piEntities = new pidevEntities())
                    {
                        // Loaded through the context as a tracked entity, so its flags can be read
                        // and changed below.
                        var checkTaskWorkFlow = piEntities.PI_TaskWorkFlowExecutionDetails.FirstOrDefault(a => a.ID == taskWorkflowExecutionDetailsID);
                        // FirstOrDefault without ordering relies on the database returning the
                        // lowest id first; zero means the task has no execution details.
                        long firstTaskWorkFlowDetail = (from a in piEntities.PI_TaskWorkFlowExecutionDetails where a.ID_TM_Task == taskID select a.ID).FirstOrDefault();
                        // Same join as in the creation paths, but on the TW_STATUS code.
                        long templateId = (from a in piEntities.PI_EmailTemplates
                                          join b in piEntities.PI_MailType on a.ID_PI_MailType equals b.ID
                                          where (b.EmailTemplateCode == "TW_STATUS")
                                          select a.ID).FirstOrDefault();
                        // Nothing is sent unless a TW_STATUS mail template exists and the task's
                        // current execution detail row can be found.
                        if (templateId != 0 && checkTaskWorkFlow != null)
                        {
                            TaskManager.Task objTask = new TaskManager.Task();
                            // The task is reloaded for its title, due date, WBS and agendamentor
                            // id, while the earlier row supplies the client, recipients and push
                            // fields.
                            objTask = this.GetTaskManagerListByTaskId(taskID);
                            int AgendamentorID = objTask.AgendamentorId_CH_tblAgendamentor ?? 0;
                            Task = objTask.WBS;
                            string TaskTitle = objTask.TaskTitle;
                            Duedate = Convert.ToString(objTask.DueDate);
                            EmailBusiness objmailBusiness = new EmailBusiness();
                            // The mail goes out once, before recipients are worked out, even when
                            // the status is In progress; only storing push rows depends on the
                            // status and the recipients.
                            string[] emailPushIds = objmailBusiness.SendTaskWorkflowStatusNotification(objTaskWorkFlowDetails.ClientId, objTaskWorkFlowDetails.ProductCode, 0, 0, TaskTitle, Duedate, Task, currentStatus);
                            // Starts as the responsible owner; the rules below may switch it to
                            // the allocator or back.
                            long userid = objTaskWorkFlowDetails.ResponsibleID;
                            // Allocator steps keep the responsible id; a non-allocator step with
                            // no user group and not marked responsible falls back to notifying the
                            // allocator (task creator).
                            if (!checkTaskWorkFlow.IsAllocator.Value)
                            {
                                // IsAllocator.Value and IsResponsible.Value are read without a
                                // null check, so the step row must carry both flags.
                                if (checkTaskWorkFlow.ID_PI_UserGroup == null && !(checkTaskWorkFlow.IsResponsible.Value))
                                {
                                    userid = objTaskWorkFlowDetails.AllocatorID;
                                }
                            }
                            // The lowest execution detail id for the task is treated as the first
                            // step, and that step always notifies the responsible owner whatever
                            // its own flags say; the IsResponsible change is made on the tracked
                            // entity but SaveChanges is never called here.
                            if (firstTaskWorkFlowDetail == checkTaskWorkFlow.ID)
                            {
                                checkTaskWorkFlow.IsResponsible = true;
                                userid = objTaskWorkFlowDetails.ResponsibleID;
                            }
                            // Allocator takes precedence over responsible; with neither flag set,
                            // the text is empty and GetUserIds adds only group members. Example: a
                            // non-allocator first step with group 4 is forced responsible above,
                            // so recipients are group 4's members plus the responsible owner.
                            string Recipient = checkTaskWorkFlow.IsAllocator.Value ? LORLARIA.Entity.Recipient.Allocator.ToString() : checkTaskWorkFlow.IsResponsible.Value ? LORLARIA.Entity.Recipient.Responsible.ToString() : string.Empty;
                            // A step without a user group passes zero, which makes GetUserIds skip
                            // the group lookup.
                            long ID_PI_usergroup = (checkTaskWorkFlow.ID_PI_UserGroup != null) ? checkTaskWorkFlow.ID_PI_UserGroup.GetValueOrDefault(0) : 0;
                            // userid fills the responsible-id argument, and the allocator id is
                            // passed separately; the group lookup gets only the task id, with no
                            // inspection or document id.
                            UserItemDetails GetUserIds = this.GetUserIds(Recipient, ID_PI_usergroup, objTaskWorkFlowDetails.AllocatorID, userid, checkTaskWorkFlow.ID_TM_Task, null, null);
                            if (GetUserIds != null)
                            {
                                // GetUserIds does not set UserIds when it found no users, and then
                                // nothing is stored.
                                if (GetUserIds.UserIds != null)
                                {
                                    // The loop runs over every slot, including the spare trailing
                                    // slot that GetUserIds adds.
                                    for (int Item = 0; Item < GetUserIds.UserIds.Length; Item++)
                                    {
                                        // Push notifications are not stored when the new status
                                        // text is exactly "In progress"; the comparison is case
                                        // sensitive.
                                        if (currentStatus != "In progress")
                                        {
                                            Notification objNotification = new Notification();
                                            // A null first entry from the mail call means no
                                            // notification ids were produced, and zero user ids
                                            // come from the unused spare slot of GetUserIds, so
                                            // both are skipped.
                                            if (emailPushIds[0] != null && GetUserIds.UserIds[Item] > 0)
                                            {
                                                    // One push row is stored per recipient, each with
                                                    // the same push ids from the single mail, under the
                                                    // NC or observation code chosen earlier.
                                                    BLPushNotification.SavePushNotification(emailPushIds, objTaskWorkFlowDetails.businessVerticalId, Convert.ToInt32(objTask.AgendamentorId_CH_tblAgendamentor), objTaskWorkFlowDetails.EntityId_PI_Entity, Convert.ToInt32(objTaskWorkFlowDetails.ProjectId), Convert.ToInt32(GetUserIds.UserIds[Item]), (long)objTaskWorkFlowDetails.ProductID, EmailTemplateCode, NotificationUnReadStatus, taskID, null, InspectionType);
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                // The return value is always an empty string; callers get the result only through
                // the side effects.
                return "";
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "TaskWorkFlowExecutionStatusUpdateNotification");
            }
        }

        /// <summary>
        /// This function to get all task workflow execution details
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="businessVerticalId"></param>
        /// <returns>List<TaskWorkFlowExecutionDetail></returns>
        public List<TaskWorkFlowExecutionDetail> GetTaskWorkFlowExecutionDetails(long taskId, long businessVerticalId)
        {
            // Unlike most methods here, any exception is rethrown as is, without PIException
            // wrapping.
            try
            {
                DLADOConnection objdladoConnection = new DLADOConnection();
                DataTable dtVale = new DataTable();
                List<TaskWorkFlowExecutionDetail> lstTaskWorkFlowExecutionDetail = new List<TaskWorkFlowExecutionDetail>();
                // Every execution step returned for the task and vertical is mapped with its audit
                // fields and activity status. ModifierUserId and ModifiedDate are read as
                // non-nullable, so a row with DBNull in either makes the projection throw.
                return (from item in objdladoConnection.GetTaskWorkFlowExecutionDetailAndStatus(taskId, businessVerticalId).AsEnumerable()
                        select new TaskWorkFlowExecutionDetail
                        {
                            ID = item.Field<long>("ID"),
                            Name = item.Field<string>("Name"),
                            Description = item.Field<string>("Description"),
                            ID_PI_TaskWorkFlow = item.Field<long>("ID_PI_TaskWorkFlow"),
                            ID_PI_TaskWorkFlowDetails = item.Field<long>("ID_PI_TaskWorkFlowDetails"),
                            ID_TM_Task = item.Field<long>("ID_TM_Task"),
                            IsAllowToEdit = item.Field<bool>("IsAllowToEdit"),
                            IsAllowToChangeDueDate = item.Field<bool>("IsAllowToChangeDueDate"),
                            IsAllowChangeUser = item.Field<bool>("IsAllowChangeUser"),
                            IsAllocator = item.Field<bool>("IsAllocator"),
                            ID_PI_UserGroup = item.Field<long?>("ID_PI_UserGroup"),
                            CreatorUserId = item.Field<int>("CreatorUserId"),
                            CreationDate = item.Field<DateTime>("CreationDate"),
                            ModifierUserId = item.Field<int>("ModifierUserId"),
                            ModifiedDate = item.Field<DateTime>("ModifiedDate"),
                            ActivityStatus = item.Field<string>("ActivityStatus"),
                            IsAllowToAddSubTask = item.Field<bool?>("IsAllowToAddSubTask"),
                            IsAllowToViewSubTask = item.Field<bool?>("IsAllowToViewSubTask"),
                            IsAllowToEditSubTask = item.Field<bool?>("IsAllowToEditSubTask"),
                            IsAllowToEditHorizontalDeployment = item.Field<bool?>("IsAllowToEditHorizontalDeployment"),
                            IsResponsible =item.Field<bool?>("IsResponsible"),


                        }).ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function is used to get the task workflow details based on your user Id
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="taskId"></param>
        /// <param name="taskWorkflowDetailsId"></param>
        /// <returns></returns>
        public TaskWorkFlowExecutionDetail GetTaskWorkflowActivity(int userId, long taskId, long taskWorkflowDetailsId)
        {
            // There is no try block, so data-layer and mapping exceptions reach the caller
            // unwrapped.
            DLADOConnection objdladoConnection = new DLADOConnection();
            DataTable dtVale = new DataTable();
            List<TaskWorkFlowExecutionDetail> lstTaskWorkFlowExecutionDetail = new List<TaskWorkFlowExecutionDetail>();
            lstTaskWorkFlowExecutionDetail = (from item in objdladoConnection.GetTaskWorkFlowDetailByUserId(taskId, userId).AsEnumerable()
                                              select new TaskWorkFlowExecutionDetail
                                              {
                                                  ID = item.Field<long>("ID"),
                                                  Name = item.Field<string>("Name"),
                                                  Description = item.Field<string>("Description"),
                                                  ID_PI_TaskWorkFlow = item.Field<long>("ID_PI_TaskWorkFlow"),
                                                  IsAllowToEdit = item.Field<bool>("IsAllowToEdit"),
                                                  IsAllowToChangeDueDate = item.Field<bool>("IsAllowToChangeDueDate"),
                                                  IsAllowChangeUser = item.Field<bool>("IsAllowChangeUser"),
                                                  IsAllocator = item.Field<bool>("IsAllocator"),
                                                  ID_PI_UserGroup = item.Field<long?>("ID_PI_UserGroup"),
                                                  CreatorUserId = item.Field<int>("CreatorUserId"),
                                                  CreationDate = item.Field<DateTime>("CreationDate"),
                                                  ModifierUserId = item.Field<int>("ModifierUserId"),
                                                  ModifiedDate = item.Field<DateTime>("ModifiedDate"),
                                                  ActivityStatus = item.Field<string>("ActivityStatus"),
                                                  IsAllowToAddSubTask = item.Field<bool?>("IsAllowToAddSubTask"),
                                                  IsAllowToViewSubTask = item.Field<bool?>("IsAllowToViewSubTask"),
                                                  IsAllowToEditSubTask = item.Field<bool?>("IsAllowToEditSubTask"),
                                                  IsAllowToEditHorizontalDeployment = item.Field<bool?>("IsAllowToEditHorizontalDeployment"),
                                                  ID_PI_TaskWorkFlowDetails = item.Field<long?>("ID_PI_TaskWorkFlowDetails"),
                                                  IsResponsible =item.Field<bool?>("IsResponsible")

                                              }).ToList();

            // Example: if the user's rows are execution steps 101 and 103, a request for 103
            // returns 103 and a request for 105 returns 101.
            if (lstTaskWorkFlowExecutionDetail.Count() > 0)
            {
                // Returns the requested step when the user has access to it, otherwise falls back
                // to the first step returned for that user; null when the user has none.
                var taskWorkFlowExecutionDetail = lstTaskWorkFlowExecutionDetail.Where(a => a.ID == taskWorkflowDetailsId).FirstOrDefault();
                if (taskWorkFlowExecutionDetail != null)
                {
                    return taskWorkFlowExecutionDetail;
                }
                else
                {
                    return lstTaskWorkFlowExecutionDetail[0];
                }
            }
            return null;
        }

        /// <summary>
        /// This function is used to get the next status which is configured for particular task from task workflow detail
        /// </summary>
        /// <param name="taskWorkflowExecutionDetailsId"></param>
        /// <returns></returns>
        public List<TM_TaskStatus> GetTaskWorkflowActivityStatus(long taskWorkflowExecutionDetailsId, long taskWorkflowDetailsId)
        {
            DLADOConnection objdladoConnection = new DLADOConnection();
            DataTable dtVale = new DataTable();
            List<TM_TaskStatus> lsttMTaskStatus = new List<TM_TaskStatus>();
            // Both ids are passed to the data layer. Each row is mapped to ID, Description and
            // StatusType, and an empty table gives an empty list.
            return (from item in objdladoConnection.GetTaskWorkFlowStatusByDetailsID(taskWorkflowExecutionDetailsId, taskWorkflowDetailsId).AsEnumerable()
                    select new TM_TaskStatus
                    {
                        ID = item.Field<long>("ID"),
                        Description = item.Field<string>("Description"),
                        StatusType = item.Field<string>("StatusType"),
                    }).ToList();
        }

        //To Get users/primary owners/escalate users Ids to seant all the notification(push,email) 
        public UserItemDetails GetUserIds(string Recipient, long ID_PI_UserGroup, long AllocatorID, long ResponsibleID, long? TaskID, long? InspectionID, Guid? DocumentID, string EmailId = "")
        {
            try
            {
                DataTable dt = new DataTable();
                // Starts empty so that allocator or responsible ids can be appended even when
                // there is no group.
                List<CH_tblEmployeeBasics> lstActiveUser = new List<CH_tblEmployeeBasics>();
                // Group members are loaded only for a positive group id; zero means the step has
                // no user group and only the allocator or responsible branch below can add
                // recipients.
                if (ID_PI_UserGroup > 0)
                {
                    // The group lookup receives the optional task, inspection and document ids
                    // along with the group id.
                    dt = escalationConnection.GetUserDetailsDetails(ID_PI_UserGroup, TaskID, InspectionID, DocumentID);
                    if (dt.Rows.Count > 0)
                    {
                        // EmployeeId is read as a non-nullable int; email and name may be null,
                        // and a member without an email goes to the employee-table lookup below.
                        lstActiveUser = (from item in dt.AsEnumerable() select new CH_tblEmployeeBasics { EmployeeId = item.Field<int>("EmployeeId"), EmailId = item.Field<string>("EmailId"), EmployeeName = item.Field<string>("EmployeeName") }).ToList();
                    }
                }           

                UserItemDetails objUserIds = new UserItemDetails();
                using (var _context = new pidevEntities())
                {
                    // Recipient is compared as the enum name string, so callers must pass exactly
                    // the text produced by Recipient.Allocator.ToString() or
                    // Recipient.Responsible.ToString().
                    if (Recipient == LORLARIA.Entity.Recipient.Allocator.ToString() && AllocatorID > 0)
                    {
                        // Convert.ToInt32 throws OverflowException for an id outside the int
                        // range, and the catch below then turns the whole call into null.
                        lstActiveUser.Add(new CH_tblEmployeeBasics { EmployeeId = Convert.ToInt32(AllocatorID) });
                    }
                    // The two recipient checks are independent, but the Recipient text can match
                    // only one of them, so at most one extra id is added.
                    if (Recipient == LORLARIA.Entity.Recipient.Responsible.ToString() && ResponsibleID > 0)
                    {
                        lstActiveUser.Add(new CH_tblEmployeeBasics { EmployeeId = Convert.ToInt32(ResponsibleID) });
                    }
                    // With no users, the object is returned without its arrays being set, which is
                    // why callers check UserIds separately.
                    if (lstActiveUser.Count > 0)
                    {
                        // Distinct on CH_tblEmployeeBasics compares object references unless the
                        // entity type overrides equality, so the same employee added from the
                        // group and again as allocator or responsible can stay twice in the list.
                        lstActiveUser = lstActiveUser.Distinct().ToList();
                        // Each array has one slot more than the user count; the last slot is kept
                        // free for the escalation email address when EmailId is given, and
                        // otherwise stays null (or zero in userIds).
                        string[] emailIds = new string[lstActiveUser.Count + 1];
                        string[] userNames = new string[lstActiveUser.Count + 1];
                        int[] userIds = new int[lstActiveUser.Count + 1];
                        // Example: group members 5 and 8, with Recipient Responsible and
                        // ResponsibleID 12, give a list of three and arrays of four, with userIds
                        // {5, 8, 12, 0}. The email and name of 12 are looked up because only its
                        // id was added.
                        for (int userCount = 0; userCount < lstActiveUser.Count; userCount++)
                        {
                            int userId = lstActiveUser[userCount].EmployeeId;
                            userIds[userCount] = userId;
                            if (string.IsNullOrEmpty(lstActiveUser[userCount].EmailId))
                            {
                                // A user added only by id (allocator or responsible) has no email
                                // in the list, so email and name are looked up from the employee
                                // table; both stay null if the employee is not found.
                                emailIds[userCount] = (from a in _context.CH_tblEmployeeBasics where a.EmployeeId.Equals(userId) select a.EmailId).FirstOrDefault();
                                userNames[userCount] = (from a in _context.CH_tblEmployeeBasics where a.EmployeeId.Equals(userId) select a.EmployeeName).FirstOrDefault();
                            }
                            else
                            {
                                // Group members keep the email and name that came with the group
                                // lookup.
                                emailIds[userCount] = lstActiveUser[userCount].EmailId;
                                userNames[userCount] = lstActiveUser[userCount].EmployeeName;
                            }
                        }

                        // All three arrays share the same indices: slot i holds one user's id,
                        // email and name.
                        objUserIds.emailIDs = emailIds;
                        objUserIds.userNames = userNames;
                        objUserIds.UserIds = userIds;

                        if (objUserIds != null)
                        {
                            // Starts at the full array length; it is used only when an escalation
                            // email is given.
                            int nEscalateEmailId = objUserIds.emailIDs.Length;
                            if (!string.IsNullOrEmpty(EmailId))
                            {
                                // Length minus one is the spare trailing slot reserved above, so
                                // the escalation recipient never overwrites a real user entry.
                                nEscalateEmailId = nEscalateEmailId - 1;
                                objUserIds.emailIDs[nEscalateEmailId] = EmailId;
                                var sEscalateEmplyeName = "";
                                var nEscalateEmployeeID = 0;
                                // The name and the id are read by two separate queries on the
                                // email, each taking the first match.
                                sEscalateEmplyeName = (from a in _context.CH_tblEmployeeBasics where a.EmailId.Equals(EmailId) select a.EmployeeName).FirstOrDefault();
                                nEscalateEmployeeID = (from a in _context.CH_tblEmployeeBasics where a.EmailId.Equals(EmailId) select a.EmployeeId).FirstOrDefault();
                                if (!string.IsNullOrEmpty(sEscalateEmplyeName) && nEscalateEmployeeID > 0)
                                {
                                    // The spare slot then carries a real employee id and name like
                                    // the other slots.
                                    objUserIds.userNames[nEscalateEmailId] = sEscalateEmplyeName;
                                    objUserIds.UserIds[nEscalateEmailId] = nEscalateEmployeeID;

                                }
                                else
                                {
                                    // When the escalation address matches no employee, the name
                                    // falls back to a generic greeting and the user id in that
                                    // slot stays zero.
                                    objUserIds.userNames[nEscalateEmailId] = "Sir/Madam";
                                }
                            }
                        }

                    }
                    // Returned from inside the using block, so the context is disposed after the
                    // result has been built.
                    return objUserIds;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so callers receive null instead of an
                // exception and must check for it.
                Logger.ErrorLog("Function Error in GetUserIds()" + ex.Message, "");
            }
            // Reached only after the catch above has run.
            return null;
        }
    }

}

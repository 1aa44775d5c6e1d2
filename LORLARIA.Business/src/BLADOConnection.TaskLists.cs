/*
 * Business-layer task queries: each method opens its own data-access object, runs one query and
 * turns the DataSet it returns into Task or TaskDetails entities, JSON strings, or user lists
 * grouped by role. GetTaskListByScheduleId is the heaviest path. It runs one paged query, renames
 * columns through the attribute list, then for each row makes further workflow, contact, user and
 * detail calls to set permission flags, statuses and image details. GetEntityProductUserslist is
 * shared by the task list and GetTaskWorflowExecution, and ToTaskDetails maps rows for both detail
 * methods. No state is kept between calls, so the methods can be called in any order.
 */
#region References
using CH.Business;
using CH.Data;
using LORLARIA.Entity;
using LORLARIA.Entity.Task;
using System;
using Newtonsoft.Json;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.ServiceModel.Security;
using System.ServiceModel.Web;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
#endregion


namespace LORLARIA.Business
{
    public partial class BLADOConnection : BaseBusiness
    {
        /// <summary>
        /// Builds one Task per row of a single page of the schedule's task list; recordCount is
        /// filled by the data layer through the ref parameter. The result is an empty list when the
        /// query returns no table or no rows. Each row triggers several further data calls
        /// (activity, workflow, contacts, users, statuses, details), so cost grows with pageSize.
        /// </summary>
        public List<Task> GetTaskListByScheduleId(int clientId, int languageId, int verticalId, int userId, long businessVerticalId, long scheduleId, LORLARIA.Data.BaseData.AttributeFamily attFamily, string filterCondition, int pageSize, int pageIndex, ref long recordCount, bool isIPAD = false)
        {
            try
            {
                LORLARIA.Data.DLADOConnection adoConnection = new LORLARIA.Data.DLADOConnection();
                DataSet ds;
                DataTable dt = new DataTable();
                BLAttributes attributes = new BLAttributes();
                Task task = new Task();
                List<Task> taskList = new List<Task>();
                //Get only task list
               ds = adoConnection.GetTaskByScheduleID("udp_GetAllTaskList_sel_Paging", businessVerticalId, userId, scheduleId, filterCondition, pageSize, pageIndex, ref recordCount);
                // Fetch Attribute List by FamilyType
                var attributeList = new LORLARIA.Entity.AttributeList();
                // Text-column attributes of the given family; their ColumnName_Text values are
                // matched against result column names below.
                attributeList = attributes.GetAttributeList(clientId, languageId, verticalId, attFamily, Data.BaseData.AttributeColumnType.Text);
                BLTaskWorkFlowDetails objBLWorkFlowDetails = new BLTaskWorkFlowDetails();//Taskworkflow Executiondetails
                BLTaskWorkFlow objBLTaskWorkFLow = new BLTaskWorkFlow();//Task Workflow
                BLContacts objBLContacts = new BLContacts();
                TaskWorkFlowExecutionDetail objwork = new TaskWorkFlowExecutionDetail();
                LORLARIA.Entity.Attribute objAttritubute;
                // Per-row holders, overwritten on every pass of the row loop.
                long? workflowId = 0, executionId = 0, entityId = 0, AgentId = 0;
                int? serviceTypeId = 0;
                string Createduser = string.Empty;
                long? ID_TM_Status = 0;
                long ID_TM_Task = 0;
                if (ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];

                    if (dt.Rows.Count > 0)//All Task List
                    {
                        // A column whose name equals an attribute's ColumnName_Text is renamed to
                        // that attribute's ColumnName, except "ID", which keeps its name. The
                        // fixed columns read in the row loop must not be renamed here, or
                        // row.Field throws because the column no longer exists. The renamed schema
                        // is also what TaskData serializes.
                        foreach (DataColumn col in dt.Columns)
                        {
                            objAttritubute = attributeList.lstAttribute.Find(a => a.ColumnName_Text == col.ColumnName);
                            if (objAttritubute != null)
                            {
                                if (col.ColumnName == "ID") col.ColumnName = "ID"; else col.ColumnName = objAttritubute.ColumnName;
                            }
                        }

                        foreach (DataRow row in dt.Rows)
                        {
                            // A fresh Task per row; the instance created before the loop only
                            // reaches the empty-table branch.
                            task = new Task();

                            // Field<long> throws on DBNull, so every row must carry an ID; the
                            // other reads are nullable.
                            ID_TM_Task = row.Field<long>("ID");
                            workflowId = row.Field<long?>("ID_PI_TaskWorkFlow");
                            executionId = row.Field<long?>("ID_PI_TaskWorkflowExecutionDetails");
                            Createduser = row.Field<string>("StatusType");
                            ID_TM_Status = row.Field<long?>("StatusID");
                            entityId = row.Field<long?>("ID_PI_Entity");
                            serviceTypeId = row.Field<int?>("PIServiceTypeId_PI_tblMasterServicetype");
                            // Read as int? and widened into the long? holder.
                            AgentId = row.Field<int?>("AgendamentorId_CH_tblAgendamentor");

                            // A null workflowId compares false, so rows with no workflow or a
                            // workflow of 0 get the default permissions in the else branch.
                            if (workflowId > 0)
                            {
                                // The activity for this user, task and execution; it may be null,
                                // and that case is handled below.
                                objwork = objBLWorkFlowDetails.GetTaskWorkflowActivity(userId, ID_TM_Task, executionId.GetValueOrDefault(0));
                                TaskWorkFlow objWorkflow = objBLTaskWorkFLow.GetTaskWorkFlow(workflowId.GetValueOrDefault(0));
                                task.Contacts = objBLContacts.GetContactListByParentId(entityId.GetValueOrDefault(0), "EN").ToList();

                                // A null IsAllUser counts as false, which selects the
                                // inspection-user list keyed by AgentId instead of the entity's
                                // users.
                                if (objWorkflow.IsAllUser.GetValueOrDefault())
                                {
                                    //all users
                                    task.Users = GetEntityProductUserslist(entityId.GetValueOrDefault(0), serviceTypeId.GetValueOrDefault(0), true, 0).ToList();
                                }
                                else
                                {
                                    //inspection user
                                    task.Users = GetEntityProductUserslist(0, 0, false, AgentId.GetValueOrDefault(0)).ToList();
                                }
                                // With an activity, the permission flags and the status choices
                                // come from that activity; without one, they come from the
                                // workflow itself.
                                if (objwork != null)
                                {
                                    task.IsAllowChangeUser = objwork.IsAllowChangeUser;
                                    task.IsAllowToChangeDate = objwork.IsAllowToChangeDueDate;
                                    task.IsAllowToEdit = objwork.IsAllowToEdit;
                                    task.IsAllowToAddSubTask = objwork.IsAllowToAddSubTask;
                                    task.IsAllowToEditSubTask = objwork.IsAllowToEditSubTask;
                                    task.IsAllowToViewSubTask = objwork.IsAllowToViewSubTask;
                                    task.IsResponsible = objwork.IsResponsible;
                                    task.IsAllowToEditHorizontalDeployment = objwork.IsAllowToEditHorizontalDeployment;
                                    task.IsAllUser = objWorkflow.IsAllUser;
                                    task.IsInspectionInitiator = objWorkflow.IsInspectionInitiator;
                                    List<TM_TaskStatus> lstworkflowstatus = objBLWorkFlowDetails.GetTaskWorkflowActivityStatus(objwork.ID, 0);
                                    if (lstworkflowstatus != null && lstworkflowstatus.Count() > 0)
                                    {
                                        // If the row's current status is missing from the
                                        // activity's statuses, it is looked up in the general list
                                        // (0, 0) and put first. Example: current status 7,
                                        // activity statuses {3, 4}: the list becomes {7, 3, 4}.
                                        TM_TaskStatus status = lstworkflowstatus.Where(a => a.ID == ID_TM_Status.GetValueOrDefault()).FirstOrDefault();
                                        if (status == null)
                                        {
                                            status = objBLWorkFlowDetails.GetTaskWorkflowActivityStatus(0, 0).Where(a => a.ID == ID_TM_Status.GetValueOrDefault()).FirstOrDefault();
                                            lstworkflowstatus.Insert(0, status);
                                        }
                                    }
                                    // A null or empty list is assigned as it came back.
                                    task.Status = lstworkflowstatus;
                                    if (objwork.ActivityStatus != null)
                                    {
                                        // The task is enabled only when ActivityStatus is "C",
                                        // "E", "F" or null; any other value, compared
                                        // case-sensitively, disables it.
                                        if (!objwork.ActivityStatus.Equals("C") && !objwork.ActivityStatus.Equals("E") && !objwork.ActivityStatus.Equals("F"))
                                        {
                                            task.IsEnable = false;
                                        }
                                        else
                                        {
                                            task.IsEnable = true;
                                        }
                                    }
                                    else
                                    {
                                        task.IsEnable = true;
                                    }
                                }
                                else
                                {
                                    // Without an activity the user, date and edit rights are open.
                                    // DuedateInterval is set only in this branch.
                                    task.IsAllowChangeUser = true;
                                    task.IsAllowToChangeDate = true;
                                    task.IsAllowToEdit = true;
                                    task.IsAllowToAddSubTask = objWorkflow.IsAllowToAddSubTask;
                                    task.IsAllowToEditSubTask = objWorkflow.IsAllowToEditSubTask;
                                    task.IsAllowToViewSubTask = objWorkflow.IsAllowToViewSubTask;
                                    task.DuedateInterval = objWorkflow.DuedateInterval;
                                    task.IsAllowToEditHorizontalDeployment = false;
                                    task.IsAllUser = objWorkflow.IsAllUser;
                                    task.IsInspectionInitiator = objWorkflow.IsInspectionInitiator;
                                    // Statuses here are fetched by workflow ID rather than by
                                    // activity ID.
                                    task.Status = objBLWorkFlowDetails.GetTaskWorkflowActivityStatus(0, objWorkflow.ID);
                                    task.IsEnable = true;

                                }

                            }
                            else
                            {
                                // Rows without a workflow get every permission, the general status
                                // list and all users of the entity and service type.
                                task.IsAllowChangeUser = true;
                                task.IsAllowToChangeDate = true;
                                task.IsAllowToEdit = true;
                                task.IsAllUser = true;
                                task.IsInspectionInitiator = false;
                                task.IsAllowToAddSubTask = true;
                                task.IsAllowToEditSubTask = true;
                                task.IsAllowToViewSubTask = true;
                                task.IsAllowToEditHorizontalDeployment = true;
                                task.Status = objBLWorkFlowDetails.GetTaskWorkflowActivityStatus(0, 0);
                                task.Users = GetEntityProductUserslist(entityId.GetValueOrDefault(), serviceTypeId.GetValueOrDefault(), true, 0).ToList();
                                task.IsEnable = true;
                            }

                            // Rows were already checked above, so this branch is the one that runs
                            // inside the loop.
                            if (dt.Rows.Count > 0)
                            {
                                // Clone copies the schema, including the renamed columns, but no
                                // data; LoadDataRow with true adds this single row as unchanged.
                                // TaskData therefore serializes as a JSON array holding exactly
                                // one object.
                                DataTable duplicate = dt.Clone();
                                duplicate.LoadDataRow(row.ItemArray, true);
                                task.TaskData = JsonConvert.SerializeObject(duplicate);

                                if (adoConnection != null)
                                {
                                    // Details of this task with parent 0; only entries with images
                                    // survive, as GetAllTaskDetailsIPAD filters them.
                                    task.lstTaskDetails = GetAllTaskDetailsIPAD(ID_TM_Task, 0);
                                }
                            }
                            else
                            {
                                task.TaskData = null;
                            }

                            taskList.Add(task);
                        }
                    }
                    else
                    {
                        // The Task set here is never added to taskList, so the caller receives an
                        // empty list.
                        task.TaskData = null;
                    }
                }
                return taskList;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes the query straight through and returns the raw DataSet; recordCount is filled by
        /// the data layer.
        /// </summary>
        public DataSet GetTaskByListingByExecutionDetailsID(long userId, long businessVerticalsId, int executionDetailsId, string searchText, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                LORLARIA.Data.DLADOConnection adoConnection = new LORLARIA.Data.DLADOConnection();

                DataTable dt = new DataTable();
                return adoConnection.GetTaskByListingByExecutionDetailsID(userId, businessVerticalsId, executionDetailsId, searchText, pageSize, pageIndex, ref recordCount);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Returns the first table as a JSON array string, or an empty string when the query
        /// returns no table. The call passes pageSize before pageIndex, the reverse of this
        /// method's own parameter order.
        /// </summary>
        public string GetAllTaskListPaging(long userid, int businessVerticalId, long scheduleId, string filterCondition, int pageIndex, int pageSize, string sortorder, ref long recordCount)
        {
            try
            {
                LORLARIA.Data.DLADOConnection adoConnection = new LORLARIA.Data.DLADOConnection();
                DataTable dt = new DataTable();
                DataSet ds = adoConnection.GetTaskListByScheduleID(userid, businessVerticalId, scheduleId, filterCondition, pageSize, pageIndex, ref recordCount);
                if (ds.Tables.Count > 0)
                    return JsonConvert.SerializeObject(ds.Tables[0]);
                else
                    return String.Empty;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Same shape as GetAllTaskListPaging for an entity and product: JSON of the first table or
        /// an empty string. Note that userId comes last here but third in the data call.
        /// </summary>
        public string GetEntityTaskListPaging(int clientId, int verticalId, int businessVerticalId, long entityId, long productId, string filterCondition, int pageIndex, int pageSize, string sortorder, ref long recordCount, int userId)
        {
            try
            {
                LORLARIA.Data.DLADOConnection adoConnection = new LORLARIA.Data.DLADOConnection();
                DataTable dt = new DataTable();
                DataSet ds = adoConnection.GetEntityTaskList(clientId, verticalId, userId, businessVerticalId, entityId, productId, filterCondition, pageSize, pageIndex, ref recordCount);
                if (ds.Tables.Count > 0)
                    return JsonConvert.SerializeObject(ds.Tables[0]);
                else
                    return String.Empty;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns only details that belong to a task (ID_TM_Task &gt; 0) and report ImageCount
        /// &gt; 0. Each gets the images of the rows whose ParentId equals its ID. Example: row 10
        /// with ImageCount 2 and rows 11 and 12 with ParentId 10 give one item holding two images.
        /// Rows with no images are dropped.
        /// </summary>
        public List<TaskDetails> GetAllTaskDetailsIPAD(long ID_TM_Task, long ParentId)
        {
            try
            {
                LORLARIA.Data.DLADOConnection adoConnection = new LORLARIA.Data.DLADOConnection();
                DataSet ds = adoConnection.GetAllTaskDetails(ID_TM_Task, ParentId);
                
                List<TaskDetails> tasklist = new List<TaskDetails>();
                List<TaskDetails> mlist = new List<TaskDetails>();

                List<Images> lstimages = new List<Images>();
                Images objImages;
                TaskDetails objTask;
                // With no table, tasklist stays empty and an empty list is returned.
                if (ds.Tables != null && ds.Tables.Count > 0)
                {
                    // Sorted ascending by ID, unlike GetAllTaskDetails, which sorts descending.
                    tasklist = ds.Tables[0].AsEnumerable().OrderBy(item => item.Field<long>("ID")).Select(ToTaskDetails).ToList();
                }

                // The filter does not check ParentId, so a child row that reports its own
                // ImageCount also becomes an item.
                foreach (var item in tasklist.Where(a => a.ID_TM_Task > 0 && a.ImageCount > 0).ToList())
                {
                    // A copy of the row's fields, leaving its own image fields behind; images are
                    // carried only in lstImages.
                    objTask = new TaskDetails();
                    lstimages = new List<Images>();
                    objTask.ID = item.ID;
                    objTask.ID_TM_Task = item.ID_TM_Task;
                    objTask.Description = item.Description;
                    objTask.ImageCount = item.ImageCount;
                    objTask.ParentId = item.ParentId;
                    objTask.CreatedUser = item.CreatedUser;
                    objTask.CreateUserId_External = item.CreateUserId_External;
                    objTask.CreateUserId_Internal = item.CreateUserId_Internal;
                    objTask.CreationDate = item.CreationDate;
                    objTask.Latitude = item.Latitude;
                    objTask.Longitude = item.Longitude;


                    // Scans the whole list for each item's children; the anonymous wrapper is why
                    // the fields are read as Imageitem.a below.
                    var lstaskdetails = (from a in tasklist
                                         where a.ParentId == item.ID
                                         select new
                                         {
                                             a
                                         }).ToList();
                    foreach (var Imageitem in lstaskdetails)
                    {
                        objImages = new Images();
                        objImages.ImageId = Imageitem.a.ImageId;
                        objImages.ImageName = Imageitem.a.ImageName;
                        // The path ToTaskDetails already built is passed through GetFileURL before
                        // it is returned.
                        objImages.ImagePath = GetFileURL(Imageitem.a.ImagePath);
                        lstimages.Add(objImages);
                    }
                    objTask.lstImages = lstimages;
                    mlist.Add(objTask);
                }
                return mlist;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the history from the first row only, with null strings turned into empty
        /// strings. When there are no rows, an empty Taskhistory is returned. A WebFaultException
        /// is rethrown unchanged; any other exception is wrapped by ExceptionContainer.PIException
        /// under this method's name.
        /// </summary>
        public Taskhistory ViewTaskNCHistory(int clientId, int languageId, int verticalId, int userId, long taskId, string SiteURL)
        {
            Taskhistory objTaskHistory = new Taskhistory();
            try
            {
                DataTable dt = new LORLARIA.Data.DLADOConnection().ViewTaskNCHistory(clientId, languageId, verticalId, userId, taskId, SiteURL);
                string EmployeeName = string.Empty;
                string imageId = string.Empty;
                string path = string.Empty;
                if (dt.Rows.Count > 0)
                {
                    // FirstOrDefault cannot yield null here, because rows exist.
                    objTaskHistory = dt.AsEnumerable().Select(item => new Taskhistory()
                    {
                        EmployeeName = item.Field<string>("EmployeeName") ?? string.Empty,
                        CreationDate = item.Field<DateTime>("CreationDate"),
                        ImageID = item.Field<string>("ImageID") ?? string.Empty,
                        Status = item.Field<string>("Status") ?? string.Empty,
                        comments = item.Field<string>("comments") ?? string.Empty
                    }).FirstOrDefault();
                }
                return objTaskHistory;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Wraps the error in the container the service layer raises, tagged with this
                // method's name.
                throw CH.Business.ExceptionContainer.PIException(ex, "ViewTaskNCHistory");
            }
        }

        /// <summary>
        /// Returns task details with the highest ID first. With ParentId 0, only top-level rows
        /// (null ParentId) are kept; any other ParentId returns all rows the query gives back. The
        /// DataSet must hold at least one table, because Tables[0] is read unchecked.
        /// </summary>
        public List<TaskDetails> GetAllTaskDetails(long ID_TM_Task, long ParentId)
        {
            try
            {
                LORLARIA.Data.DLADOConnection adoConnection = new LORLARIA.Data.DLADOConnection();
                DataSet ds = adoConnection.GetAllTaskDetails(ID_TM_Task, ParentId);
                List<TaskDetails> tasklist = new List<TaskDetails>();
                tasklist = ds.Tables[0].AsEnumerable().OrderByDescending(item => item.Field<long>("ID")).Select(ToTaskDetails).ToList();
                if (ParentId == 0)
                {
                    tasklist = tasklist.Where(a => a.ParentId == null).ToList();
                }
                return tasklist;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// One task-details row of GetAllTaskDetails as a TaskDetails, its image path resolved.
        /// </summary>
        private static TaskDetails ToTaskDetails(DataRow item)
        {
            // ImagePath is empty when ImageID is null; otherwise it is built by GetFilePath for
            // the task-manager file type. ImageCount, ID, ID_TM_Task and CreationDate are
            // non-nullable reads and throw on DBNull.
            return new TaskDetails
            {
                ID = item.Field<long>("ID"),
                ID_TM_Task = item.Field<long>("ID_TM_Task"),
                Description = item.Field<string>("Description"),
                ImageName = item.Field<string>("ImageName"),
                ImageId = item.Field<string>("ImageID"),
                ImageCount = item.Field<int>("ImageCount"),
                ImagePath = (item.Field<string>("ImageID") == null) ? string.Empty : TaskManager.Utility.GetFilePath(item.Field<string>("ImageID"), TaskManager.Utility.FileType.TaskManager),
                CreationDate = item.Field<DateTime>("CreationDate"),
                CreatedUser = item.Field<string>("CreatedUser"),
                CreateUserId_External = item.Field<long?>("CreateUserId_External"),
                CreateUserId_Internal = item.Field<long?>("CreateUserId_Internal"),
                ParentId = item.Field<long?>("ParentId"),
            };
        }

        /// <summary>
        /// Groups user rows into one entry per role Id, in the order roles first appear. Example:
        /// rows (role 2, employee 5), (role 3, employee 6), (role 2, employee 7) give [2: 5, 7] and
        /// [3: 6]. The role's description is taken from its first row, and employees are not
        /// de-duplicated. When isAllusers is false, only scheduleId is used; entityId and productId
        /// are ignored.
        /// </summary>
        public List<EntityProductUsersList> GetEntityProductUserslist(long entityId, int productId, bool isAllusers, long scheduleId)
        {
            LORLARIA.Data.DLADOConnection dlAdoConnection = new LORLARIA.Data.DLADOConnection();
            List<EntityProductUsersList> entityProductUsersList = new List<EntityProductUsersList>();
            DataSet ds = new DataSet();
            if (isAllusers)
            {
                ds = dlAdoConnection.GetEntityProductUsers(entityId, productId);
            }
            else
            {
                ds = dlAdoConnection.GetInspectionUser(scheduleId);
            }

            // Requires the DataSet to hold at least one table.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                List<EntityProductUsers> lstuser = new List<EntityProductUsers>();

                int RoleId = Convert.ToInt32(row["Id"]);

                // The role entry is created on first sight; FindIndex then finds it whether it is
                // new or already present.
                if (!entityProductUsersList.Any(item => item.RoleId == RoleId))
                { entityProductUsersList.Add(new EntityProductUsersList { RoleId = RoleId, Role = Convert.ToString(row["Description"]), Users = new List<EntityProductUsers>() }); }

                int index = entityProductUsersList.FindIndex(a => a.RoleId == RoleId);
                entityProductUsersList[index].Users.Add(new EntityProductUsers { EmployeeId = Convert.ToInt32(row["EmployeeId"]), EmployeeName = Convert.ToString(row["EmployeeName"]) });
            }
            return entityProductUsersList;
        }

        /// <summary>
        /// Three cases. First, a table whose first row has WorkflowId &gt; 0: the workflow fields
        /// come from that row, one status comes from each row, and users are chosen by IsAllUser.
        /// Second, a table with no rows or no workflow: all users plus lookup statuses of type "T".
        /// Third, no table at all: the same lookup and users, with every permission flag on and
        /// DuedateInterval 0. Contacts are added in every case.
        /// </summary>
        public TaskWorkflowExecution GetTaskWorflowExecution(int taskTypeId, int productId, long EntityId, long scheduledId, int clientId, int VerticalId)
        {
            LORLARIA.Data.DLADOConnection dlAdoConnection = new LORLARIA.Data.DLADOConnection();
            TaskWorkflowExecution lstResult = new TaskWorkflowExecution();
            List<TaskWorkflowStatus> lstStatus = new List<TaskWorkflowStatus>();
            BLContacts objBLContact = new BLContacts();
            DataSet ds = dlAdoConnection.GetTaskWorflowExecution(taskTypeId, productId);

            if (ds.Tables.Count > 0)
            {
                EnumerableRowCollection<DataRow> rows = ds.Tables[0].AsEnumerable();
                // Only the first row supplies workflow fields; the rows are assumed to repeat
                // them.
                lstResult = rows.Select(item => new TaskWorkflowExecution
                {
                    WorkflowId = item.Field<long>("WorkflowId"),
                    WorkflowName = item.Field<string>("WorkflowName"),
                    IsAllUser = item.Field<bool>("IsAllUser"),
                    IsInspectionInitiator = item.Field<bool>("IsInspectionInitiator"),
                    IsAllowToAddSubTask = item.Field<bool?>("IsAllowToAddSubTask"),
                    IsAllowToViewSubTask = item.Field<bool?>("IsAllowToViewSubTask"),
                    IsAllowToEditSubTask = item.Field<bool?>("IsAllowToEditSubTask"),
                    IsAllowToEditHorizontalDeployment = false,
                    DuedateInterval = item.Field<int?>("DuedateInterval"),
                }).FirstOrDefault();

                if (lstResult != null && lstResult.WorkflowId > 0)
                {
                    // One status per row; LINQ ordering is stable, so rows with equal WorkflowId
                    // keep their query order.
                    lstStatus = rows.OrderByDescending(item => item.Field<long>("WorkflowId")).Select(item => new TaskWorkflowStatus
                    {
                        ID = item.Field<long>("StatusId"),
                        Description = item.Field<string>("Description"),
                        StatusType = item.Field<string>("StatusType")
                    }).ToList();

                    lstResult.Status = lstStatus;
                    if (lstResult.IsAllUser)
                    {
                        lstResult.Users = GetEntityProductUserslist(EntityId, productId, true, 0).ToList();
                    }
                    else
                    {
                        // Inspection users are keyed by the schedule, not by the entity or
                        // product.
                        lstResult.Users = GetEntityProductUserslist(0, 0, false, scheduledId).ToList();
                    }

                }
                else
                {
                    // A fresh object replaces the null or zero-workflow result. Unlike the
                    // no-table branch, the subtask and horizontal-deployment flags are not set
                    // here.
                    lstResult = new TaskWorkflowExecution();
                    lstResult.IsAllUser = true;
                    lstResult.Users = GetEntityProductUserslist(EntityId, productId, true, 0).ToList();

                    BLLookup objBLlookup = new BLLookup();
                    long TotalRecords = 0;
                    // Lookup items whose trimmed Type is "T" become statuses: Value maps to ID and
                    // SubDescription maps to StatusType.
                    lstResult.Status = objBLlookup.GetAllLookUpItems(clientId, 0, VerticalId, 0, Lookup.LookupTypes.EntityType, 0, 0, String.Empty, 0, 0, ref TotalRecords, "", "").Where(a =>  a.Type.Trim() == "T").Select(a => new TaskWorkflowStatus { ID = a.Value, Description = a.Description, StatusType = a.SubDescription }).ToList();

                }
            }
            else
            {
                BLLookup objBLlookup = new BLLookup();
                long TotalRecords = 0;
                lstResult.Status = objBLlookup.GetAllLookUpItems(clientId, 0, VerticalId, 0, Lookup.LookupTypes.EntityType, 0, 0, String.Empty, 0, 0, ref TotalRecords, "", "").Where(a => a.Type.Trim() == "T").Select(a => new TaskWorkflowStatus { ID = a.Value, Description = a.Description, StatusType = a.SubDescription }).ToList();
                lstResult.Users = GetEntityProductUserslist(EntityId, productId, true, 0).ToList();
                lstResult.IsAllowToAddSubTask = true;
                lstResult.IsAllowToViewSubTask = true;
                lstResult.IsAllowToEditSubTask = true;
                lstResult.IsAllowToEditHorizontalDeployment = true;
                lstResult.DuedateInterval = 0;
            }
            // Runs for all three cases, so contacts are always filled for the entity.
            lstResult.Contacts = objBLContact.GetContactListByParentId(EntityId, "EN").ToList();
            return lstResult;
        }


    }
}

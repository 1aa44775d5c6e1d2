/*
 * Turns task rows from the data-access layer into task objects for callers. Two methods project
 * the first returned row into a TaskManager.Task and then attach its detail records through
 * TaskManager.TaskDetails. GetTaskManagerbyId builds an Entity.Task.Task for a task screen. It
 * first reads the workflow ids from the row, then renames the columns through the client's
 * attribute list. Next it derives the permission flags, status list, users and contacts from the
 * task's workflow and current activity. Finally it serializes the row to JSON. Each call creates
 * its own data-access and helper objects, and every method rethrows whatever its calls raise.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BaseData = LORLARIA.Data.BaseData;
using DataAccess = LORLARIA.Data;
using Entity = LORLARIA.Entity;
using LORLARIA.Entity.Task;

namespace LORLARIA.Business
{
    public partial class BLADOConnection : BaseBusiness
    {
        /// <summary>
        /// Loads the task for one checklist execution detail within a business vertical. It returns
        /// null when the data layer gives no tables, and also when the first table has no rows,
        /// because FirstOrDefault yields null. The lstAttbuit argument is accepted, but this body
        /// never reads it.
        /// </summary>
        public TaskManager.Task GetTaskManager(long executionDetailsId,long ID_BusinessVerticals, Entity.AttributeList lstAttbuit)
        {
            try
            {
                
                DataSet dt = new DataSet();
                TaskManager.Task task = new TaskManager.Task(); 
                DataTable table = new DataTable();
                DataAccess.DLADOConnection objLADOConnection = new DataAccess.DLADOConnection();
               // The query is keyed only by the execution-details id and the vertical, so the only
               // task used is the one in the first row of the first table.
               dt = objLADOConnection.GetTaskManager(executionDetailsId,ID_BusinessVerticals);
                    if (dt.Tables.Count > 0)
                {
                  
                    // Field<long> on ID, CreationDate and ParentTaskId throws if the column holds
                    // DBNull, so those columns must always be filled. The columns read through
                    // Nullable<> map DBNull to null.
                    task = (from item in dt.Tables[0].AsEnumerable()
                            select new TaskManager.Task
                            {
                                ID = item.Field<long>("ID"),
                                TaskTitle = item.Field<string>("TaskTitle"),
                                ID_TM_Status = item.Field<Nullable<long>>("ID_TM_Status"),
                                InspectionResult = item.Field<string>("InspectionResult"),
                                ID_PI_ChecklistExecutionDetails = item.Field<Nullable<long>>("ID_PI_ChecklistExecutionDetails"),
                                DueDate = item.Field<Nullable<DateTime>>("DueDate"),
                                ID_User_Internal_Owner = item.Field<Nullable<long>>("ID_User_Internal_Owner"),
                                ID_User_External_Owner = item.Field<Nullable<long>>("ID_User_External_Owner"),
                                CreationDate = item.Field<DateTime>("CreationDate"),
                                Question = item.Field<string>("Question"),
                                Answer = item.Field<string>("Answer"),
                                CreatedUser = item.Field<string>("CreatedUser"),
                                TaskStatus = item.Field<string>("TaskStatus"),
                                Inspector = item.Field<string>("Inspector"),
                                Checklist = item.Field<string>("Checklist"),
                                Loja = item.Field<string>("NameofEstablishment"),
                                InspectionCode = item.Field<string>("InspectionCode"),
                                AsignTo = item.Field<string>("AssignedTo"),
                                Priority = Convert.ToInt32(item.Field<string>("Priority")),
                                Severity = Convert.ToInt32(item.Field<string>("Severity")),
                                isShowContactUsers = item.Field<Nullable<bool>>("isShowContactUsers"),                                
                                StatusType = item.Field<string>("StatusType"),
                                ID_TaskType= item.Field<Nullable<long>>("ID_PI_TaskType"),
                                TaskTypeDescription = item.Field<string>("TaskTypeDescription"),
                                ScaleValue = item.Field<Nullable<decimal>>("ScaleValue"),
                                ScaleColor = item.Field<string>("ScaleColor"),
                                InspectionDate = item.Field<Nullable<DateTime>>("InspectionDate"),
                                ImmediateLevel = item.Field<string>("ImediateLevel"),
                                AgendamentorId_CH_tblAgendamentor = item.Field<Nullable<int>>("AgendamentorId_CH_tblAgendamentor"),
                                ID_PI_BPMTaskDetails = item.Field<Nullable<long>>("ID_PI_BPMTaskDetails"),
                                QuestionID = item.Field<Nullable<long>>("QuestionID"),
                                ID_PI_ChecklistExecution = item.Field<Nullable<long>>("ID_PI_ChecklistExecution"),
                                ISOClause =item.Field<string>("ISOClause"),
                                CorrectiveAction=item.Field<string>("CorrectiveAction"),
                                RootCause =item.Field<string>("RootCause"),
                                ID_PI_Establishment=item.Field<Nullable<long>>("ID_PI_Establishment"),
                                ParentTaskId= item.Field<long>("ParentTaskId"),
                                ID_PI_Contact= item.Field<Nullable<long>>("ID_PI_Contact"),
                                EntityId = item.Field<Nullable<long>>("ID_PI_Entity"),
                                ServiceTypeId = item.Field<Nullable<int>>("PIServiceTypeId_PI_tblMasterServicetype"),
                                ID_PI_TaskWorkFlow = item.Field<Nullable<long>>("ID_PI_TaskWorkFlow"),
                                ID_PI_TaskWorkflowExecutionDetails = item.Field<Nullable<long>>("ID_PI_TaskWorkflowExecutionDetails"),
                                SubTaskCategory= item.Field<Nullable<int>>("SubTaskCategory"),
                                HorizontalDeployment = item.Field<Nullable<int>>("HorizontalDeployment"),
                                HDDate = item.Field<Nullable<DateTime>>("HDDate"),
                                HorizontalDescription = item.Field<string>("HorizontalDescription"),
                                NCClassification = item.Field<Nullable<int>>("NCClassification")
                            }).FirstOrDefault();
                    // Details are attached only after a row was found. The single TaskDetails
                    // record and the full list are fetched in two separate calls, both keyed by
                    // the task's ID.
                    TaskManager.TaskDetails taskdetails = new TaskManager.TaskDetails();
                    if (task != null)
                    {
                        task.TaskDetails = taskdetails.GetTaskDetails(task.ID);
                    }

                    if (task != null)
                    {
                        // The second argument is passed as 0 here, the same value GetTaskById
                        // uses.
                        task.lstTaskDetails = taskdetails.GetAllTaskDetails(task.ID, 0);
                    }
                    return task;
                }
                else
                {
                    return null;
                }
         
            }
            catch (Exception ex)
            {
                // Any failure from the data layer or the projection goes back to the caller
                // unchanged in type.
                throw ex;
            }

        }
        /// <summary>
        /// Loads a task by its id, and optionally by its execution-details id, within a vertical.
        /// The data layer is called with 0 for the user and 0 for the activity. Unlike
        /// GetTaskManager, this returns a freshly constructed empty Task when no table comes back,
        /// and null only when a table exists but has no rows.
        /// </summary>
        public TaskManager.Task GetTaskById(long executionDetailsID, long Id, long ID_BusinessVerticals, Entity.AttributeList lstAttbuit, bool isIPAD=false)
        {
            try   
            {
                DataAccess.DLADOConnection objLADOConnection = new DataAccess.DLADOConnection();
                DataTable table = new DataTable();
                DataSet dt = new DataSet();
                // The argument order differs from the parameter order here: the user id (0) comes
                // first, then the task id, then the execution-details id, the vertical and the
                // activity id (0).
                dt = objLADOConnection.GetTaskByID(0, Id, executionDetailsID, ID_BusinessVerticals, 0);
                TaskManager.Task task = new TaskManager.Task();
                if (dt.Tables.Count > 0)
                {
                   
                        // The projection uses the same column-to-property mapping as
                        // GetTaskManager, so a column added to one should be added to the other.
                        // Only the first row is used.
                        task = (from item in dt.Tables[0].AsEnumerable()
                                select new TaskManager.Task
                                {
                                    ID = item.Field<long>("ID"),
                                    TaskTitle = item.Field<string>("TaskTitle"),
                                    ID_TM_Status = item.Field<Nullable<long>>("ID_TM_Status"),
                                    InspectionResult = item.Field<string>("InspectionResult"),
                                    ID_PI_ChecklistExecutionDetails = (item.Field<Nullable<long>>("ID_PI_ChecklistExecutionDetails") != null ? (Nullable<long>)Convert.ToInt64(item.Field<Nullable<long>>("ID_PI_ChecklistExecutionDetails")) : (Nullable<long>)null),
                                    DueDate = item.Field<Nullable<DateTime>>("DueDate"),                                   
                                    ID_User_Internal_Owner = item.Field<Nullable<long>>("ID_User_Internal_Owner"),
                                    ID_User_External_Owner = item.Field<Nullable<long>>("ID_User_External_Owner"),
                                    CreationDate = item.Field<DateTime>("CreationDate"),
                                    Question = item.Field<string>("Question"),
                                    Answer = item.Field<string>("Answer"),
                                    CreatedUser = item.Field<string>("CreatedUser"),
                                    TaskStatus = item.Field<string>("TaskStatus"),
                                    Inspector = item.Field<string>("Inspector"),
                                    Checklist = item.Field<string>("Checklist"),
                                    Loja = item.Field<string>("NameofEstablishment"),
                                    InspectionCode = item.Field<string>("InspectionCode"),
                                    AsignTo = item.Field<string>("AssignedTo"),
                                    Priority = Convert.ToInt32(item.Field<string>("Priority")),
                                    Severity = Convert.ToInt32(item.Field<string>("Severity")),
                                    isShowContactUsers = item.Field<Nullable<bool>>("isShowContactUsers"),                                   
                                    StatusType = item.Field<string>("StatusType"),
                                    ID_TaskType = item.Field<Nullable<long>>("ID_PI_TaskType"),
                                    TaskTypeDescription = item.Field<string>("TaskTypeDescription"),
                                    ScaleValue= item.Field<Nullable<decimal>>("ScaleValue"),
                                    ScaleColor = item.Field<string>("ScaleColor"),
                                    InspectionDate = item.Field<Nullable<DateTime>>("InspectionDate"),
                                    ImmediateLevel = item.Field<string>("ImediateLevel"),
                                    AgendamentorId_CH_tblAgendamentor = item.Field<Nullable<int>>("AgendamentorId_CH_tblAgendamentor"),
                                    ID_PI_BPMTaskDetails = item.Field<Nullable<long>>("ID_PI_BPMTaskDetails"),
                                    QuestionID = item.Field<Nullable<long>>("QuestionID"),
                                    ID_PI_ChecklistExecution = item.Field<Nullable<long>>("ID_PI_ChecklistExecution"),
                                    ISOClause = item.Field<string>("ISOClause"),
                                    CorrectiveAction = item.Field<string>("CorrectiveAction"),
                                    RootCause = item.Field<string>("RootCause"),
                                    ID_PI_Establishment = item.Field<Nullable<long>>("ID_PI_Establishment"),
                                    ParentTaskId= item.Field<long>("ParentTaskId"),
                                   ID_PI_Contact = item.Field<Nullable<long>>("ID_PI_Contact"),
                                   EntityId = item.Field<Nullable<long>>("ID_PI_Entity"),
                                   ServiceTypeId= item.Field<Nullable<int>>("PIServiceTypeId_PI_tblMasterServicetype"),
                                   ID_PI_TaskWorkFlow= item.Field<Nullable<long>>("ID_PI_TaskWorkFlow"),
   
                                    ID_PI_TaskWorkflowExecutionDetails = item.Field<Nullable<long>>("ID_PI_TaskWorkflowExecutionDetails"),
                                    SubTaskCategory= item.Field<Nullable<int>>("SubTaskCategory"),
                                    HorizontalDeployment = item.Field<Nullable<int>>("HorizontalDeployment"),
                                    HDDate = item.Field<Nullable<DateTime>>("HDDate"),
                                    HorizontalDescription = item.Field<string>("HorizontalDescription"),
                                    NCClassification = item.Field<Nullable<int>>("NCClassification")

                                }).FirstOrDefault();
                // This runs only inside the tables-present branch. When FirstOrDefault found no
                // row, task is null and both detail loads are skipped.
                TaskManager.TaskDetails taskdetails = new TaskManager.TaskDetails();
                    if (task != null)
                    {
                        task.TaskDetails = taskdetails.GetTaskDetails(task.ID);
                    }
                    if (task != null)
                    {
                        // The iPad caller gets its detail list from GetAllTaskDetailsIPAD, and
                        // every other caller gets it from GetAllTaskDetails. Both receive the task
                        // ID and 0.
                        if (isIPAD)
                            task.lstTaskDetails = taskdetails.GetAllTaskDetailsIPAD(task.ID, 0);
                        else
                            task.lstTaskDetails = taskdetails.GetAllTaskDetails(task.ID, 0);
                    }
                }
                return task;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }       
        /// <summary>
        /// Builds the full task model for a task screen. It holds the task's raw row, renamed
        /// through the client's attributes, as JSON, plus a dictionary for iPad. It adds the
        /// permission flags, allowed statuses, selectable users and contacts, all derived from the
        /// task's workflow and its current activity. When no tables come back, the returned object
        /// only carries the values set by its constructor.
        /// </summary>
        public Entity.Task.Task GetTaskManagerbyId(int clientId, int languageId, int verticalId, int userId, DataAccess.BaseData.AttributeFamily attFamily, long executionDetailsID, long taskId, long ID_BusinessVerticals, long activityId, long? EntityID, bool isIPAD = false)
        {
            try
            {
                DataAccess.DLADOConnection objLADOConnection = new DataAccess.DLADOConnection();
                DataTable dt = new DataTable();
                DataSet ds = new DataSet();
                BLAttributes objAttributes = new BLAttributes();

                Entity.Task.Task result = new Entity.Task.Task();
                // Unlike GetTaskById, this passes the real user id and activity id to the data
                // layer.
                ds = objLADOConnection.GetTaskByID(userId, taskId, executionDetailsID, ID_BusinessVerticals, activityId);
                Entity.AttributeList lstAttribute = new Entity.AttributeList();
                // The attribute list maps each raw column name (ColumnName_Text) to the
                // client-specific name (ColumnName). It is used further down to rename the table's
                // columns before serialization.
                lstAttribute = objAttributes.GetAttributeList(clientId, languageId, verticalId, attFamily, DataAccess.BaseData.AttributeColumnType.Logical_Name);
  
                BLTaskWorkFlowDetails objBLTaskWorkFlowDetails = new BLTaskWorkFlowDetails();
                BLTaskWorkFlow objTaskWorkflow = new BLTaskWorkFlow();
                BLContacts objBLContacts = new BLContacts();
                Entity.TaskWorkFlowExecutionDetail objTaskWorkFlowExDetails = new Entity.TaskWorkFlowExecutionDetail();
                // These locals start at 0 so that a task with no row falls through to the branch
                // for no workflow, because 0 > 0 is false.
                long? _ID_PI_TaskWorkFlowID = 0;
                long? _ID_PI_TaskWorkflowExecutionDetails = 0;
                long? _ID_PI_TaskWorkflowDetailsId = 0;
                long? _AgendamentorId_CH_tblAgendamentor = 0;
                int? ProductId = 0;
                string TaskDueDate = string.Empty;
                long? ID_TM_Status=0;
                if (ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];
                    // When the query returns an empty table, one blank row is added. Serialization
                    // and the iPad dictionary then still produce a single row, seeded below with
                    // an ID of 0 and today's due date.
                    bool NoDataFound = dt.Rows.Count <= 0 ? true : false;
                    if (NoDataFound)
                        dt.Rows.Add();
                    if (!NoDataFound && dt.Rows.Count > 0)
                    {
                        // Workflow-related ids are read here by their raw column names. This has
                        // to happen before the loop below renames the columns, or these lookups
                        // would fail. taskId is also replaced with the row's ID, which is later
                        // used to load the detail list.
                        var row = dt.AsEnumerable().First();
                        taskId = row.Field<long>("ID");
                        _ID_PI_TaskWorkFlowID = row.Field<Nullable<long>>("ID_PI_TaskWorkFlow");
                        _ID_PI_TaskWorkflowExecutionDetails = row.Field<Nullable<long>>("ID_PI_TaskWorkflowExecutionDetails");
                        string type=row.Field<string>("StatusType");
                        ID_TM_Status = row.Field<Nullable<long>>("ID_TM_Status");                            
                        ProductId = row.Field<Nullable<int>>("PIServiceTypeId_PI_tblMasterServicetype");
                        _AgendamentorId_CH_tblAgendamentor = row.Field<Nullable<int>>("AgendamentorId_CH_tblAgendamentor");
                        _ID_PI_TaskWorkflowDetailsId= row.Field<Nullable<long>>("ID_PI_TaskWorkFlowDetails");
                    }
                    // A single pass over the columns first seeds the blank row, while the names
                    // are still the raw ones, and then renames each column whose raw name appears
                    // in the attribute list. Renaming a column to a name already in the table
                    // throws DuplicateNameException.
                    foreach (DataColumn col in dt.Columns)
                    {
                        if (NoDataFound)
                        {
                            // Only ID and DueDate receive values in the blank row. Every other
                            // column stays DBNull.
                            if (col.ColumnName == "ID")
                            {
                                dt.Rows[0][col.ColumnName] = 0;
                            }
                            else if (col.ColumnName == "DueDate")
                            {
                                dt.Rows[0][col.ColumnName] = DateTime.Now.Date;
                            }
                        }
                        Entity.Attribute attribute = lstAttribute.lstAttribute.Find(delegate (Entity.Attribute a) { return a.ColumnName_Text == col.ColumnName; });
                        if (attribute != null)
                        {
                            // The ID column keeps its raw name except for the iPad caller. Other
                            // matching columns are renamed in every case. Example: a column "ID"
                            // that matches an attribute named "TaskId" is renamed only when isIPAD
                            // is true.
                            if (isIPAD || col.ColumnName != "ID")
                                col.ColumnName = attribute.ColumnName;
                        }

                    }



                    // A lifted comparison on a null workflow id is false. So a null id, like 0,
                    // leads to the branch for no workflow, where the task is flagged as a task
                    // master.
                    if (_ID_PI_TaskWorkFlowID > 0)
                    {
                        result.IsTaskMaster = false;
                        // Looks up the workflow activity that applies to this user for the task
                        // and its stored execution-details id, with null passed as 0. A null
                        // result selects the workflow-level defaults further down.
                        objTaskWorkFlowExDetails = objBLTaskWorkFlowDetails.GetTaskWorkflowActivity(userId, taskId, _ID_PI_TaskWorkflowExecutionDetails??0);                                                       
                        // Reads the status attributes allowed to this user for the workflow, the
                        // workflow details id and the current status, with each null passed as 0.
                        result.TaskWorkFlowDetailsAttributesStatus =objTaskWorkflow.GetWorkFlowStatusAttributesByUserID(userId,_ID_PI_TaskWorkFlowID??0, _ID_PI_TaskWorkflowDetailsId??0,(ID_TM_Status??0));
                      
                        
                       // objWorkFlow is dereferenced below without a null check, so this lookup
                       // must return an object for any workflow id greater than 0.
                       Entity.TaskWorkFlow  objWorkFlow = objTaskWorkflow.GetTaskWorkFlow(_ID_PI_TaskWorkFlowID??0);
                    
                        // Contacts are listed under the entity with the "EN" parent type, and a
                        // null EntityID is passed as 0.
                        result.Contacts = objBLContacts.GetContactListByParentId(EntityID??0, "EN").ToList();                            
                        // A workflow open to all users lists users by entity and product.
                        // Otherwise the list is keyed only by the row's
                        // AgendamentorId_CH_tblAgendamentor, with 0 passed for the entity and
                        // product. A null IsAllUser counts as false.
                        if (objWorkFlow.IsAllUser??false )
                        {
                            result.Users = GetEntityProductUserslist(EntityID??0, ProductId??0, true,0).ToList();
                        }
                        else
                        {
                            result.Users = GetEntityProductUserslist(0, 0, false, _AgendamentorId_CH_tblAgendamentor??0).ToList();
                        }
                        result.EntityID = EntityID;
                        result.ProductID = (Int64?)ProductId;
                        result.ID_PI_TaskWorkFlowID = _ID_PI_TaskWorkFlowID;
                        // When a current activity exists, the permissions come from that activity.
                        // Otherwise they come from the workflow's own settings.
                        if (objTaskWorkFlowExDetails != null)
                        {
                            result.ID_PI_TaskWorkflowDetailsId = objTaskWorkFlowExDetails.ID_PI_TaskWorkFlowDetails??0;
                            result.IsAllowChangeUser = objTaskWorkFlowExDetails.IsAllowChangeUser;
                            result.IsAllowToChangeDate = objTaskWorkFlowExDetails.IsAllowToChangeDueDate;
                            result.IsAllowToEdit = objTaskWorkFlowExDetails.IsAllowToEdit;
                            result.IsAllowToAddSubTask = objTaskWorkFlowExDetails.IsAllowToAddSubTask;                               
                            result.IsAllowToEditSubTask = objTaskWorkFlowExDetails.IsAllowToEditSubTask;
                            result.IsAllowToViewSubTask = objTaskWorkFlowExDetails.IsAllowToViewSubTask;
                            result.IsAllowToEditHorizontalDeployment = objTaskWorkFlowExDetails.IsAllowToEditHorizontalDeployment;
                            result.IsResponsible = objTaskWorkFlowExDetails.IsResponsible;                              
                            result.IsAllUser = objWorkFlow.IsAllUser;
                            result.IsInspectionInitiator = objWorkFlow.IsInspectionInitiator;
                            // The status choices are those configured for this activity. The call
                            // passes the activity's ID and 0.
                            List<Entity.TM_TaskStatus> lsts = objBLTaskWorkFlowDetails.GetTaskWorkflowActivityStatus(objTaskWorkFlowExDetails.ID, 0);
                            if (lsts != null && lsts.Count() > 0)
                            {
                              // If the task's current status is missing from the activity's list,
                              // it is fetched from the general list (0, 0) and put first, so the
                              // current value stays selectable. If the general list lacks it too,
                              // FirstOrDefault yields null and a null entry is inserted. A null or
                              // empty list skips this step and is assigned as it is.
                              var found=lsts.Where(a => a.ID == ID_TM_Status).FirstOrDefault();
                                if (found == null)
                                {
                                   found= objBLTaskWorkFlowDetails.GetTaskWorkflowActivityStatus(0,0).Where(a => a.ID == ID_TM_Status).FirstOrDefault();
                                    lsts.Insert(0, found);
                                }
                            } 
                            result.Status = lsts;

                            // An ActivityStatus of "C", "E" or "F" clears the negated test; any
                            // other non-null ActivityStatus makes the right-hand test true. So
                            // IsEnable is true only when ActivityStatus is null or one of the
                            // three, and the stored execution-details id is at least the
                            // activity's ID. Example: a
                            // stored id of 0 (null) against activity ID 42 gives 0 < 42, so the
                            // task is disabled.
                            if ((_ID_PI_TaskWorkflowExecutionDetails ?? 0) < objTaskWorkFlowExDetails.ID ||
                              (objTaskWorkFlowExDetails.ActivityStatus != null && (!objTaskWorkFlowExDetails.ActivityStatus.Equals("C") && !objTaskWorkFlowExDetails.ActivityStatus.Equals("E") && !objTaskWorkFlowExDetails.ActivityStatus.Equals("F"))))
                                result.IsEnable = false;
                            else
                                result.IsEnable = true;
                        }
                        else
                        {
                            // A null IsInspectionInitiator counts as false, which allows changing
                            // the user. When it is true, changing the user is blocked. The due
                            // date can be changed and the task edited whenever no activity was
                            // found.
                            result.IsAllowChangeUser = (objWorkFlow.IsInspectionInitiator ?? false) ? false : true;
                            result.IsAllowToChangeDate = true;
                            result.IsAllowToEdit = true;
                            result.IsAllowToAddSubTask = objWorkFlow.IsAllowToAddSubTask;
                            result.IsAllowToEditSubTask = objWorkFlow.IsAllowToEditSubTask;
                            result.IsAllowToViewSubTask = objWorkFlow.IsAllowToViewSubTask;
                            // DuedateInterval is copied only in this branch. The activity branch
                            // leaves it as the constructor set it.
                            result.DuedateInterval = objWorkFlow.DuedateInterval;
                            result.IsAllowToEditHorizontalDeployment = false;
                            result.IsAllUser = objWorkFlow.IsAllUser;
                            result.IsInspectionInitiator = objWorkFlow.IsInspectionInitiator;
                            // Here the statuses are read by workflow ID (0, ID), not by activity.
                            result.Status = objBLTaskWorkFlowDetails.GetTaskWorkflowActivityStatus(0, objWorkFlow.ID);
                            result.IsEnable = true;
                            result.IsResponsible = false;
                        }
                    }
                    else
                    {
                        // With no workflow, every permission is granted. The users are listed by
                        // entity and product with the all-users flag set, and the statuses come
                        // from the general list (0, 0).
                        result.IsAllowChangeUser = true;
                        result.IsAllowToChangeDate = true;
                        result.IsAllowToEdit = true;
                        result.IsAllUser = true;
                        result.IsInspectionInitiator = false;
                        result.IsAllowToAddSubTask = true;
                        result.IsAllowToEditSubTask = true;
                        result.IsAllowToViewSubTask = true;
                        result.IsAllowToEditHorizontalDeployment = true;
                        result.Status = objBLTaskWorkFlowDetails.GetTaskWorkflowActivityStatus(0, 0);                        
                        result.Users = GetEntityProductUserslist(EntityID ?? 0, ProductId ?? 0, true,0).ToList();
                        result.IsEnable = true;
                        result.IsResponsible = false;
                        result.Contacts = objBLContacts.GetContactListByParentId(EntityID??0, "EN").ToList();
                        result.IsTaskMaster = true;
                    }
                    if (dt.Rows.Count > 0)
                    {
                        // The iPad dictionary is keyed by the renamed column names. Its values are
                        // the raw cell objects, so empty cells appear as DBNull.Value rather than
                        // null.
                        if (isIPAD)
                            result.TaskDataDictionary = dt.Rows[0].Table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => dt.Rows[0][c]);
                        // Json.NET serializes the DataTable as an array of row objects whose keys
                        // are the renamed column names. Clients therefore see the client-specific
                        // names, and for non-iPad callers the raw "ID".
                        result.TaskData = Newtonsoft.Json.JsonConvert.SerializeObject(dt);

                        TaskManager.TaskDetails taskdetails = new TaskManager.TaskDetails();
                        if (objLADOConnection != null)
                        {
                            // The detail list is loaded for the task ID resolved above. That is
                            // the row's ID when a row existed, and otherwise the caller's taskId.
                            // In every case it uses GetAllTaskDetailsIPAD with 0, whether or not
                            // isIPAD is set.
                            result.lstTaskDetails = this.GetAllTaskDetailsIPAD(taskId, 0);
                        }


                    }
                    else
                        result.TaskData = null;
                }
                return result;

            }
            catch (Exception ex)
            {
                // Failures from any of the lookups above go back to the caller unchanged in type.
                throw ex;
            }

        }
    }
}

/*
 * Business layer over the task workflow and type-of-work mapping data. Each method creates its own
 * DLADOConnection, calls one data-layer query or command, and maps the returned DataTable or
 * DataSet rows into entity objects by column name. No state is shared between calls. Save reads
 * the stored workflow through GetTaskWorkFlow before it writes, and GetTaskWorkFlowByUserId joins
 * a second result table through GetWorkFlowAttributes. Most methods pass
 * WebFaultException<ExceptionContainer> through unchanged and wrap any other exception with
 * ExceptionContainer.PIException. isTaskNameExist, GetWorkFlowAttributes, CheckDuplicateRecords
 * and CheckDuplicateRecordTasktype have no handlers.
 */
using CH.Business;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORLARIA.Entity;
using LORLARIA.Business;
using LORLARIA.Data;
using PI.TranslationLayer;
using PI.Connector;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    /// <summary>
    /// Holds no fields, so every instance behaves the same. This is why Save can create a second
    /// instance just to call GetTaskWorkFlow.
    /// </summary>
    public class BLTaskWorkFlow
    {
        /// <summary>
        /// Returns one page of workflows. The data layer applies filterText, jtPageSize and
        /// jtStartIndex, and writes the total number of matches into recordCount, so the caller
        /// gets the page and the full count from one call.
        /// </summary>
        public List<TaskWorkFlow> GetAllTaskWorkFlow(int clientId, int languageId, int verticalId, int loginUserId, string filterText, int jtPageSize, int jtStartIndex, ref long recordCount)
        {
            List<TaskWorkFlow> objTaskWorkFlowData = new List<TaskWorkFlow>();

            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtReturnValue = new DataTable();

                dtReturnValue = objDLADOConnection.GetAllTaskWorkFlow(clientId, languageId, verticalId, loginUserId, filterText, jtPageSize, jtStartIndex, ref recordCount);

                // IsNonConformity and IsObservation are read as plain bool, so a DBNull in either
                // column throws, and the general catch wraps that error. The bool? and int? fields
                // turn DBNull into null instead.
                return dtReturnValue.AsEnumerable().Select(item => new TaskWorkFlow
                {
                    ID = item.Field<long>("ID"),
                    Name = item.Field<string>("Name"),
                    Description = item.Field<string>("Description"),

                    IsNonConformity = item.Field<bool>("IsNonConformity"),
                    IsObservation = item.Field<bool>("IsObservation"),

                    IsAllUser = item.Field<bool?>("IsAllUser"),
                    IsInspectionInitiator = item.Field<bool?>("IsInspectionInitiator"),
                    IsAllowToAddSubTask = item.Field<bool?>("IsAllowToAddSubTask"),
                    IsAllowToViewSubTask = item.Field<bool?>("IsAllowToViewSubTask"),
                    IsAllowToEditSubTask = item.Field<bool?>("IsAllowToEditSubTask"),

                    DuedateInterval = item.Field<int?>("DuedateInterval")


                }).ToList();
            }
            catch(WebFaultException<ExceptionContainer> ex)
            {
                // Faults that are already WebFaultException<ExceptionContainer> are rethrown as
                // they are. Without this clause, the general handler below would wrap them a
                // second time.
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other exception goes through ExceptionContainer.PIException, with the method
                // name passed as its label.
                throw ExceptionContainer.PIException(ex, "GetAllTaskWorkFlow");
            }
        }

        /// <summary>
        /// Loads one workflow by ID. It returns null when the query yields no rows, because
        /// FirstOrDefault is applied to the mapped rows.
        /// </summary>
        public TaskWorkFlow GetTaskWorkFlow(long taskWorkflowID)
        {
            TaskWorkFlow objTaskWorkFlow = new TaskWorkFlow();
            
            try
            {

                DLADOConnection objDLADOConnection = new DLADOConnection();

                DataTable dtVale = new DataTable();
                dtVale = objDLADOConnection.GetTaskWorkFlow(taskWorkflowID);

                // The query may return one row per linked status. Scalar fields come from the
                // first row, but ID_TM_status collects the status column from every row of dtVale.
                // Example: two rows with statuses 4 and 9 give ID_TM_status {4, 9}. The creator
                // and modifier fields are non-nullable here and throw on DBNull.
                return dtVale.AsEnumerable().Select(item => new LORLARIA.Entity.TaskWorkFlow
                {
                    ID = item.Field<long>("ID"),
                    Name = item.Field<string>("Name"),
                    Description = item.Field<string>("Description"),

                    IsNonConformity = item.Field<bool>("IsNonConformity"),
                    IsObservation = item.Field<bool>("IsObservation"),

                    IsAllUser = item.Field<bool?>("IsAllUser"),
                    IsInspectionInitiator = item.Field<bool?>("IsInspectionInitiator"),

                    CreatorUserId = item.Field<int>("CreatorUserId"),
                    CreationDate = item.Field<DateTime>("CreationDate"),

                    ModifierUserId = item.Field<int>("ModifierUserId"),
                    ModifiedDate = item.Field<DateTime>("ModifiedDate"),

                    ID_TM_status = dtVale.AsEnumerable().Select(r => r.Field<long>("ID_TM_status")).ToArray(),
                    ClientID_CH_tblClientBasic = item.Field<int>("ClientID_CH_tblClientBasic"),

                    IsAllowToAddSubTask = item.Field<bool?>("IsAllowToAddSubTask"),
                    IsAllowToViewSubTask = item.Field<bool?>("IsAllowToViewSubTask"),
                    IsAllowToEditSubTask = item.Field<bool?>("IsAllowToEditSubTask"),

                    DuedateInterval = item.Field<int?>("DuedateInterval"),
                    IsShowAttachments = item.Field<bool?>("IsShowAttachments"),

                }).FirstOrDefault();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Same pass-through of existing service faults as in the other methods.
                throw ex;
            }
            catch (Exception ex)
            {
                // Wrapped under the label "GetTaskWorkFlow".
                throw ExceptionContainer.PIException(ex, "GetTaskWorkFlow");
            }
        }

        /// <summary>
        /// Inserts or updates a workflow and returns the long that SaveTaskWorkFlow yields.
        /// </summary>
        public long Save(TaskWorkFlow objTaskWorkFlowData)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtReturnValue = new DataTable();

                BLTaskWorkFlow objBLTaskWorkFlow = new BLTaskWorkFlow();


                // An ID above zero marks an existing workflow. The stored CreationDate and
                // CreatorUserId are copied onto the incoming object, so an update keeps the
                // original audit values instead of the ones the caller supplied. If no stored row
                // exists, GetTaskWorkFlow returns null and reading its properties throws, which
                // the general catch wraps.
                if (objTaskWorkFlowData.ID > 0)
                {
                   var objTaskWorkFlowDataOld = objBLTaskWorkFlow.GetTaskWorkFlow(objTaskWorkFlowData.ID);
                    objTaskWorkFlowData.CreationDate = objTaskWorkFlowDataOld.CreationDate;
                    objTaskWorkFlowData.CreatorUserId = objTaskWorkFlowDataOld.CreatorUserId;
                }

                // For an ID of 0 or less, the object goes to the data layer with the caller's
                // audit values untouched.
                return objDLADOConnection.SaveTaskWorkFlow(objTaskWorkFlowData);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "Save");
            }
        }

        /// <summary>
        /// Deletes a workflow by ID and returns the integer result of the data layer's
        /// DeleteTaskWorkflow.
        /// </summary>
        public int DeleteTaskWorkFlow(long taskWorkflowID)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();

                return objDLADOConnection.DeleteTaskWorkflow(taskWorkflowID);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteTaskWorkFlow");
            }
        }

        /// <summary>
        /// Builds the list of workflows for a user, each one carrying its own attribute list taken
        /// from the second result table.
        /// </summary>
        public List<TaskWorkFlow> GetTaskWorkFlowByUserId(long userId, long taskWorkFlowId)
        {
            List<TaskWorkFlow> objTaskWorkFlowData = new List<TaskWorkFlow>();
            DataSet dsReturnValue;

            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                 dsReturnValue = new DataSet();
                // The DataSet must hold at least two tables. Tables[0] has one row per workflow,
                // and Tables[1] has attribute rows keyed by ID_PI_TaskWorkflow.
                dsReturnValue = objDLADOConnection.GetTaskWorkFlowByUserId(userId, taskWorkFlowId);

                // Here ID_TM_status arrives as one comma-separated string, not as separate rows.
                // "3,8" becomes {3, 8}, an empty string becomes an empty array, and long.Parse
                // throws on any piece that is not a number. ProductId is read from the
                // PIServiceTypeId column, and ID_PI_TaskWorkFlowDetails from TaskWorkDetailsID.
                // For each row, GetWorkFlowAttributes scans all of Tables[1] to pick out that
                // workflow's attributes.
                return dsReturnValue.Tables[0].AsEnumerable().Select(item => new TaskWorkFlow
                {
                    ID = item.Field<long>("ID"),
                    Name = item.Field<string>("Name"),
                    Description = item.Field<string>("Description"),

                    IsAllUser = item.Field<bool?>("IsAllUser"),
                    IsInspectionInitiator = item.Field<bool?>("IsInspectionInitiator"),
                    CreatorUserId = item.Field<int?>("CreatorUserId"),
                    CreationDate = item.Field<DateTime?>("CreationDate"),

                    ModifierUserId = item.Field<int?>("ModifierUserId"),
                    ModifiedDate = item.Field<DateTime?>("ModifiedDate"),

                    ID_TM_status = item.Field<string>("ID_TM_status") != "" ? Array.ConvertAll(item.Field<string>("ID_TM_status").Split(','), long.Parse) : new long[] { },

                    ProductId = item.Field<int>("PIServiceTypeId"),
                    TaskType = item.Field<string>("TaskType"),

                    IsAllowToAddSubTask = item.Field<bool?>("IsAllowToAddSubTask"),
                    IsAllowToViewSubTask = item.Field<bool?>("IsAllowToViewSubTask"),
                    IsAllowToEditSubTask = item.Field<bool?>("IsAllowToEditSubTask"),
                    DuedateInterval = item.Field<int?>("DuedateInterval"),

                    ID_PI_TaskType = item.Field<long?>("ID_PI_TaskType"),


                    ID_PI_TaskWorkFlowDetails = item.Field<long?>("TaskWorkDetailsID"),
                    lstWorkFlowAttributes = GetWorkFlowAttributes(dsReturnValue.Tables[1], item.Field<long>("ID")),

                    IsDefault = item.Field<bool?>("IsDefault"),
                    IsShowAttachments = item.Field<bool?>("IsShowAttachments"),

                }).ToList();


            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Service faults pass through without being wrapped.
                throw ex;
            }
            catch (Exception ex)
            {
                // Wrapped under the label "GetTaskWorkFlowByUserId".
                throw ExceptionContainer.PIException(ex, "GetTaskWorkFlowByUserId");
            }

        }


        /// <summary>
        /// Returns the rows of attributesDT whose ID_PI_TaskWorkflow equals taskWorkFlowID. An ID
        /// with no matching rows gives an empty list.
        /// </summary>
        public List<TaskWorkFlowAttributes> GetWorkFlowAttributes(DataTable attributesDT, long taskWorkFlowID)
        {
            List<TaskWorkFlowAttributes> objTaskWorkFlowAttributesData = new List<TaskWorkFlowAttributes>();

            // SortOrder is stored as int and widened to long. A DBNull in SortOrder or in either
            // ID column throws, since all of them are read as non-nullable. There is no handler
            // here, so when called from GetTaskWorkFlowByUserId, errors reach that method's
            // handlers.
            return attributesDT.AsEnumerable().Where(item => item.Field<long>("ID_PI_TaskWorkflow") == taskWorkFlowID)
                .Select(item => new TaskWorkFlowAttributes
                {
                    ID_PI_TaskWorkFlow = item.Field<long>("ID_PI_TaskWorkflow"),
                    ID_Attributes = item.Field<long>("ID_ATTRIBUTES"),
                    SortOrder = Convert.ToInt64(item.Field<int>("SortOrder")),
                }).ToList();
        }



        /// <summary>
        /// Reads the per-status attribute settings of a workflow for a user. taskWorkflowDetailsID
        /// and statusId default to 0 and are passed to the data layer as given.
        /// </summary>
        public List<TaskWorkFlowDetailsAttributesStatus> GetWorkFlowStatusAttributesByUserID(long userId, long taskWorkFlowId, long taskWorkflowDetailsID = 0, long statusId = 0)
        {
            List<TaskWorkFlowDetailsAttributesStatus> objTaskWorkFlowAttributesStatus = new List<TaskWorkFlowDetailsAttributesStatus>();

            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtReturnValue = new DataTable();
                dtReturnValue = objDLADOConnection.GetTaskWorkFlowStatusAttributesByUserId(userId, taskWorkFlowId, taskWorkflowDetailsID, statusId);


                // The four ID columns are read as non-nullable longs and throw on DBNull. IsEnable
                // and the created and modified fields turn DBNull into null.
                return dtReturnValue.AsEnumerable().Select(item => new TaskWorkFlowDetailsAttributesStatus
                {
                    ID_PI_TaskWorkFlow = item.Field<long>("ID_PI_TaskWorkFlow"),
                    ID_TM_Status = item.Field<long>("ID_TM_Status"),
                    ID_ATTRIBUTES = item.Field<long>("ID_ATTRIBUTES"),
                    ID_PI_TaskWorkFlowDetails = item.Field<long>("ID_PI_TaskWorkFlowDetails"),
                    IsEnable = item.Field<bool?>("IsEnable"),

                    CreatedUserId = item.Field<int?>("CreatedUserId"),
                    CreatedDate = item.Field<DateTime?>("CreatedDate"),

                    ModifiedUserId = item.Field<int?>("ModifiedUserId"),
                    ModifiedDate = item.Field<DateTime?>("ModifiedDate"),
                }).ToList();

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Service faults pass through without being wrapped.
                throw ex;
            }
            catch (Exception ex)
            {
                // Wrapped under the label "GetWorkFlowStatusAttributesByUserID".
                throw ExceptionContainer.PIException(ex, "GetWorkFlowStatusAttributesByUserID");
            }
        }


        /// <summary>
        /// Unpaged overload that returns every workflow of a client. Unlike the paged version, it
        /// reads the creator and modifier fields, all as non-nullable. It leaves out IsAllUser and
        /// IsInspectionInitiator.
        /// </summary>
        public List<TaskWorkFlow> GetAllTaskWorkFlow(int clientId)
        {
            List<TaskWorkFlow> objTaskWorkFlowData = new List<TaskWorkFlow>();

            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtReturnValue = new DataTable();

                dtReturnValue = objDLADOConnection.GetAllTaskWorkFlow(clientId);

                return dtReturnValue.AsEnumerable().Select(item => new TaskWorkFlow
                {
                    ID = item.Field<long>("ID"),
                    Name = item.Field<string>("Name"),
                    Description = item.Field<string>("Description"),

                    IsNonConformity = item.Field<bool>("IsNonConformity"),
                    IsObservation = item.Field<bool>("IsObservation"),

                    CreatorUserId = item.Field<int>("CreatorUserId"),
                    CreationDate = item.Field<DateTime>("CreationDate"),

                    ModifierUserId = item.Field<int>("ModifierUserId"),
                    ModifiedDate = item.Field<DateTime>("ModifiedDate"),

                    IsAllowToAddSubTask = item.Field<bool?>("IsAllowToAddSubTask"),
                    IsAllowToViewSubTask = item.Field<bool?>("IsAllowToViewSubTask"),
                    IsAllowToEditSubTask = item.Field<bool?>("IsAllowToEditSubTask"),

                    DuedateInterval = item.Field<int?>("DuedateInterval")


                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Service faults pass through without being wrapped.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllTaskWorkFlow");
            }
        }



        /// <summary>
        /// Resolves the task and task type linked to a checklist execution detail. A null table
        /// returns the default new TaskWorkFlow with no fields set. An empty table makes
        /// FirstOrDefault yield null, and that null replaces the default object.
        /// </summary>
        public TaskWorkFlow GetTaskId(long checklistExecutionDetailId)
        {
            TaskWorkFlow objTaskWorkFlow = new TaskWorkFlow();
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtReturnValue = new DataTable();

                dtReturnValue = objDLADOConnection.GetTaskId(checklistExecutionDetailId);

                if (dtReturnValue != null)
                {
                    // Null IDs are turned into 0, so a row with no task gives TaskId 0 and
                    // ID_PI_TaskType 0.
                    objTaskWorkFlow = dtReturnValue.AsEnumerable().Select(item => new TaskWorkFlow
                    {

                        TaskId = item.Field<long?>("ID") == null ? 0 : item.Field<long?>("ID"),
                        ID_PI_TaskType = item.Field<long?>("ID_PI_TaskType") == null ? 0 : item.Field<long?>("ID_PI_TaskType"),
                    }).FirstOrDefault();
                }
                return objTaskWorkFlow;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Wrapped under the label "GetTaskId".
                throw ExceptionContainer.PIException(ex, "GetTaskId");
            }
        }

        #region "TypeofWork/Workflow Mapping"
        /// <summary>
        /// Case-insensitive name check. It returns true when no workflow other than ID has this
        /// name, and false when one does. Example: ID 5 with name "Audit", while a stored row has
        /// ID 7 and name "audit", finds 7 and returns false. Passing ID 7 itself excludes that row.
        /// </summary>
        public bool isTaskNameExist(long ID, string name)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // FirstOrDefault on the selected long gives 0 when no row matches, and 0 is the
                // only result that returns true. The context is disposed by the using block. With
                // no handler here, data errors reach the caller unwrapped.
                if (db.PI_TaskWorkFlow.Where(a => a.Name.ToLower() == name.ToLower() && a.ID != ID).Select(a => a.ID).FirstOrDefault() == 0)
                {
                    return true;
                }
                return false;
            }

        }
        /// <summary>
        /// This method is used to Delete ProductWorflow Mapping
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="taskTypeId"></param>
        /// <param name="ProductID"></param>
        /// <returns></returns>
        public int DeleteTasktype(long Id, long taskTypeId, int ProductID)
        {
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                // Passes all three keys to the data layer and returns its integer result.
                return objDLADOConnection.DeleteTasktype(Id, taskTypeId, ProductID);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteTasktype");
            }
        }
        /// <summary>
        /// This method is used to GetAllTaskType
        /// </summary>
        /// <param name="verticalId"></param>
        /// <returns></returns>
        public List<Tasktype> GetAllTaskType(long verticalId)
        {
            List<Tasktype> objTask = new List<Tasktype>();
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtReturnValue = new DataTable();
                dtReturnValue = objDLADOConnection.GetAllTaskType(verticalId);
                // Each row becomes a Tasktype with only ID and TaskType set. A DBNull ID throws.
                return dtReturnValue.AsEnumerable().Select(item => new Tasktype
                {
                    ID = item.Field<long>("ID"),
                    TaskType = item.Field<string>("TaskType")
                }).ToList();

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllTaskType");
            }

        }

        /// <summary>
        /// This method is used to get work flow data
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="ProductID"></param>
        /// <param name="ID_PI_TaskType"></param>
        /// <returns></returns>
        public List<ProductWorkflowMappingdetails> GetTasktypedetails(long ID, int ProductID, long? ID_PI_TaskType)
        {

            List<ProductWorkflowMappingdetails> objProductWorkflowMapping = new List<ProductWorkflowMappingdetails>();
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtReturnValue = new DataTable();
                // A null ID_PI_TaskType is sent to the data layer as 0.
                dtReturnValue = objDLADOConnection.GetTasktypedetails(ID, ProductID, ID_PI_TaskType ?? 0);
                // Only the task type, workflow and escalation links and their descriptions are
                // filled. ProductID keeps its default.
                return dtReturnValue.AsEnumerable().Select(item => new ProductWorkflowMappingdetails
                {

                    ID = item.Field<long>("ID"),

                    TaskType = item.Field<string>("TaskType"),
                    ID_PI_TaskType = item.Field<long?>("ID_PI_TaskType"),
                    ID_PI_TaskWorkFlow = item.Field<long?>("ID_PI_TaskWorkFlow"),
                    ID_PI_EscalationWorkFlow = item.Field<long?>("ID_PI_EscalationWorkFlow"),


                    WorkflowDescription = item.Field<string>("WorkflowDescription"),
                    EscalationDescription = item.Field<string>("EscalationDescription"),
                    
                    


                }).ToList();

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetTasktypedetails");
            }
        }


        /// <summary>
        /// This method is used to GetallProductWorkflowdetails
        /// </summary>
        /// <param name="ClientID"></param>
        /// <param name="LanguageID"></param>
        /// <param name="VerticalId"></param>
        /// <param name="LoginUserID"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="recordCount"></param>
        /// <param name="ProductID"></param>
        /// <returns></returns>
        public List<ProductWorkflowMappingdetails> GetallProductWorkflowdetails(int ClientID, int LanguageID, int VerticalId, int LoginUserID, int jtPageSize, int jtStartIndex, ref long recordCount, int ProductID)
        {

            List<ProductWorkflowMappingdetails> objProductWorkflowMapping = new List<ProductWorkflowMappingdetails>();
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtReturnValue = new DataTable();
                // The data layer writes recordCount through ref, along with returning the page
                // chosen by jtPageSize and jtStartIndex.
                dtReturnValue = objDLADOConnection.GetallProductWorkflowdetails(ClientID, LanguageID, VerticalId, LoginUserID, jtPageSize, jtStartIndex, ref recordCount, ProductID);
                // In this result set, WorkflowDescription is read from the column named
                // WorfkflowDescription, while GetTasktypedetails reads WorkflowDescription. Field
                // throws an ArgumentException if the name differs from the query's column.
                return dtReturnValue.AsEnumerable().Select(item => new ProductWorkflowMappingdetails
                {

                    ID = item.Field<long>("ID"),
                    ProductID = item.Field<int>("ProductID"),
                    ID_PI_TaskType = item.Field<long?>("ID_PI_TaskType"),
                    ID_PI_TaskWorkFlow = item.Field<long?>("ID_PI_TaskWorkFlow"),
                    ID_PI_EscalationWorkFlow = item.Field<long?>("ID_PI_EscalationWorkFlow"),
                    TaskType = item.Field<string>("TaskType"),
                    WorkflowDescription = item.Field<string>("WorfkflowDescription"),
                    EscalationDescription=item.Field<string>("EscalationDescription"),


                }).ToList();

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetallProductWorkflowdetails");
            }
        }

        /// <summary>
        /// This method is used to save to ProductWorkflowdetails 
        /// </summary>
        /// <param name="CreatedUserId"></param>
        /// <param name="CreatedDate"></param>
        /// <param name="ModifiedUserId"></param>
        /// <param name="ModifiedDate"></param>
        /// <param name="ID"></param>
        /// <param name="ID_PI_TaskType"></param>
        /// <param name="ID_PI_TaskWorkFlow"></param>
        /// <param name="ID_PI_EscalationWorkFlow"></param>
        /// <param name="ProductID"></param>
        /// <returns></returns>
        public long SaveallProductWorkflowdetails(int CreatedUserId, DateTime CreatedDate, int ModifiedUserId, DateTime ModifiedDate, long ID, int ID_PI_TaskType, int? ID_PI_TaskWorkFlow, int? ID_PI_EscalationWorkFlow, int ProductID)
        {
            BLTaskWorkFlow objBLTaskWorkFlow = new BLTaskWorkFlow();
            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                DataTable dtReturnValue = new DataTable();
                // Sends the audit values, the mapping ID and the three link IDs straight to the
                // data layer, which returns a long. The nullable workflow and escalation IDs are
                // passed as given.
                return objDLADOConnection.SaveallProductWorkflowdetails(CreatedUserId, CreatedDate, ModifiedUserId, ModifiedDate, ID, ID_PI_TaskType, ID_PI_TaskWorkFlow, ID_PI_EscalationWorkFlow, ProductID);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveallProductWorkflowdetails");
            }
        }

       /// <summary>
       /// This method is used to check duplicate records while saving ProductwokflowMapping
       /// </summary>
       /// <param name="ID_PI_TaskType"></param>
       /// <param name="ProductID"></param>
       /// <returns></returns>
        public bool CheckDuplicateRecords( int? ID_PI_TaskType,int ProductID)
        {
            // A null ID_PI_TaskType is sent as 0. With no handler here, data-layer exceptions
            // reach the caller unwrapped.
            DLADOConnection objDLADOConnection = new DLADOConnection();
            DataTable dtReturnValue = new DataTable();
            return objDLADOConnection.CheckDuplicateRecords(ID_PI_TaskType ?? 0, ProductID);
        }
        
        /// <summary>
        /// Takes ProductID first, the reverse of CheckDuplicateRecords, and passes ID_PI_TaskType
        /// on as nullable without replacing null with 0. Callers must keep the argument order
        /// straight.
        /// </summary>
        public bool CheckDuplicateRecordTasktype(int ProductID ,int? ID_PI_TaskType)
        {
            DLADOConnection objDLADOConnection = new DLADOConnection();
            DataTable dtReturnValue = new DataTable();
            return objDLADOConnection.CheckDuplicateRecordTasktype(ProductID, ID_PI_TaskType);
        }

        /// <summary>
        /// Returns the integer task type that the data layer finds for the given answer ID.
        /// </summary>
        public int GetTaskType(long anwerId)
        {

            try
            {
                DLADOConnection objDLADOConnection = new DLADOConnection();
                return objDLADOConnection.GetTaskType(anwerId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Wrapped under the label "GetTaskType".
                throw ExceptionContainer.PIException(ex, "GetTaskType");
            }

        }
        #endregion







    }
}

/*
 * Data-access methods for task workflows, escalation workflows, escalation executions and
 * notifications, document org-hierarchy access, and document numbering, each working over the
 * class's shared m_dbConnection. Every method follows one shape: OpenConnection gates the work, a
 * SqlCommand is built (a stored procedure everywhere except GetInspectionUser, which runs inline
 * SQL), and a finally block calls CloseConnection whatever happened. Read methods hand back the
 * DataTable from this.Execute, and some of them pad an empty result with one blank row. Save
 * methods call ExecuteNonQuery and return the id the procedure writes to an output parameter. A
 * failed open yields null for readers and 0 for savers, and exceptions are rethrown to the caller
 * after the connection is closed.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using LORLARIA.Entity;

    public partial class DLADOConnection : BaseData
    {
        #region Manage escalation

        /// <summary>
        /// Returns the detail rows of one escalation workflow from
        /// udp_GetAllEscalationWorkFlowDetails, or null when the connection cannot be opened; the
        /// long id is assigned to a parameter declared as SqlDbType.Int.
        /// </summary>
        public System.Data.DataTable GetAllEscalationWorkflowDetails(long escalationWorkFlowID)
        {
            try
            {
                // Each method in this file is gated the same way: when OpenConnection returns
                // false no command is built and the method falls through to its null or 0 result,
                // so callers must check for that before using the value.
                if (OpenConnection())
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_GetAllEscalationWorkFlowDetails"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    loSqlCommand.Parameters.Add("@workflowID", SqlDbType.Int).Value = escalationWorkFlowID;
                    // The return expression runs the command and builds the table before the
                    // finally block executes, so the query completes while the connection is still
                    // open.
                    return this.Execute(loSqlCommand);
                }

                return null;
            }
            catch (Exception ex)
            {
                // The catch only rethrows, so the exception reaches the caller unchanged in type
                // while the finally block still closes the connection.
                throw ex;
            }
            finally
            {
                // The finally block runs on every path, including the one where OpenConnection
                // returned false, so CloseConnection must tolerate a connection that never opened.
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Deletes the escalation work flow detail by id.
        /// </summary>
        /// <param name="escalationWorkFlowDetailId">The escalation work flow detail id.</param>
        /// <returns></returns>
        public int DeleteEscalationWorkFlowDetailById(long escalationWorkFlowDetailId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_deleteEscalationWorkFlowDetail"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    loSqlCommand.Parameters.Add("@escalationWorkFlowDetailID", SqlDbType.BigInt).Value = escalationWorkFlowDetailId;
                    // @Msg is an Int32 output parameter that the procedure fills with its result
                    // code, and that code becomes the method's return value.
                    SqlParameter param1 = new SqlParameter();
                    param1.ParameterName = "@Msg";
                    param1.Direction = ParameterDirection.Output;
                    param1.DbType = DbType.Int32;
                    loSqlCommand.Parameters.Add(param1);
                    loSqlCommand.ExecuteNonQuery();
                    // Output values are read after ExecuteNonQuery returns; if the procedure
                    // leaves @Msg unassigned, its Value is DBNull and this int cast throws
                    // InvalidCastException, which then propagates through the catch.
                    return (int)loSqlCommand.Parameters["@Msg"].Value;
                }
                // Returned without touching the database when the open fails, so to a caller this
                // 0 looks the same as a procedure that reported 0 in @Msg.
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Returns the per-client task workflow lookup rows from USP_GetTaskWorkflowLookup, or null
        /// when the connection cannot be opened.
        /// </summary>
        public DataTable GetTaskWorkflowLookup(int clientId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("USP_GetTaskWorkflowLookup"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    loSqlCommand.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;

                    return this.Execute(loSqlCommand);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Mirrors GetTaskWorkflowLookup but calls USP_GetEscalationWorkflowLookup, so both lookups
        /// take the same client id and return null on a failed open.
        /// </summary>
        public DataTable GetEscalationWorkflowLookup(int clientId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("USP_GetEscalationWorkflowLookup"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    loSqlCommand.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;

                    return this.Execute(loSqlCommand);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Gets the task work flow execution item.
        /// </summary>
        /// <param name="taskID">The task ID.</param>
        /// <param name="clientId">The client id.</param>
        /// <returns></returns>
        public DataTable GetTaskWorkflowExecutionItem(long taskID, int clientId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    // The procedure receives the task and the client id, so a task id that exists
                    // only under another client is filtered by the procedure, not here.
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_GetTaskWorkflowDetail"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    loSqlCommand.Parameters.Add("@taskId", SqlDbType.BigInt).Value = taskID;
                    loSqlCommand.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    return this.Execute(loSqlCommand);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Gets the work flow and product details using task id.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <returns></returns>
        public DataTable GetWorkFlowAndProductDetailsUsingTaskId(long taskId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_GetWorkFlowAndProductDetailsUsingTaskId"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    // The task id is bound to @ID_TM_Task as BigInt, matching the long argument
                    // without narrowing.
                    loSqlCommand.Parameters.Add("@ID_TM_Task", SqlDbType.BigInt).Value = taskId;
                    return this.Execute(loSqlCommand);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Gets the work flow and product details using CheckListExecution DetailId.
        /// </summary>
        /// <param name="checklistExecutionDetailId">CheckListDetail ID</param>
        /// <returns></returns>
        public DataTable GetWorkFlowAndProductDetailsByChecklistExecutionDetailId(long checklistExecutionDetailId, bool isSiteWalk = false, bool isNonConformity = true)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_GetWorkFlowAndProductDetailsByChecklistExecutionDetailId"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    loSqlCommand.Parameters.Add("@ChecklistExecutionDetailId", SqlDbType.BigInt).Value = checklistExecutionDetailId;
                    // The optional flags are sent as bits; a caller that passes only the id gets
                    // isSiteWalk = 0 and isNC = 1, so the non-conformity flavour is the default
                    // query.
                    loSqlCommand.Parameters.Add("@isSiteWalk", SqlDbType.Bit).Value = isSiteWalk;
                    loSqlCommand.Parameters.Add("@isNC", SqlDbType.Bit).Value = isNonConformity;
                    return this.Execute(loSqlCommand);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }


        public long SaveTaskWorkFlowExecutionDetails(TaskWorkFlowExecutionDetail objTaskWorkFlowDetailsData)
        {
            try
            {
                // If either audit field is missing, both are overwritten on the caller's object
                // before the open. For example, ModifierUserId = 12 with ModifiedDate null becomes
                // ModifierUserId = 0 and ModifiedDate = today at midnight, so a known modifier is
                // discarded whenever the date is absent.
                if ((!objTaskWorkFlowDetailsData.ModifierUserId.HasValue) || (!objTaskWorkFlowDetailsData.ModifiedDate.HasValue))
                {
                    objTaskWorkFlowDetailsData.ModifierUserId = 0;
                    objTaskWorkFlowDetailsData.ModifiedDate = DateTime.Today;
                }
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand("udp_InsertTaskWorkFlowExecutionDetails", m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;


                    // Parameter names differ from the entity's property names (ID_PI_TaskWorkFlow
                    // goes to @TaskWorkFlowID, ID_TM_Task to @taskId); stored-procedure parameters
                    // bind by name, so these names must match the procedure's declarations
                    // exactly.
                    loSqlCommand.Parameters.Add("@ID", SqlDbType.Int).Value = objTaskWorkFlowDetailsData.ID;
                    loSqlCommand.Parameters.Add("@Name", SqlDbType.NVarChar).Value = objTaskWorkFlowDetailsData.Name;
                    loSqlCommand.Parameters.Add("@Description", SqlDbType.NVarChar).Value = objTaskWorkFlowDetailsData.Description;
                    loSqlCommand.Parameters.Add("@TaskWorkFlowID", SqlDbType.Int).Value = objTaskWorkFlowDetailsData.ID_PI_TaskWorkFlow;
                    loSqlCommand.Parameters.Add("@IsAllowToEdit", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllowToEdit;
                    loSqlCommand.Parameters.Add("@IsAllowToChangeDueDate", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllowToChangeDueDate;
                    loSqlCommand.Parameters.Add("@IsAllowChangeUser", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllowChangeUser;
                    loSqlCommand.Parameters.Add("@IsAllocator", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllocator;
                    // A missing user group is sent as DBNull.Value explicitly, so the procedure
                    // receives SQL NULL rather than an omitted parameter.
                    if (!objTaskWorkFlowDetailsData.ID_PI_UserGroup.HasValue)
                    {
                        loSqlCommand.Parameters.Add("@UserGroupID", SqlDbType.Int).Value = DBNull.Value;
                    }
                    else
                    {
                        loSqlCommand.Parameters.Add("@UserGroupID", SqlDbType.Int).Value = objTaskWorkFlowDetailsData.ID_PI_UserGroup;
                    }
                    loSqlCommand.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = objTaskWorkFlowDetailsData.CreatorUserId;
                    loSqlCommand.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = objTaskWorkFlowDetailsData.CreationDate;
                    loSqlCommand.Parameters.Add("@ModifiedUserId", SqlDbType.Int).Value = objTaskWorkFlowDetailsData.ModifierUserId;
                    loSqlCommand.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = objTaskWorkFlowDetailsData.ModifiedDate;
                    loSqlCommand.Parameters.Add("@ActivityStatus", SqlDbType.NVarChar).Value = objTaskWorkFlowDetailsData.ActivityStatus;
                    loSqlCommand.Parameters.Add("@taskId", SqlDbType.BigInt).Value = objTaskWorkFlowDetailsData.ID_TM_Task;
                    loSqlCommand.Parameters.Add("@TaskWorkFlowDetailsId", SqlDbType.BigInt).Value = objTaskWorkFlowDetailsData.ID_PI_TaskWorkFlowDetails;
                    loSqlCommand.Parameters.Add("@IsAllowToAddSubTask", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllowToAddSubTask;
                    loSqlCommand.Parameters.Add("@IsAllowToViewSubTask", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllowToViewSubTask;
                    loSqlCommand.Parameters.Add("@IsAllowToEditSubTask", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllowToEditSubTask;
                    loSqlCommand.Parameters.Add("@IsAllowToEditHorizontalDeployment", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllowToEditHorizontalDeployment;
                    loSqlCommand.Parameters.Add("@IsResponsible", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsResponsible;
                    // @TWEID is an Int64 output that carries back the saved row's id; it is added
                    // last, but order does not matter because binding is by name.
                    SqlParameter param1 = new SqlParameter();
                    param1.ParameterName = "@TWEID";
                    param1.Direction = ParameterDirection.Output;
                    param1.DbType = DbType.Int64;
                    loSqlCommand.Parameters.Add(param1);
                    loSqlCommand.ExecuteNonQuery();
                    // The cast to long needs the procedure to assign @TWEID; a DBNull value here
                    // throws InvalidCastException.
                    return (long)loSqlCommand.Parameters["@TWEID"].Value;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        public long SaveTaskWorkFlowExecutionDetailsStatus(TaskWorkFlowExecutionDetailStatus objTaskWorkFlowExecutionDetailStatusData)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand("udp_InsertTaskWorkFlowExecutionDetailStatus", m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;

                    loSqlCommand.Parameters.Add("@ID", SqlDbType.Int).Value = objTaskWorkFlowExecutionDetailStatusData.ID;
                    loSqlCommand.Parameters.Add("@TaskWorkFlowExecutionDetailID", SqlDbType.Int).Value = objTaskWorkFlowExecutionDetailStatusData.ID_PI_TaskWorkFlowExecutionDetails;
                    loSqlCommand.Parameters.Add("@TaskStatusID", SqlDbType.Int).Value = objTaskWorkFlowExecutionDetailStatusData.ID_TM_status;
                    loSqlCommand.Parameters.Add("@GOTO_PI_TaskWorkFlowExecutionDetails", SqlDbType.BigInt).Value = objTaskWorkFlowExecutionDetailStatusData.GOTO_PI_TaskWorkFlowExecutionDetails;
                    // All four audit parameters are always sent as SQL NULL here, whatever the
                    // entity holds, so any audit values for status rows come from the procedure
                    // itself.
                    loSqlCommand.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = DBNull.Value;
                    loSqlCommand.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = DBNull.Value;
                    loSqlCommand.Parameters.Add("@ModifiedUserId", SqlDbType.Int).Value = DBNull.Value;
                    loSqlCommand.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = DBNull.Value;
                    SqlParameter param1 = new SqlParameter();
                    param1.ParameterName = "@TaskStatusIDRef";
                    param1.Direction = ParameterDirection.Output;
                    param1.DbType = DbType.Int64;
                    loSqlCommand.Parameters.Add(param1);
                    loSqlCommand.ExecuteNonQuery();
                    // The result is read from the Int64 output parameter after execution, and an
                    // unassigned value would make this cast throw.
                    return (long)loSqlCommand.Parameters["@TaskStatusIDRef"].Value;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        #endregion

        /// <summary>
        /// Gets the inspection user.
        /// </summary>
        /// <param name="scheduleId">The schedule id.</param>
        /// <returns></returns>
        public DataSet GetInspectionUser(long scheduleId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    // Unlike the other readers this method fills and returns a DataSet, so callers
                    // read the row from its first table.
                    DataSet loDataset = new DataSet();
                    // Inline query that joins activity executions to employees and their user
                    // groups for the given schedule, keeping only rows with ActivityType 'I'. TOP
                    // 1 has no ORDER BY, so when an employee is in several groups the database
                    // decides which group row comes back. EmployeeID is returned as varchar(10)
                    // text, not as a number.
                    SqlCommand loSqlCommand = new SqlCommand("Select top 1 CONVERT(varchar(10), BAE1.EmployeeId_CH_tblEmployeeBasics) as EmployeeID , EB.EmployeeName,ug.ID,ug.Description FROM PI_BPMActivitiesExecution BAE1 JOIN CH_tblEmployeeBasics EB on EB.EmployeeId = BAE1.EmployeeId_CH_tblEmployeeBasics  inner join PI_EmployeeUserGroups ECG on ECG.EmployeeId_CH_tblEmployeeBasics = EB.EmployeeId inner join PI_usergroup ug on ug.ID = ECG.ID_PI_UserGroup WHERE AgendamentorId_CH_tblagendamentor =  @scheduleId  AND BAE1.ActivityType = 'I'", this.m_dbConnection);
                    loSqlCommand.Parameters.Add("@scheduleId", SqlDbType.BigInt).Value = scheduleId;
                    // The adapter uses the already-open connection, and Fill leaves an open
                    // connection open, so the finally block's CloseConnection is what closes it.
                    SqlDataAdapter sda = new SqlDataAdapter(loSqlCommand);
                    sda.Fill(loDataset);
                    sda.Dispose();
                    return loDataset;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        public long SaveEscalationWorkFlowNotificationDetails(EscalationNotificationType objEscalationNotificationType)
        {
            try
            {
                // Uses the same audit fallback as SaveTaskWorkFlowExecutionDetails: if either
                // modifier field is missing, ModifierUserId becomes 0 and ModifiedDate becomes
                // DateTime.Today on the caller's object.
                if ((!objEscalationNotificationType.ModifierUserId.HasValue) || (!objEscalationNotificationType.ModifiedDate.HasValue))
                {
                    objEscalationNotificationType.ModifierUserId = 0;
                    objEscalationNotificationType.ModifiedDate = DateTime.Today;
                }
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand("udp_InsertEscalationWorkFlowDetailsNotification", m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;


                    loSqlCommand.Parameters.Add("@ID", SqlDbType.Int).Value = objEscalationNotificationType.ID;
                    loSqlCommand.Parameters.Add("@EscalationWorkFlowDetailsID", SqlDbType.Int).Value = objEscalationNotificationType.ID_PI_EscalationWorkFlowDetails;
                    // NotificationType is sent as SqlDbType.Char, so the procedure receives a
                    // fixed-length character value.
                    loSqlCommand.Parameters.Add("@NotificationType", SqlDbType.Char).Value = objEscalationNotificationType.NotificationType;
                    loSqlCommand.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = objEscalationNotificationType.CreatorUserId;
                    loSqlCommand.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = objEscalationNotificationType.CreationDate;
                    loSqlCommand.Parameters.Add("@ModifiedUserId", SqlDbType.Int).Value = objEscalationNotificationType.ModifierUserId;
                    loSqlCommand.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = objEscalationNotificationType.ModifiedDate;
                    SqlParameter param1 = new SqlParameter();
                    param1.ParameterName = "@NotificationTypeID";
                    param1.Direction = ParameterDirection.Output;
                    param1.DbType = DbType.Int64;
                    loSqlCommand.Parameters.Add(param1);
                    loSqlCommand.ExecuteNonQuery();
                    // The Int64 output id is read only after ExecuteNonQuery returns, and a DBNull
                    // value makes this cast throw.
                    return (long)loSqlCommand.Parameters["@NotificationTypeID"].Value;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }


        /// <summary>
        /// Gets the task work flow execution details and their status.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="businessVerticalId">The business vertical id.</param>
        /// <returns></returns>
        public DataTable GetTaskWorkFlowExecutionDetailAndStatus(long taskId, long businessVerticalId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    // The procedure name has no udp_ or USP_ prefix and must be used exactly as it
                    // stands. Both ids are sent as BigInt.
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("GetTaskWorkFlowExecutionDetails"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    loSqlCommand.Parameters.Add("@taskId", SqlDbType.BigInt).Value = taskId;
                    loSqlCommand.Parameters.Add("@businessVerticalId", SqlDbType.BigInt).Value = businessVerticalId;
                    return this.Execute(loSqlCommand);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }


        /// <summary>
        /// Gets the user's work flow activity for a task.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="userId">The user id.</param>
        /// <returns></returns>
        public DataTable GetTaskWorkFlowDetailByUserId(long taskId, int userId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_GetUserActivityByTaskId"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    // The int userId is widened to a BigInt parameter. It is added before taskId,
                    // unlike the method signature, which is harmless because the procedure binds
                    // by name.
                    loSqlCommand.Parameters.Add("@userId", SqlDbType.BigInt).Value = userId;
                    loSqlCommand.Parameters.Add("@taskId", SqlDbType.BigInt).Value = taskId;
                    return this.Execute(loSqlCommand);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }


        /// <summary>
        /// Gets the work flow status.
        /// </summary>
        /// <param name="taskWorkflowExecutionDetailsId">The task workflow execution details id.</param>
        /// <param name="taskWorkflowDetailsId">The task workflow details id.</param>
        /// <returns></returns>
        public DataTable GetTaskWorkFlowStatusByDetailsID(long taskWorkflowExecutionDetailsId, long taskWorkflowDetailsId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_GetTaskWorkFlowStatusByDetailsID"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    // The parameter name @taskWorflowDetailsId is spelled as the procedure
                    // expects, and it must not be changed unless the procedure changes with it.
                    // The two ids are added in the opposite order to the signature, and name
                    // binding makes that order irrelevant.
                    loSqlCommand.Parameters.Add("@taskWorflowDetailsId", SqlDbType.BigInt).Value = taskWorkflowDetailsId;
                    loSqlCommand.Parameters.Add("@taskWorkflowExecutionDetailsId", SqlDbType.BigInt).Value = taskWorkflowExecutionDetailsId;
                    return this.Execute(loSqlCommand);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Gets the user details
        /// </summary>
        /// <param name="UserGroupID">User Group Id</param>
        /// <param name="TaskID">Task Id</param>
        /// <param name="InspectionID">Inspection Id</param>
        /// <param name="DocumentID">Document Id</param>
        /// <returns></returns>
        public DataTable GetUserDetailsDetails(long UserGroupID, long? TaskID, long? InspectionID, Guid? DocumentID)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    // Looks up users for a user group, optionally narrowed by task, inspection or
                    // document.
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_GetUserDetailsByUserGroupID"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    loSqlCommand.Parameters.Add("@UserGroupID", SqlDbType.BigInt).Value = UserGroupID;
                    loSqlCommand.Parameters.Add("@TaskID", SqlDbType.BigInt).Value = TaskID;
                    loSqlCommand.Parameters.Add("@InspectionID", SqlDbType.BigInt).Value = InspectionID;
                    loSqlCommand.Parameters.Add("@DocumentID", SqlDbType.UniqueIdentifier).Value = DocumentID;
                    return this.Execute(loSqlCommand);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Updates the escalation execution.
        /// </summary>
        /// <param name="escalationExecution">The escalation execution.</param>
        /// <returns></returns>
        public long UpdateEscalationExecution(EscalationExecution escalationExecution)
        {
            try
            {
                // Document_ID is a string on the entity. A null or empty string leaves documentId
                // null, and any other text must parse as a Guid or new Guid throws FormatException
                // before the connection is opened.
                Guid? documentId = null;
                if (!string.IsNullOrEmpty(escalationExecution.Document_ID))
                {
                    documentId = new Guid(escalationExecution.Document_ID.ToString());
                }

                // An alert date that is already past is replaced by the due date. Because
                // DateTime.Today is midnight, an AlertDate of yesterday 15:00 is replaced, while
                // one of today 08:00 is kept since midnight is not later than 08:00.
                if (escalationExecution.AlertDate != null)
                {
                    // This comparison and assignment change the caller's EscalationExecution
                    // object, so the caller sees the adjusted AlertDate after the call.
                    if (DateTime.Today > escalationExecution.AlertDate)
                        escalationExecution.AlertDate = escalationExecution.DueDate;
                }
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand("udp_ESC_SaveExecutionDetails", m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    // The execution id goes to a parameter named @EscalationExecution, and
                    // @isUpdate tells the procedure whether to insert or update; the resulting id
                    // comes back in @EEID.
                    loSqlCommand.Parameters.Add("@EscalationExecution", SqlDbType.Int).Value = escalationExecution.ID;
                    loSqlCommand.Parameters.Add("@NC_ID", SqlDbType.Int).Value = escalationExecution.NC_ID;
                    loSqlCommand.Parameters.Add("@Inspection_ID", SqlDbType.Int).Value = escalationExecution.Inspection_ID;
                    // When documentId is null, the boxed value is a null reference, so no value is
                    // sent for @Document_ID and the procedure's default applies.
                    loSqlCommand.Parameters.Add("@Document_ID", SqlDbType.UniqueIdentifier).Value = documentId;
                    loSqlCommand.Parameters.Add("@AlertDate", SqlDbType.DateTime).Value = escalationExecution.AlertDate;
                    loSqlCommand.Parameters.Add("@ActivityID", SqlDbType.Int).Value = escalationExecution.ActivityID;
                    loSqlCommand.Parameters.Add("@isUpdate", SqlDbType.Bit).Value = escalationExecution.IsUpdate;
                    loSqlCommand.Parameters.Add("@ActionDate", SqlDbType.DateTime).Value = escalationExecution.ActionDate;
                    loSqlCommand.Parameters.Add("@CreatorUserId", SqlDbType.Int).Value = escalationExecution.CreatorUserId;
                    loSqlCommand.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = escalationExecution.CreationDate;
                    loSqlCommand.Parameters.Add("@ModifierUserId", SqlDbType.Int).Value = escalationExecution.ModifierUserId;
                    loSqlCommand.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = escalationExecution.ModifiedDate;
                    SqlParameter param1 = new SqlParameter();
                    param1.ParameterName = "@EEID";
                    param1.Direction = ParameterDirection.Output;
                    param1.DbType = DbType.Int64;
                    loSqlCommand.Parameters.Add(param1);
                    loSqlCommand.ExecuteNonQuery();
                    // The saved execution id is read from the Int64 output, and a DBNull value
                    // would make this cast throw.
                    return (long)loSqlCommand.Parameters["@EEID"].Value;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Save orgIds in PI_DOCUMENTSORGACCESS
        /// </summary>
        /// <param name="loData">PI_DOCUMENTSORGACCESS object</param>
        /// <returns></returns>
        public long SaveorUpdateOrgIdinDocuments(LORLARIA.Entity.PI_DocumentsOrgAccess loData)
        {
            // Id is initialised to 0 and no later line assigns it, so the value returned on any
            // path that does not throw is 0.
            long Id = 0;
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_UpdatePIOrgHierarchyDocuments"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    // AddWithValue infers each SqlDbType from the runtime type of the value, so
                    // changing a property's CLR type on PI_DocumentsOrgAccess changes the
                    // parameter type that is sent. IsInsert lets the procedure choose between
                    // adding and removing the org-hierarchy link.
                    loSqlCommand.Parameters.AddWithValue("@ID", loData.ID);
                    loSqlCommand.Parameters.AddWithValue("@ID_PI_Documents", loData.ID_PI_Documents);
                    loSqlCommand.Parameters.AddWithValue("@ID_PI_Orghierarchy", loData.ID_PI_Orghierarchy);
                    loSqlCommand.Parameters.AddWithValue("@IsInsert", loData.IsInsert);
                    loSqlCommand.ExecuteNonQuery();
                }
                return Id;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Gets the org hierarchy list of the selected Document
        /// </summary>
        /// <param name="documentId">The Id of Selected Document</param>
        /// <returns></returns>
        public DataTable GetDocumentOrgHierarchyList(Guid documentId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_GetDocumentOrgHierarchyList"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    // The document's Guid is sent as UniqueIdentifier; the rows are the
                    // org-hierarchy entries linked to that document.
                    loSqlCommand.Parameters.Add("@ID_PI_Documents", SqlDbType.UniqueIdentifier).Value = documentId;
                    return this.Execute(loSqlCommand);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        public DataTable GetAllEscalationWorkFlow(int clientId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_GetEscalationWorkFlowbyClientId"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    loSqlCommand.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    // this.Execute returns the escalation workflows for the client, and the
                    // table's Rows collection is read directly on the next line.
                    DataTable loDT = this.Execute(loSqlCommand);

                    // An empty result gets one added row whose columns take their default values,
                    // normally DBNull, so callers that bind or index the first row always find
                    // one. Callers must treat an all-null row as "no data".
                    if (loDT.Rows.Count == 0)
                    {
                        loDT.Rows.Add();
                    }
                    return loDT;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        public DataTable GetAllTaskWorkFlow(int clientId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_GetTaskWorkFlowbyClientId"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    loSqlCommand.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    // Uses the same single blank-row padding as GetAllEscalationWorkFlow, applied
                    // here to the client's task workflows.
                    DataTable loDT = this.Execute(loSqlCommand);

                    if (loDT.Rows.Count == 0)
                    {
                        loDT.Rows.Add();
                    }
                    return loDT;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }


        public DataTable GetGroupofListfromRepeatAnswerId(int agendamentorId, int parentId, int LevelOrder)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_GetGroupofListfromRepeatAnswerId"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    loSqlCommand.Parameters.Add("@agendamentorId", SqlDbType.Int).Value = agendamentorId;
                    loSqlCommand.Parameters.Add("@parentId", SqlDbType.Int).Value = parentId;
                    loSqlCommand.Parameters.Add("@LevelOrder", SqlDbType.Int).Value = LevelOrder;
                    // Returns the grouped rows for a schedule, parent id and level order, padded
                    // with one blank row when nothing matches, like the workflow lists above.
                    DataTable loDT = this.Execute(loSqlCommand);

                    if (loDT.Rows.Count == 0)
                    {
                        loDT.Rows.Add();
                    }
                    return loDT;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }

        }

        public DataTable GetDocNoManagerPaging(int clientId, string search, int pageIndex, int pageSize, string sorting, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    // Paged read of document numbering. The search text is sent as VarChar, and
                    // pageIndex and pageSize are forwarded unchanged for the procedure to
                    // interpret.
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_Document_Numbering_sel_Paging"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    loSqlCommand.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    loSqlCommand.Parameters.Add("@search", SqlDbType.VarChar).Value = search;
                    loSqlCommand.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    loSqlCommand.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    // @recordCount is an Int64 output that carries the total number of matching
                    // rows, which the caller receives through the ref argument.
                    SqlParameter recordCountParameter = new SqlParameter();
                    recordCountParameter.ParameterName = "@recordCount";
                    recordCountParameter.Direction = ParameterDirection.Output;
                    recordCountParameter.DbType = DbType.Int64;
                    loSqlCommand.Parameters.Add(recordCountParameter);

                    // The output parameter is read only after Execute, because SQL Server returns
                    // output values after the result set has been consumed. For example, 45
                    // matches with pageSize 10 would give a table of up to 10 rows and recordCount
                    // 45.
                    DataTable loDT = this.Execute(loSqlCommand);
                    // recordCount is assigned only on the open-connection path; after a failed
                    // open the caller's variable keeps whatever value it had.
                    recordCount = Convert.ToInt64(recordCountParameter.Value);
                    return loDT;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Gets the document type products.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="documentType">Type of the document.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public DataTable GetDocumentTypeProducts(int clientId, int userId, string documentType, long id)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_GetDocumentTypeProducts"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    loSqlCommand.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    loSqlCommand.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    // documentType is sent as VarChar and the long id as an Int parameter. An
                    // empty result is padded with one blank row, as in the workflow lists.
                    loSqlCommand.Parameters.Add("@documentType", SqlDbType.VarChar).Value = documentType;
                    loSqlCommand.Parameters.Add("@id", SqlDbType.Int).Value = id;
                    DataTable loDT = this.Execute(loSqlCommand);

                    if (loDT.Rows.Count == 0)
                    {
                        loDT.Rows.Add();
                    }
                    return loDT;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }
        public DataTable GetDocNoManagerMaster(long documentId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand loSqlCommand = new SqlCommand(string.Format("udp_GetDocNoManagerMaster"), m_dbConnection);
                    loSqlCommand.CommandType = CommandType.StoredProcedure;
                    // Convert.ToInt32 narrows the long id before the parameter is set and throws
                    // OverflowException outside the int range; 3,000,000,000, for example, throws
                    // before the command runs.
                    loSqlCommand.Parameters.Add("@DocumentId", SqlDbType.Int).Value = Convert.ToInt32(documentId);
                    DataTable loDT = this.Execute(loSqlCommand);
                    // No blank-row padding is applied here, so an unknown document id returns an
                    // empty table rather than one blank row.
                    return loDT;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.CloseConnection();
            }
        }
    }
}

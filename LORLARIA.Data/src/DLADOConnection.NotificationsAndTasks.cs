/*
 * Wraps stored procedure calls for notification definitions, entity notifications, project details
 * and cancellation, and tasks, all on the m_dbConnection held by the class. Every public method
 * follows the same path: call OpenConnection, build a SqlCommand of type StoredProcedure on that
 * connection, bind parameters, then run it. Results come back through ExecuteNonQuery with output
 * parameters, through ExecuteScalar, through Execute, or through a SqlDataAdapter filling a
 * DataSet. CloseConnection runs in each finally block, so the connection is closed on success, on
 * an early return and on an exception. When OpenConnection returns false, the query methods return
 * null and the save methods return 0, while the delete and cancel methods still return true.
 * Several lookups first try a procedure name built from clientId and verticalId and fall back to a
 * generic name.
 */
#region Using Namespaces

using System;
using System.Data;
using System.Data.SqlClient;
using LORLARIA.Entity;
using System.Collections.Generic;
using LORLARIA.Data;
using CH.Business;
using System.Linq;

#endregion 

namespace LORLARIA.Data
{
    /// <summary>
    /// This class contain all the ADO.Net calls for accessing the database
    /// </summary>
    public partial class DLADOConnection: BaseData
    {
        #region Notification Data Functions
        /// <summary>
        /// Save Notifications Template to DB
        /// </summary>
        /// <param name="loData"></param>
        /// <param name="clientId"></param>
        /// <param name="verticalId"></param>
        /// <returns></returns>
        public long SaveNotificationDefinition(NotificationDefinition loData, int clientId, int verticalId,int languageId)
        {
            // id stays 0 when OpenConnection returns false and no command runs, so callers get 0
            // in that case.
            long id = 0;
            try
            {
                if (OpenConnection())
                {
                    // One procedure receives both new and existing definitions; the branch on
                    // loData.ID below decides which pair of audit fields it gets.
                    string lsSql = "udp_UpdateNotificationDefinition";


                    // Each table has one column of user group ids and is sent as a table-valued
                    // parameter. A table with no rows is still sent when no valid id is given.
                    var groupArrayTo = new DataTable();
                    groupArrayTo.Columns.Add("ID_PI_UserGroup");
                    var groupArrayCC = new DataTable();
                    groupArrayCC.Columns.Add("ID_PI_UserGroup");

                    SqlCommand sqlCommand = new SqlCommand(lsSql, this.m_dbConnection);
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    sqlCommand.Parameters.Add("@ID", SqlDbType.BigInt).Value = loData.ID;
                    sqlCommand.Parameters.Add("@NotificationName", SqlDbType.NVarChar).Value = loData.NotificationName;
                    sqlCommand.Parameters.Add("@NotifyBefore", SqlDbType.Int).Value = loData.NotifyBefore;
                    sqlCommand.Parameters.Add("@Recurrence", SqlDbType.Int).Value = loData.Recurrence;
                    sqlCommand.Parameters.Add("@NotifyUntil", SqlDbType.NVarChar).Value = loData.NotifyUntil;
                    sqlCommand.Parameters.Add("@IsActive", SqlDbType.Bit).Value = loData.IsActive;
                    sqlCommand.Parameters.Add("@IsNotifyByEmail", SqlDbType.Bit).Value = loData.IsNotifyByEmail;
                    sqlCommand.Parameters.Add("@IsNotifyBySMS", SqlDbType.Bit).Value = loData.IsNotifyBySMS;
                    sqlCommand.Parameters.Add("@IsNotifyByPush", SqlDbType.Bit).Value = loData.IsNotifyByPush;
                    sqlCommand.Parameters.Add("@IncludeInitiator", SqlDbType.Bit).Value = loData.IncludeInitiator;
                    sqlCommand.Parameters.Add("@IncludeResponsible", SqlDbType.Bit).Value = loData.IncludeResponsible;

                    // Only positive ids become rows. For ID_PI_UserGroup_To = {0, 5, -1, 7} the
                    // table gets rows 5 and 7, so 0 and negative entries never reach the
                    // procedure. A null array throws NullReferenceException on Length before the
                    // command runs.
                    for (int i = 0; i < loData.ID_PI_UserGroup_To.Length; i++)
                    {
                        if (loData.ID_PI_UserGroup_To[i] > 0)
                        {
                            groupArrayTo.Rows.Add(loData.ID_PI_UserGroup_To[i]);
                        }
                    }
                    // AddWithValue with a DataTable value makes this a structured (table-valued)
                    // parameter, because no SqlDbType is set explicitly.
                    sqlCommand.Parameters.AddWithValue("@GroupArrayTo", groupArrayTo);

                    // The CC list is filtered by the same positive-id rule as the To list, into
                    // its own table.
                    for (int i = 0; i < loData.ID_PI_UserGroup_CC.Length; i++)
                    {
                        if (loData.ID_PI_UserGroup_CC[i] > 0)
                        {
                            groupArrayCC.Rows.Add(loData.ID_PI_UserGroup_CC[i]);
                        }
                    }
                    sqlCommand.Parameters.AddWithValue("@GroupArrayCC", groupArrayCC);
                    // clientId is the only scoping value sent with the definition; all other
                    // values come from loData.
                    sqlCommand.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                    // ID 0 marks a new definition, and only @CreationDate and @CreatedUserId are
                    // sent. Any other ID sends only @ModifiedDate and @ModifiedUserId, so one call
                    // never carries both pairs.
                    if (loData.ID == 0)
                    {
                        sqlCommand.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = loData.CreationDate;
                        sqlCommand.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = loData.CreatedUserId;
                    }
                    else
                    {
                        sqlCommand.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = loData.ModifiedDate;
                        sqlCommand.Parameters.Add("@ModifiedUserId", SqlDbType.Int).Value = loData.ModifiedUserId;
                    }

                    // The saved definition's id comes back through this Int64 output parameter
                    // rather than a result set.
                    SqlParameter sqlParameterOutputId = new SqlParameter();
                    sqlParameterOutputId.ParameterName = "@NotificationDefinitionId";
                    sqlParameterOutputId.Direction = ParameterDirection.Output;
                    sqlParameterOutputId.DbType = DbType.Int64;
                    sqlCommand.Parameters.Add(sqlParameterOutputId);

                    sqlCommand.ExecuteNonQuery();

                    // The cast unboxes the output as long. If the procedure leaves it NULL, the
                    // value is DBNull and the cast throws InvalidCastException; the finally block
                    // still closes the connection.
                    id = (long)sqlCommand.Parameters["@NotificationDefinitionId"].Value;
                }
                return id;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }
        /// <summary>
        /// To Delete the notification Defition based on Id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool DeleteNotificationDefinition(int clientId, long Id)
        {
            try
            {
                if (OpenConnection())
                {
                    string lsSql = string.Format("udp_NotificationDefinition_del");
                    SqlCommand loCommand = new SqlCommand(lsSql, this.m_dbConnection)
                    {
                        CommandType = System.Data.CommandType.StoredProcedure
                    };
                    // AddWithValue types @ID from the long argument and @ClientId from the int, so
                    // the row id is sent together with the owning client.
                    loCommand.Parameters.AddWithValue("@ID", Id);
                    loCommand.Parameters.AddWithValue("@ClientId", clientId);
                    loCommand.ExecuteNonQuery();
                }
                // true is returned whenever no exception escapes, including when OpenConnection
                // returns false and nothing runs. So true does not show that a row existed or was
                // removed.
                return true;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        

        #endregion

        #region Notifications View
        /// <summary>
        /// To Get Mail Data and sent notifications
        /// </summary>
        /// <param name="ClientId"></param>
        /// <param name="VerticalId"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="ChecklistId"></param>
        /// <returns></returns>
        public string GetMailData(int? ClientId, int? VerticalId,int? ProductId, int? UserId, DateTime? StartDate, DateTime? EndDate, int? ChecklistId)
        {
            try
            {
                string htmlContent = string.Empty;
                if (OpenConnection())
                {
                    string SPGetEmailData = "udp_GetMailData";
                    // CheckEnterpriceConfiguration is called with the procedure name before the
                    // command is built, as the other fixed-name lookups in this class also do.
                    CheckEnterpriceConfiguration(SPGetEmailData);
                    SqlCommand SQLCommand = new SqlCommand(SPGetEmailData, this.m_dbConnection) { CommandType = System.Data.CommandType.StoredProcedure };
                    // Nullable arguments that are null box to null, so these parameter values are
                    // left null rather than set to DBNull.Value.
                    SQLCommand.Parameters.Add("@ClientId", SqlDbType.Int).Value = ClientId;
                    SQLCommand.Parameters.Add("@VerticalId", SqlDbType.Int).Value = VerticalId;
                    SQLCommand.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = StartDate;
                    SQLCommand.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = EndDate;
                    SQLCommand.Parameters.Add("@ChecklistId", SqlDbType.Int).Value = ChecklistId;
                    SQLCommand.Parameters.Add("@ProductId", SqlDbType.Int).Value = ProductId;
                    SQLCommand.Parameters.Add("@UserId", SqlDbType.Int).Value = UserId;

                    // @htmlContent is a string output with Size -1, which SqlClient treats as
                    // unlimited length, so the returned HTML is not cut to a fixed width.
                    SqlParameter sqlParameterOutputId = new SqlParameter();
                    sqlParameterOutputId.ParameterName = "@htmlContent";
                    sqlParameterOutputId.Direction = ParameterDirection.Output;
                    sqlParameterOutputId.DbType = DbType.String;
                    sqlParameterOutputId.Size = -1;
                    SQLCommand.Parameters.Add(sqlParameterOutputId);

                    SQLCommand.ExecuteNonQuery();

                    // The HTML comes only from the output parameter. A NULL output becomes DBNull,
                    // whose ToString is the empty string, so callers get "" in that case. null is
                    // returned only when OpenConnection returns false.
                    return sqlParameterOutputId.Value.ToString();
                }
                return null;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        #endregion

        #region EntityNotification
        /// <summary>
        /// Runs udp_GetEntityNotification for one entity and returns the table built by Execute, or
        /// null when OpenConnection returns false.
        /// </summary>
        public DataTable GetEntityNotification(long EntityId)
        {
            try
            {
                if (OpenConnection())
                {
                    string lsSql = string.Format("udp_GetEntityNotification");
                    SqlCommand loCommand = new SqlCommand(lsSql, this.m_dbConnection);
                    loCommand.CommandType = CommandType.StoredProcedure;
                    loCommand.Parameters.Add("@EntityId", SqlDbType.Int).Value = EntityId;
                    // Execute runs while the connection is open; the finally block closes it after
                    // the table is returned to this frame.
                    return this.Execute(loCommand);
                }
                return null;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        public long SaveEntityNotification(EntityNotification loData)
        {
            long id = 0;
            try
            {
                if (OpenConnection())
                {
                    string lsSql = string.Format("udp_InsertEntityNotification");

                    SqlCommand sqlCommand = new SqlCommand(lsSql, this.m_dbConnection) { CommandType = CommandType.StoredProcedure };
                    // AddWithValue infers each SQL type from the runtime value of the property, so
                    // changing a property's C# type changes the type sent to the procedure.
                    sqlCommand.Parameters.AddWithValue("@ID_PI_Entity", loData.ID_PI_Entity);
                    sqlCommand.Parameters.AddWithValue("@ID_PI_NotificationDefinition", loData.ID_PI_NotificationDefinition);
                    sqlCommand.Parameters.AddWithValue("@PIServiceTypeId_PI_TblMasterServiceType", loData.PIServiceTypeId_PI_TblMasterServiceType);
                    sqlCommand.Parameters.AddWithValue("@CreatedDate", loData.CreationDate);
                    sqlCommand.Parameters.AddWithValue("@CreatedUserId", loData.CreatorUserId);
                    sqlCommand.Parameters.AddWithValue("@NotificationFor", loData.NotificationFor);

                    SqlParameter sqlParameterOutputId = new SqlParameter();
                    sqlParameterOutputId.ParameterName = "@ID";
                    sqlParameterOutputId.Direction = ParameterDirection.Output;
                    sqlParameterOutputId.DbType = DbType.Int64;
                    sqlCommand.Parameters.Add(sqlParameterOutputId);
                    sqlCommand.ExecuteNonQuery();

                    // As in SaveNotificationDefinition, a NULL @ID output makes this cast throw
                    // InvalidCastException. A result of 0 means OpenConnection returned false.
                    id = (long)sqlCommand.Parameters["@ID"].Value;
                }
                return id;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// To Delete the Entity Notifications based on Id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool DeleteEntityNotification(long Id)
        {
            try
            {
                if (OpenConnection())
                {
                    string lsSql = string.Format("udp_DeleteEntityNotification");
                    SqlCommand loCommand = new SqlCommand(lsSql, this.m_dbConnection)
                    {
                        CommandType = CommandType.StoredProcedure
                    };
                    // Only the row id is sent, with no client id, unlike
                    // DeleteNotificationDefinition. The return value is true on the same terms as
                    // that method.
                    loCommand.Parameters.AddWithValue("@ID", Id);
                    loCommand.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }
        #endregion

        #region UserProjects
        /// <summary>
        /// Loads one project's details. It uses a client- and vertical-specific procedure when
        /// CheckEnterpriceSPExits reports one, and the generic procedure otherwise.
        /// </summary>
        public DataTable GetProjectDetailsbyId(int projectId, int clientId, int verticalId, long businessverticalId)
        {
            try
            {
                if (this.OpenConnection())
                {
                    DataTable dt;

                    string execSPName = "";
                    // For clientId 12 and verticalId 3, the name tried first is
                    // udp_GetProjectDetails_12_3. When CheckEnterpriceSPExits returns false for
                    // it, udp_GetProjectDetails is used, and CheckEnterpriceConfiguration is
                    // called on that fallback path only.
                    execSPName = string.Format("udp_GetProjectDetails_{0}_{1}", clientId, verticalId);
                    if (!CheckEnterpriceSPExits(execSPName))
                    {
                        execSPName = string.Format("udp_GetProjectDetails");
                        CheckEnterpriceConfiguration(execSPName);
                    }

                    SqlCommand loCommand = new SqlCommand(execSPName, this.m_dbConnection);
                    loCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    // clientId and verticalId pick the procedure name, and clientId is also sent
                    // as a parameter; verticalId is not sent.
                    loCommand.Parameters.Add("@clientId", System.Data.SqlDbType.Int).Value = clientId;
                    loCommand.Parameters.Add("@businessverticalId", System.Data.SqlDbType.Int).Value = businessverticalId;
                    loCommand.Parameters.Add("@projectId", System.Data.SqlDbType.Int).Value = projectId;
                    dt = this.Execute(loCommand);
                    // A table with no rows gets one blank row added, so callers can read Rows[0]
                    // without checking the count. That row's fields hold DBNull or the columns'
                    // defaults, so a project that was not found looks like a project with empty
                    // values.
                    if (dt.Rows.Count == 0)
                    {
                        dt.Rows.Add();
                    }
                    return dt;
                }
                return null;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Records a project cancellation with a reason. The procedure is chosen by the same
        /// specific-then-generic naming rule as GetProjectDetailsbyId.
        /// </summary>
        public bool SaveCancelProject(long projectId, int userId, string reason, int clientId, int verticalId, long businessverticalId)
        {
            try
            {
                if (this.OpenConnection())
                {
                    string execSPName = "";
                    // For clientId 5 and verticalId 1, udp_CancelInspection_5_1 is tried first.
                    // clientId and verticalId only choose the name and are not sent as parameters.
                    execSPName = string.Format("udp_CancelInspection_{0}_{1}", clientId, verticalId);
                    if (!CheckEnterpriceSPExits(execSPName))
                    {
                        execSPName = string.Format("udp_CancelInspection");
                        CheckEnterpriceConfiguration(execSPName);
                    }

                    SqlCommand sqlCommand = new SqlCommand(execSPName, this.m_dbConnection) { CommandType = System.Data.CommandType.StoredProcedure };
                    sqlCommand.Parameters.AddWithValue("@businessverticalId", businessverticalId);
                    sqlCommand.Parameters.AddWithValue("@UserId", userId);
                    sqlCommand.Parameters.AddWithValue("@ProjectId", projectId);
                    // A null reason leaves this parameter value null rather than DBNull.Value.
                    sqlCommand.Parameters.AddWithValue("@CancelledReason", reason);
                    sqlCommand.ExecuteNonQuery();
                }
                // true means only that no exception escaped. It is also returned when
                // OpenConnection returns false and nothing was cancelled.
                return true;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        #endregion

        #region Task
        /// <summary>
        /// Builds udp_UpdateTask's parameter list from the attribute metadata in lstAttbuit and the
        /// caller's key/value pairs in lstTaskAttributes, then adds the fixed task fields. It
        /// returns the scalar the procedure produces, converted to long.
        /// </summary>
        public long SaveTask(long? EntityId, int? ProductId, List<CustomDictionary> lstTaskAttributes, AttributeList lstAttbuit, Int64? TaskWorkflowId, Int64? TaskWorkflowExecutionDetailId, string statusType, long parentID, bool? IsPublishedTask = true)
        {
            try
            {
                if (OpenConnection())
                {
                    string lsSql = string.Format("udp_UpdateTask");
                    SqlCommand sqlCommand = new SqlCommand(lsSql, m_dbConnection);
                    sqlCommand.CommandType = CommandType.StoredProcedure;                    
                    // Every editable attribute except Task_Desc is first declared as a VarChar
                    // parameter with a null value. The procedure therefore gets a parameter for
                    // each such column even when the caller supplies no value for it.
                    foreach (Entity.Attribute col in lstAttbuit.lstAttribute.Where(p => p.Editable == true && p.ColumnName_Text != "Task_Desc").ToList())
                    {
                        sqlCommand.Parameters.Add("@" + col.ColumnName_Text, System.Data.SqlDbType.VarChar).Value = null;
                    }
                    foreach (var col in lstTaskAttributes)
                    {
                        // Keys containing RiskScale or StaticFields anywhere are skipped.
                        // String.Contains compares case-sensitively, so a key such as "riskscale"
                        // is not skipped.
                        if (!col.Key.Contains("RiskScale") && !col.Key.Contains("StaticFields"))
                        {
                            // An editable attribute is matched by exact ColumnName_Text with
                            // Editable true. A match overwrites the placeholder added above, or
                            // adds the parameter when none was declared, which is the Task_Desc
                            // case.
                            var editableCol = lstAttbuit.lstAttribute.Find(p => p.ColumnName_Text == Convert.ToString(col.Key) && p.Editable == true);
                            if (editableCol != null)
                            {
                                if (sqlCommand.Parameters.Contains("@" + editableCol.ColumnName_Text))
                                    sqlCommand.Parameters["@" + editableCol.ColumnName_Text].Value = col.Value;
                                else
                                    sqlCommand.Parameters.Add("@" + editableCol.ColumnName_Text, System.Data.SqlDbType.VarChar).Value = col.Value;
                            }
                            else if (!col.Key.Contains("_ID"))
                            {
                                // A key that matches no editable attribute is still sent under its
                                // own name unless it contains "_ID". For example, "Priority"
                                // becomes @Priority, while "Parent_ID" is dropped.
                                sqlCommand.Parameters.Add("@" + col.Key, System.Data.SqlDbType.VarChar).Value = col.Value;
                            }
                        }
                    }
                    // The fixed task fields are added after the attribute loop. Any attribute
                    // parameter added above sits alongside them in the same collection.
                    sqlCommand.Parameters.AddWithValue("@EntityID", EntityId);
                    // IsPublishedTask is true when the caller omits it. An explicit null leaves
                    // the parameter value null, as do null EntityId, ProductId and workflow ids.
                    sqlCommand.Parameters.AddWithValue("@IsPublishedTask", IsPublishedTask);
                    sqlCommand.Parameters.AddWithValue("@ProductID", ProductId);
                    sqlCommand.Parameters.AddWithValue("@ID_PI_TaskWorkFlow", TaskWorkflowId);
                    sqlCommand.Parameters.AddWithValue("@ID_PI_TaskWorkflowExecutionDetails", TaskWorkflowExecutionDetailId);
                    sqlCommand.Parameters.AddWithValue("@StatusType", statusType);
                    // The result is the first column of the first row the procedure returns. No
                    // row gives null, which Convert.ToInt64 turns into 0; a DBNull value throws
                    // InvalidCastException instead.
                    return Convert.ToInt64(sqlCommand.ExecuteScalar());
                }
                // 0 here means OpenConnection returned false and the task was not sent.
                return 0;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }
        /// <summary>
        /// Get User Task Manager
        /// </summary>
        /// <returns></returns>
        public DataSet GetTaskManager(long executionDetailsId, long ID_BusinessVerticals)
        {
            try
            {
                if (OpenConnection())
                {
                    DataSet ds = new DataSet();
                    SqlCommand cmd = new SqlCommand();

                    string execSPName = "";

                    execSPName = string.Format("udp_GetTask");
                    CheckEnterpriceConfiguration(execSPName);
                    cmd = new SqlCommand(execSPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // @taskActivityId and @userId are fixed at 0. udp_GetTask is then keyed only
                    // by the checklist execution and business vertical, unlike GetTaskByID, which
                    // passes real user and activity ids.
                    cmd.Parameters.AddWithValue("@taskActivityId", 0);
                    cmd.Parameters.AddWithValue("@userId", 0);
                    cmd.Parameters.AddWithValue("@ID_PI_ChecklistExecutionDetails", executionDetailsId);
                    cmd.Parameters.AddWithValue("@businessverticalId", ID_BusinessVerticals);

                    cmd.Connection = this.m_dbConnection;
                    // The adapter is stored in the shared m_daAdapt field, which the other DataSet
                    // methods here also overwrite. Fill leaves the already open connection open,
                    // and each result set becomes one table in ds, named Table, Table1 and so on.
                    this.m_daAdapt = new SqlDataAdapter(cmd);
                    this.m_daAdapt.Fill(ds);

                    cmd.Dispose();
                    this.m_daAdapt.Dispose();
                    // The DataSet is disconnected, so it stays usable after the command and
                    // adapter are disposed and the connection is closed.
                    return ds;

                }
                return null;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Get Task By Id
        /// </summary>
        /// <returns></returns>
        public DataSet GetTaskByID(long userId, long taskId, long executionDetailsId, long ID_BusinessVerticals, long activityId)
        {
            try
            {
                if (OpenConnection())
                {
                    DataSet ds = new DataSet();
                    SqlCommand cmd = new SqlCommand();

                    string execSPName = "";

                    // A positive executionDetailsId selects udp_GetTask keyed by the checklist
                    // execution, and taskId is then not sent. Zero or a negative value selects
                    // GetTaskbyId keyed by taskId. For example, executionDetailsId 0 with taskId
                    // 42 runs GetTaskbyId with @ID = 42.
                    if (executionDetailsId > 0)
                    {
                        execSPName = string.Format("udp_GetTask");
                        CheckEnterpriceConfiguration(execSPName);
                        cmd = new SqlCommand(execSPName, this.m_dbConnection);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@ID_PI_ChecklistExecutionDetails", executionDetailsId);
                        // userId, activityId and ID_BusinessVerticals are sent in both branches,
                        // so only the key differs between the two procedures.
                        cmd.Parameters.AddWithValue("@userId", userId);
                        cmd.Parameters.AddWithValue("@taskActivityId", activityId);
                        cmd.Parameters.AddWithValue("@businessverticalId", ID_BusinessVerticals);
                    }
                    else
                    {
                        execSPName = string.Format("GetTaskbyId");
                        CheckEnterpriceConfiguration(execSPName);
                        cmd = new SqlCommand(execSPName, this.m_dbConnection);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@ID", taskId);
                        cmd.Parameters.AddWithValue("@userId", userId);
                        cmd.Parameters.AddWithValue("@taskActivityId", activityId);
                        cmd.Parameters.AddWithValue("@businessverticalId", ID_BusinessVerticals);

                    }

                    cmd.Connection = this.m_dbConnection;
                    this.m_daAdapt = new SqlDataAdapter(cmd);
                    this.m_daAdapt.Fill(ds);

                    cmd.Dispose();
                    this.m_daAdapt.Dispose();
                    return ds;

                }
                return null;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }


        public DataSet GetTaskByListingByExecutionDetailsID(long userId, long businessVerticalsId, int executionDetailsId, string searchText, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    // Returns one page of tasks for a checklist execution plus the total row count
                    // through recordCount.
                    SqlCommand sqlCommand = new SqlCommand(string.Format("udp_GetTaskByListingByExecutionID"), this.m_dbConnection) { CommandType = System.Data.CommandType.StoredProcedure };

                    // AddWithValue receives the SqlDbType enum only as an initial value, and the
                    // .Value assignment replaces it. With no type set explicitly, the sent type is
                    // inferred from the assigned value, here the long businessVerticalsId.
                    sqlCommand.Parameters.AddWithValue("@BusinessVerticalId", System.Data.SqlDbType.Int).Value = businessVerticalsId;
                    sqlCommand.Parameters.AddWithValue("@ID_PI_ChecklistExecutionDetails", System.Data.SqlDbType.Int).Value = executionDetailsId;
                    sqlCommand.Parameters.Add("@userId", SqlDbType.BigInt).Value = userId;
                    // A null searchText is sent as DBNull.Value, so the procedure receives SQL
                    // NULL instead of the parameter being left null.
                    sqlCommand.Parameters.Add("@searchText", SqlDbType.NVarChar).Value = (object)searchText ?? DBNull.Value;
                    sqlCommand.Parameters.AddWithValue("@pageSize", System.Data.SqlDbType.Int).Value = pageSize;
                    sqlCommand.Parameters.AddWithValue("@pageIndex", System.Data.SqlDbType.Int).Value = pageIndex;

                    SqlParameter sqlParameterOutputId = new SqlParameter();
                    sqlParameterOutputId.ParameterName = "@recordCount";
                    sqlParameterOutputId.Direction = ParameterDirection.Output;
                    sqlParameterOutputId.DbType = DbType.Int64;
                    sqlCommand.Parameters.Add(sqlParameterOutputId);

                    DataSet ds = new DataSet();
                    // This adapter is local and is not stored in m_daAdapt, unlike the other
                    // DataSet methods in this class.
                    new SqlDataAdapter(sqlCommand).Fill(ds);
                    // The output parameter is read after Fill has consumed the results, because
                    // SQL Server returns output values only after the result rows. A DBNull count
                    // throws in Convert.ToInt64.
                    recordCount = Convert.ToInt64(sqlParameterOutputId.Value);
                    // recordCount is assigned only on this path; on an exception or when
                    // OpenConnection returns false, the caller's variable keeps its previous
                    // value.
                    return ds;
                }
                return null;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Get Task By Schedule ID
        /// </summary>
        /// <returns></returns>
        public DataSet GetTaskByScheduleID(string execSPName, long ID_BusinessVerticals, long userId, long scheduleId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    DataSet ds = new DataSet();
                    SqlCommand cmd = new SqlCommand();

                    string strexecSPName = "";

                    // The procedure name comes from the caller. string.Format without arguments
                    // returns it unchanged unless it contains braces: those are parsed as format
                    // items, and a name with "{0}" throws FormatException.
                    strexecSPName = string.Format(execSPName);
                    CheckEnterpriceConfiguration(strexecSPName);
                    cmd = new SqlCommand(strexecSPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;

                    // As in the listing method above, each AddWithValue value is replaced at once,
                    // so types are inferred from userId, ID_BusinessVerticals, scheduleId and the
                    // other arguments.
                    cmd.Parameters.AddWithValue("@userId", System.Data.SqlDbType.BigInt).Value = userId;
                    cmd.Parameters.AddWithValue("@BusinessVerticalId", System.Data.SqlDbType.BigInt).Value = ID_BusinessVerticals;
                    cmd.Parameters.AddWithValue("@scheduleId", System.Data.SqlDbType.BigInt).Value = scheduleId;
                    // filterCondition is passed through unchanged; a null value leaves the
                    // parameter value null rather than DBNull.Value.
                    cmd.Parameters.AddWithValue("@filterCondition", System.Data.SqlDbType.NVarChar).Value = filterCondition;
                    cmd.Parameters.AddWithValue("@pageSize", System.Data.SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.AddWithValue("@pageIndex", System.Data.SqlDbType.Int).Value = pageIndex;

                    SqlParameter sqlParameterOutputId = new SqlParameter();
                    sqlParameterOutputId.ParameterName = "@recordCount";
                    sqlParameterOutputId.Direction = ParameterDirection.Output;
                    sqlParameterOutputId.DbType = DbType.Int64;
                    cmd.Parameters.Add(sqlParameterOutputId);

                    cmd.Connection = this.m_dbConnection;
                    this.m_daAdapt = new SqlDataAdapter(cmd);
                    this.m_daAdapt.Fill(ds);
                    // Read only after Fill has consumed every result set, as in
                    // GetTaskByListingByExecutionDetailsID. A DBNull count throws in
                    // Convert.ToInt64, and the caller's recordCount keeps its old value.
                    recordCount = Convert.ToInt64(sqlParameterOutputId.Value);

                    cmd.Dispose();
                    this.m_daAdapt.Dispose();
                    return ds;

                }
                return null;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Get User Task List
        /// </summary>
        /// <returns></returns>
        public DataSet GetTaskListByScheduleID(long userid, int businessVerticalsId, long scheduleId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    DataSet ds = new DataSet();
                    SqlCommand cmd = new SqlCommand();

                    string execSPName = "";

                    // Unlike GetTaskByScheduleID, the paged list procedure name is fixed here, and
                    // its result shape is whatever udp_GetAllTaskList_sel_Paging returns.
                    execSPName = string.Format("udp_GetAllTaskList_sel_Paging");
                    CheckEnterpriceConfiguration(execSPName);
                    cmd = new SqlCommand(execSPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@userId", System.Data.SqlDbType.Int).Value = userid;
                    cmd.Parameters.AddWithValue("@BusinessVerticalId", System.Data.SqlDbType.Int).Value = businessVerticalsId;
                    // AddWithValue infers BigInt from the long scheduleId; userid is also a long,
                    // so @userId is inferred the same way.
                    cmd.Parameters.AddWithValue("@ScheduleId", scheduleId);
                    cmd.Parameters.AddWithValue("@filterCondition", System.Data.SqlDbType.NVarChar).Value = filterCondition;
                    cmd.Parameters.AddWithValue("@pageSize", System.Data.SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.AddWithValue("@pageIndex", System.Data.SqlDbType.Int).Value = pageIndex;


                    SqlParameter sqlParameterOutputId = new SqlParameter();
                    sqlParameterOutputId.ParameterName = "@recordCount";
                    sqlParameterOutputId.Direction = ParameterDirection.Output;
                    sqlParameterOutputId.DbType = DbType.Int64;
                    cmd.Parameters.Add(sqlParameterOutputId);

                    cmd.Connection = this.m_dbConnection;
                    this.m_daAdapt = new SqlDataAdapter(cmd);
                    this.m_daAdapt.Fill(ds);
                    // The total count is taken after Fill, so it is available only once every page
                    // row has been read.
                    recordCount = Convert.ToInt64(sqlParameterOutputId.Value);

                    cmd.Dispose();
                    this.m_daAdapt.Dispose();
                    return ds;

                }
                return null;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Get Entity task list for user
        /// </summary>
        /// <returns></returns>
        public DataSet GetEntityTaskList(int clientId, int verticalId, int userId, int businessVerticalsId, long entityId, long productId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    DataSet ds = new DataSet();
                    SqlCommand cmd = new SqlCommand();

                    string execSPName = "";

                    // For clientId 7 and verticalId 2, udp_GetEntityTaskList_7_2_sel_Paging is
                    // tried first. When CheckEnterpriceSPExits returns false,
                    // udp_GetEntityTaskList_sel_paging is used and CheckEnterpriceConfiguration is
                    // called for it. clientId and verticalId are not sent to either procedure.
                    execSPName = string.Format("udp_GetEntityTaskList_{0}_{1}_sel_Paging", clientId, verticalId);
                    if (!CheckEnterpriceSPExits(execSPName))
                    {
                        execSPName = string.Format("udp_GetEntityTaskList_sel_paging");
                        CheckEnterpriceConfiguration(execSPName);
                    }

                    cmd = new SqlCommand(execSPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@userId", System.Data.SqlDbType.Int).Value = userId;
                    cmd.Parameters.AddWithValue("@BusinessVerticalId", System.Data.SqlDbType.Int).Value = businessVerticalsId;
                    // entityId and productId are longs, so AddWithValue sends both as BigInt.
                    cmd.Parameters.AddWithValue("@entityId", entityId);
                    cmd.Parameters.AddWithValue("@productId", productId);
                    cmd.Parameters.AddWithValue("@filterCondition", System.Data.SqlDbType.NVarChar).Value = filterCondition;
                    cmd.Parameters.AddWithValue("@pageSize", System.Data.SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.AddWithValue("@pageIndex", System.Data.SqlDbType.Int).Value = pageIndex;


                    SqlParameter sqlParameterOutputId = new SqlParameter();
                    sqlParameterOutputId.ParameterName = "@recordCount";
                    sqlParameterOutputId.Direction = ParameterDirection.Output;
                    sqlParameterOutputId.DbType = DbType.Int64;
                    cmd.Parameters.Add(sqlParameterOutputId);

                    cmd.Connection = this.m_dbConnection;
                    this.m_daAdapt = new SqlDataAdapter(cmd);
                    this.m_daAdapt.Fill(ds);
                    // recordCount follows the same after-Fill rule and DBNull behaviour as the
                    // other paged methods.
                    recordCount = Convert.ToInt64(sqlParameterOutputId.Value);

                    cmd.Dispose();
                    this.m_daAdapt.Dispose();
                    return ds;

                }
                return null;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Get All Task Details to Create Copy of Complete Task
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllTaskDetails(long ID_TM_Task, long ParentId)
        {
            try
            {
                if (OpenConnection())
                {
                    DataSet ds = new DataSet();
                    SqlCommand cmd = new SqlCommand();

                    string execSPName = "";

                    execSPName = string.Format("udp_GetTaskDetail");
                    CheckEnterpriceConfiguration(execSPName);
                    cmd = new SqlCommand(execSPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // @ID is fixed at 0, so udp_GetTaskDetail is driven only by ID_TM_Task and
                    // ParentId.
                    cmd.Parameters.AddWithValue("@ID", 0);
                    cmd.Parameters.AddWithValue("@ID_TM_Task", ID_TM_Task);
                    cmd.Parameters.AddWithValue("@ParentId", ParentId);
                    cmd.Connection = this.m_dbConnection;
                    this.m_daAdapt = new SqlDataAdapter(cmd);
                    this.m_daAdapt.Fill(ds);

                    cmd.Dispose();
                    this.m_daAdapt.Dispose();
                    return ds;
                }
                return null;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Get Task Workflow Execution by Id
        /// </summary>
        /// <returns></returns>
        public DataSet GetTaskWorflowExecution(int taskTypeId, int productId)
        {
            try
            {
                if (OpenConnection())
                {
                    DataSet ds = new DataSet();
                    SqlCommand cmd = new SqlCommand();

                    string execSPName = "";

                    execSPName = string.Format("GetTaskWorkflow");
                    CheckEnterpriceConfiguration(execSPName);
                    cmd = new SqlCommand(execSPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // productId is sent as @ServiceTypeId. A call with two int arguments binds to
                    // this overload, while three arguments bind to the (long, long, bool) overload
                    // below.
                    cmd.Parameters.AddWithValue("@ServiceTypeId", productId);
                    cmd.Parameters.AddWithValue("@TaskTypeId", taskTypeId);

                    cmd.Connection = this.m_dbConnection;
                    this.m_daAdapt = new SqlDataAdapter(cmd);
                    this.m_daAdapt.Fill(ds);

                    cmd.Dispose();
                    this.m_daAdapt.Dispose();
                    return ds;

                }
                return null;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Get Task Workflow Execution by Id
        /// </summary>
        /// <returns></returns>
        public DataSet GetTaskWorflowExecutionByUserId(long taskId, int userId)
        {
            try
            {
                if (OpenConnection())
                {
                    DataSet ds = new DataSet();
                    SqlCommand cmd = new SqlCommand();

                    string execSPName = "";

                    execSPName = string.Format("GetTaskWorkflowByUserId");
                    CheckEnterpriceConfiguration(execSPName);
                    cmd = new SqlCommand(execSPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The lookup is keyed by the user and the task together; both values are typed
                    // by AddWithValue from the int and long arguments.
                    cmd.Parameters.AddWithValue("@userId", userId);
                    cmd.Parameters.AddWithValue("@taskId", taskId);

                    cmd.Connection = this.m_dbConnection;
                    this.m_daAdapt = new SqlDataAdapter(cmd);
                    this.m_daAdapt.Fill(ds);

                    cmd.Dispose();
                    this.m_daAdapt.Dispose();
                    return ds;

                }
                return null;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Gets Task Workflow by Activity Id
        /// </summary>
        /// <returns></returns>
        public DataSet GetTaskWorflowExecution(long workflowActivityId, long taskId, bool isDefault)
        {
            try
            {
                if (OpenConnection())
                {
                    DataSet ds = new DataSet();
                    SqlCommand cmd = new SqlCommand();

                    string execSPName = "";

                    execSPName = string.Format("GetTaskWorkflowByActivityId");
                    CheckEnterpriceConfiguration(execSPName);
                    cmd = new SqlCommand(execSPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@TaskId", taskId);
                    cmd.Parameters.AddWithValue("@ActivityId", workflowActivityId);
                    // isDefault is sent as a bit through AddWithValue, alongside the task and
                    // workflow activity ids.
                    cmd.Parameters.AddWithValue("@IsDefault", isDefault);

                    cmd.Connection = this.m_dbConnection;
                    this.m_daAdapt = new SqlDataAdapter(cmd);
                    this.m_daAdapt.Fill(ds);

                    cmd.Dispose();
                    this.m_daAdapt.Dispose();
                    return ds;

                }
                return null;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Get All Assigned users to Product and Entity
        /// </summary>
        /// <returns></returns>
        public DataSet GetEntityProductUsers(long entityId, int productId)
        {
            try
            {
                if (OpenConnection())
                {
                    DataSet ds = new DataSet();
                    SqlCommand cmd = new SqlCommand();

                    string execSPName = "";

                    execSPName = string.Format("GetEntityProductUsers");
                    CheckEnterpriceConfiguration(execSPName);
                    cmd = new SqlCommand(execSPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // productId is sent as @ServiceTypeId, the same mapping used by
                    // GetTaskWorflowExecution, together with the entity id.
                    cmd.Parameters.AddWithValue("@ServiceTypeId", productId);
                    cmd.Parameters.AddWithValue("@EntityId", entityId);

                    cmd.Connection = this.m_dbConnection;
                    this.m_daAdapt = new SqlDataAdapter(cmd);
                    this.m_daAdapt.Fill(ds);

                    cmd.Dispose();
                    this.m_daAdapt.Dispose();
                    return ds;

                }
                return null;
            }
            catch (Exception loEx)
            {
                throw loEx;
            }
            finally
            {
                this.CloseConnection();
            }
        }
        #endregion
    }
}

/*
 * Runs SQL Server stored procedures for task types, task workflows, audits, supervisors, feedback
 * and mast settings, and user registration, with one public method per procedure. Every method
 * follows the same sequence: OpenConnection, build a StoredProcedure SqlCommand on the shared
 * m_dbConnection, execute it, and call CloseConnection in a finally block. Results come back as a
 * DataTable from Execute, as a DataSet filled through the shared m_daAdapt field, as an output
 * parameter, or as an echoed input id. When OpenConnection returns false, the database is not
 * touched and the method returns null, 0 or false instead. Paged lookups also hand the procedure's
 * total row count back through a ref recordCount argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace LORLARIA.Data
{
    public partial class DLADOConnection: BaseData
    {
        #region Task Type

        public int DeleteTasktype(long Id, long taskTypeId, int ProductID)
        {
            try
            {
                if (OpenConnection())
                {

                    string sql = "";
                    sql = string.Format("udp_deleteTasktypeDetail");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);

                    oSqlCommand.CommandType = CommandType.StoredProcedure;

                    oSqlCommand.Parameters.Add("@ID", SqlDbType.BigInt).Value = Id;

                    oSqlCommand.Parameters.Add("@TaskTypeId", SqlDbType.BigInt).Value = taskTypeId;

                    oSqlCommand.Parameters.Add("@ProductID", SqlDbType.BigInt).Value = ProductID;

                    // @Msg is output-only, so no input value is sent for it. Its DbType of Int32
                    // is what lets the boxed result below be unboxed as int.
                    SqlParameter parameter = new SqlParameter();
                    parameter.ParameterName = "@Msg";
                    parameter.Direction = ParameterDirection.Output;
                    parameter.DbType = DbType.Int32;
                    oSqlCommand.Parameters.Add(parameter);

                    oSqlCommand.ExecuteNonQuery();

                    // The procedure must assign @Msg. If @Msg is left NULL, the value is DBNull,
                    // the unboxing cast throws InvalidCastException, and the catch block rethrows
                    // it.
                    return (int)oSqlCommand.Parameters["@Msg"].Value;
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
                // Runs on every path: after a return value has been computed, after an exception,
                // and when OpenConnection returned false. Each call therefore ends with
                // CloseConnection exactly once.
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the task types of one business vertical as the table Execute builds from the
        /// procedure's result. It returns null when the connection cannot be opened, so callers
        /// must check for null before reading Rows.
        /// </summary>
        public DataTable GetAllTaskType(long verticalId)
        {
            try
            {
                if (OpenConnection())
                {

                    string sql = "";
                    sql = string.Format("udp_GetallTaskType");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);

                    oSqlCommand.CommandType = CommandType.StoredProcedure;

                    oSqlCommand.Parameters.Add("@businessVerticalId", SqlDbType.BigInt).Value = verticalId;

                    return Execute(oSqlCommand);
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
                CloseConnection();
            }
        }

        /// <summary>
        /// To get task Workflow details as per tasktype.
        /// </summary>
        public DataTable GetallProductWorkflowdetails(int clientId, int languageId, int verticalId, int UserID, int pageSize, int pageIndex, ref long recordCount, int ProductID)
        {
            // Fetches one page of product workflow rows. pageSize and pageIndex pass straight
            // through to the procedure, along with client, language, vertical, user and product
            // ids. The procedure's total match count comes back through @recordCount into the ref
            // argument. For example, 45 matches with pageSize 20 lets a caller show three pages.
            try
            {
                if (OpenConnection())
                {
                    string sql = "";
                    sql = string.Format("udp_GetallProductWorkflowdetails");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);

                    oSqlCommand.CommandType = CommandType.StoredProcedure;
                    oSqlCommand.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    oSqlCommand.Parameters.Add("@languageId", SqlDbType.Int).Value = languageId;
                    oSqlCommand.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    oSqlCommand.Parameters.Add("@UserId", SqlDbType.Int).Value = UserID;
                    oSqlCommand.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    oSqlCommand.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    oSqlCommand.Parameters.Add("@ProductID", SqlDbType.Int).Value = ProductID;




                    // recordCount is written only on this branch. When OpenConnection fails, the
                    // caller's value is left unchanged and null is returned instead of a table.
                    SqlParameter recordCountParameter = new SqlParameter();
                    recordCountParameter.ParameterName = "@recordCount";
                    recordCountParameter.Direction = ParameterDirection.Output;
                    recordCountParameter.DbType = DbType.Int64;
                    oSqlCommand.Parameters.Add(recordCountParameter);
                    DataTable dtResult = Execute(oSqlCommand);

                    // This is read only after Execute has returned, because SQL Server delivers
                    // output parameter values after the result rows have been consumed. If
                    // @recordCount is NULL, Convert.ToInt64 receives DBNull and throws
                    // InvalidCastException.
                    recordCount = Convert.ToInt64(recordCountParameter.Value);

                    return dtResult;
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
                CloseConnection();
            }
        }

        /// <summary>
        /// To Get All Info For tasktype
        /// </summary>
        public DataTable GetTasktypedetails(long ID, int ProductID, long? ID_PI_TaskType)
        {
            // Returns the detail rows for one task type, selected by ID and ProductID and further
            // keyed by the optional ID_PI_TaskType. All three values are bound as SqlDbType.Int
            // parameters. The result is Execute's table, or null without a connection.
            try
            {

                if (OpenConnection())
                {
                    string sql = "";
                    sql = string.Format("udp_GetTasktypedetails");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);

                    oSqlCommand.CommandType = CommandType.StoredProcedure;
                    oSqlCommand.Parameters.Add("@ID", SqlDbType.Int).Value = ID;
                    oSqlCommand.Parameters.Add("@ProductID", SqlDbType.Int).Value = ProductID;

                    oSqlCommand.Parameters.Add("@ID_PI_TaskType", SqlDbType.Int).Value = ID_PI_TaskType;

                    return Execute(oSqlCommand);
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
                CloseConnection();
            }
        }

        /// <summary>
        /// To get GoToConfiguration
        /// </summary>
        public DataTable GetGoToConfiguredStatus(long taskWorkFlowId)
        {
            // Returns the go-to configuration rows recorded for a single task workflow id, exactly
            // as the procedure yields them. It returns null if the connection could not be opened.
            try
            {
                if (OpenConnection())
                {
                    String sql = "";
                    sql = String.Format("udp_GetTaskWorkFlowGoToConfigurations");
                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;
                    oSqlCommand.Parameters.Add("@taskWorkFlowId", SqlDbType.BigInt).Value = taskWorkFlowId;
                    DataTable dt = Execute(oSqlCommand);
                    return dt;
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
                CloseConnection();
            }
        }

        /// <summary>
        /// To get status is aprroval status for the TASK  execution
        /// </summary>
        public DataTable GetTaskWorkFlowExecutionStatusDetails(long statuId, long taskWorkFlowExecutionDetailsId)
        {
            // Looks up the execution status rows for a pair of values: a status id and one task
            // workflow execution detail id. Both are sent as BigInt. The table is returned
            // unchanged, or null without a connection.
            try
            {
                if (OpenConnection())
                {
                    String sql = "";
                    sql = String.Format("udp_GetTaskWorkFlowExecutionStatusDetails");
                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;
                    oSqlCommand.Parameters.Add("@statusId", SqlDbType.BigInt).Value = statuId;
                    oSqlCommand.Parameters.Add("@taskWorkFlowExecutionDetailsId", SqlDbType.BigInt).Value = taskWorkFlowExecutionDetailsId;
                    DataTable dt = Execute(oSqlCommand);

                    return dt;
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
                CloseConnection();
            }
        }
        #endregion

        /// <summary>
        /// Returns the duration rows the procedure produces for a single project id. It returns
        /// null when OpenConnection fails.
        /// </summary>
        public DataTable GetDuration(int ProjectId)
        {
            try
            {
                if (OpenConnection())
                {
                    string sql = "";
                    sql = string.Format("udp_getDuration");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;
                    oSqlCommand.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    return Execute(oSqlCommand);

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
                CloseConnection();
            }
        }



        #region Type Of Audit for InitiateAudit
        /// <summary>
        /// Takes no arguments and returns the procedure's list of audit types as a table. It
        /// returns null when the connection cannot be opened.
        /// </summary>
        public DataTable GetAllAuditType()
        {
            try
            {
                if (OpenConnection())
                {

                    string sql = "";
                    sql = string.Format("udp_getTypeofAudit");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;

                    return Execute(oSqlCommand);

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
                CloseConnection();
            }
        }
        #endregion Type Of Audit for InitiateAudit

        /// <summary>
        /// Sends the project and user ids to the audit status procedure.
        /// </summary>
        public int SaveAuditProjectStatus(int ProjectID, int UserID)
        {
            try
            {
                if (OpenConnection())
                {

                    string sql = "";
                    sql = string.Format("udp_updateAuditStatus");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;

                    oSqlCommand.Parameters.Add("@projectId", SqlDbType.Int).Value = ProjectID;
                    oSqlCommand.Parameters.Add("@userId", SqlDbType.Int).Value = UserID;

                    // Execute is called only for its side effect; the table it produces is
                    // discarded.
                    Execute(oSqlCommand);
                    // On success the method echoes ProjectID back rather than anything the
                    // procedure reports.
                    return ProjectID;

                }
                else
                {
                    return 1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// To get all the ImmediateSupervisors
        /// </summary>
        public DataTable GetAllImmediateSupervisor(int EmployeeId, long EntityID)
        {
            // Returns the immediate supervisor rows for one employee within one entity, or null
            // without a connection. EntityID arrives as a long but is bound as SqlDbType.Int.
            try
            {
                if (OpenConnection())
                {

                    string sql = "";
                    sql = string.Format("udp_ImmediateSupervisor");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;

                    oSqlCommand.Parameters.Add("@EmployeeId", SqlDbType.Int).Value = EmployeeId;

                    oSqlCommand.Parameters.Add("@EntityId", SqlDbType.Int).Value = EntityID;

                    return Execute(oSqlCommand);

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
                CloseConnection();
            }
        }

        /// <summary>
        /// Records an approver status for a project together with the audit type, the audit scope
        /// text and a redirect Guid. On success it returns the ProjectId that was passed in. It
        /// returns 0 when the connection cannot be opened.
        /// </summary>
        public int SaveProjectApproverStatus(int ProjectId, string Status, long TypeofAudit, string scopeofAudit, Guid AuditUniqueId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand oSqlCommand = new SqlCommand("udp_projectApproverStatus", m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;
                    oSqlCommand.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;


                    // @Status is declared NVarChar with no size, so ADO.NET sizes the parameter
                    // from the length of the string it is given.
                    oSqlCommand.Parameters.Add("@Status", SqlDbType.NVarChar).Value = Status;

                    oSqlCommand.Parameters.Add("@TypeofAudit", SqlDbType.BigInt).Value = TypeofAudit;

                    oSqlCommand.Parameters.Add("@scopeofAudit", SqlDbType.VarChar).Value = scopeofAudit;

                    // The Guid goes to the procedure as a uniqueidentifier named
                    // @AuditRedirectGUID. The procedure does not see the C# parameter name
                    // AuditUniqueId.
                    oSqlCommand.Parameters.Add("@AuditRedirectGUID", SqlDbType.UniqueIdentifier).Value = AuditUniqueId;


                    oSqlCommand.ExecuteNonQuery();
                    return ProjectId;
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
                CloseConnection();
            }
        }

        /// <summary>
        /// To save approver details
        /// </summary>
        public bool UpdateUserEntity(int ProjectId, int userID, int CreatorUserId)
        {
            // Links an employee to a project on behalf of a creator user. It returns true once the
            // procedure has run, and false when the connection cannot be opened.
            try
            {
                if (OpenConnection())
                {
                    string sql = "";

                    sql = string.Format("udp_InsertUserEntity");
                    // CheckEnterpriceConfiguration receives the procedure name before the command
                    // is built from that same string.
                    CheckEnterpriceConfiguration(sql);
                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;
                    oSqlCommand.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    oSqlCommand.Parameters.Add("@EmployeeId", SqlDbType.Int).Value = userID;
                    oSqlCommand.Parameters.Add("@CreatorUserId", SqlDbType.Int).Value = CreatorUserId;

                    // The scalar result is discarded. The true below means only that the call
                    // completed without throwing.
                    oSqlCommand.ExecuteScalar();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }
        }

        public long SaveSupervisorDetails(long BPMExecutionID, int[] ImmediateSupervisors)
        {

            try
            {
                if (OpenConnection())
                {
                    string sql = "udp_InsertSupervisorExecution";
                    System.Data.DataTable dt = new System.Data.DataTable();

                    // The table has a single untyped column. ADO.NET maps DataTable columns to the
                    // procedure's table type by position, so this column lines up with that type's
                    // first column.
                    dt.Columns.Add("EmployeeID");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.Parameters.Add("@BPMExecutionID", SqlDbType.Int).Value = BPMExecutionID;

                    // Each supervisor id becomes one row. For example, {12, 40} yields two rows,
                    // and an empty array sends an empty table. A null array throws at Length
                    // before the procedure is called.
                    for (int i = 0; i < ImmediateSupervisors.Length; i++)
                    {
                        dt.Rows.Add(ImmediateSupervisors[i]);
                    }

                    // Because the value is a DataTable, AddWithValue infers SqlDbType.Structured.
                    // @SupervisorArray therefore reaches the procedure as a table-valued
                    // parameter.
                    oSqlCommand.Parameters.AddWithValue("@SupervisorArray", dt);

                    oSqlCommand.CommandText = "udp_InsertSupervisorExecution";

                    oSqlCommand.CommandType = CommandType.StoredProcedure;

                    // This output parameter is declared as Int64, so the boxed value below unboxes
                    // directly to long.
                    SqlParameter parameterMsg = new SqlParameter();
                    parameterMsg.ParameterName = "@BPMSupervisorExecutionID";
                    parameterMsg.Direction = ParameterDirection.Output;
                    parameterMsg.DbType = DbType.Int64;
                    oSqlCommand.Parameters.Add(parameterMsg);

                    oSqlCommand.ExecuteNonQuery();



                    // If the procedure leaves @BPMSupervisorExecutionID NULL, the cast of DBNull
                    // throws InvalidCastException.
                    return (long)oSqlCommand.Parameters["@BPMSupervisorExecutionID"].Value;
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
                CloseConnection();
            }
        }

        /// <summary>
        /// Adds an enterprise menu entry for a client, a ID_WELMERIA_UI value and a business
        /// vertical. Each long is sent through AddWithValue, which infers BigInt from the long
        /// type.
        /// </summary>
        public long InsertEnterpriseMenu(long clientID, long ID_WELMERIA_UI, long businessVerticalID)
        {
            try
            {
                if (OpenConnection())
                {

                    string sql = string.Format("udp_InsertEnterpriseMenu");
                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;
                    oSqlCommand.Parameters.AddWithValue("@clientID", clientID);
                    oSqlCommand.Parameters.AddWithValue("@ID_WELMERIA_UI", ID_WELMERIA_UI);
                    oSqlCommand.Parameters.AddWithValue("@businessVerticalID", businessVerticalID);
                    oSqlCommand.ExecuteNonQuery();
                    // Both branches return 0, so the return value does not carry an outcome. A
                    // failure inside the procedure surfaces only as an exception.
                    return 0;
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
                CloseConnection();
            }
        }

        /// <summary>
        /// Fetches annexure report rows for a project and a site URL. It returns null without a
        /// connection.
        /// </summary>
        public DataTable GetAnnuxureReport(long ProjectID, string SiteURL)
        {
            try
            {
                if (OpenConnection())
                {

                    string sql = string.Format("udp_GetIsAnnexureReport");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);

                    oSqlCommand.CommandType = CommandType.StoredProcedure;

                    oSqlCommand.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectID;

                    // A size of -1 declares the parameter as nvarchar(max), so the URL is not cut
                    // to a fixed length however long it is.
                    oSqlCommand.Parameters.Add("@SiteURL", SqlDbType.NVarChar, -1).Value = SiteURL;

                    return Execute(oSqlCommand);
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
                CloseConnection();
            }
        }

        /// <summary>
        /// To update the project start date
        /// </summary>
        public bool UpdateProjectStartDate(int ProjectId, long bulkSheduleId)
        {
            // Sends a project id and a bulk schedule id to the start-date procedure. As in
            // UpdateUserEntity, the procedure name is first passed to
            // CheckEnterpriceConfiguration. The method returns true after the procedure runs, or
            // false without a connection.
            try
            {
                if (OpenConnection())
                {
                    string sql = "";
                    sql = string.Format("udp_insertprojectStartDate");
                    CheckEnterpriceConfiguration(sql);
                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;
                    oSqlCommand.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    oSqlCommand.Parameters.Add("@bulkSheduleId", SqlDbType.Int).Value = bulkSheduleId;
                    // The scalar result is discarded. Success is judged only by the absence of an
                    // exception.
                    oSqlCommand.ExecuteScalar();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }
        }

        public bool GetIsEnableNotificationForProduct(long productId)
        {
            try
            {
                if (OpenConnection())
                {
                    string sql = "";
                    sql = string.Format("udp_CheckNotificationForProduct");
                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;
                    oSqlCommand.Parameters.Add("@ProductID", SqlDbType.BigInt).Value = productId;
                    SqlParameter chkEnableNotification = new SqlParameter();
                    chkEnableNotification.ParameterName = "@chkEnableNotification";
                    chkEnableNotification.Direction = ParameterDirection.Output;
                    chkEnableNotification.DbType = DbType.Boolean;
                    oSqlCommand.Parameters.Add(chkEnableNotification);
                    oSqlCommand.ExecuteNonQuery();
                    // The procedure must set the flag. If it is left NULL, the cast of DBNull to
                    // bool throws InvalidCastException.
                    return (bool)oSqlCommand.Parameters["@chkEnableNotification"].Value;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }
        }


        /// <summary>
        /// To Get the Audit Schedule Details.
        /// </summary>
        public DataSet GetAuditScheduleDetails(int projectId)
        {
            // Returns every result set of the audit schedule procedure for one project as a
            // DataSet. Fill adds one table per result set, named Table, Table1 and so on in order.
            // The method returns null without a connection.
            try
            {
                if (OpenConnection())
                {
                    DataSet objDataSet = new DataSet();
                    SqlCommand sqlCommand = new SqlCommand();

                    string spname;

                    spname = string.Format("udp_GetAuditScheduleDetails");
                    CheckEnterpriceConfiguration(spname);


                    sqlCommand = new SqlCommand(spname, m_dbConnection);
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    sqlCommand.Parameters.AddWithValue("@ProjectId", projectId);
                    sqlCommand.Connection = m_dbConnection;
                    // m_daAdapt is an instance field, so the adapter lives on the object from this
                    // assignment until Dispose a few lines later.
                    m_daAdapt = new SqlDataAdapter(sqlCommand);
                    // The connection is already open at this point, and Fill leaves it open.
                    // CloseConnection in the finally block is what closes it.
                    m_daAdapt.Fill(objDataSet);
                    sqlCommand.Dispose();
                    m_daAdapt.Dispose();
                    return objDataSet;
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
                CloseConnection();
            }
        }


        public DataTable GetBranchLookup(int clientId, int languageId, int verticalId, int userId, long? orgHierarchyParentId, string filterCondition, int pageSize, int pageIndex, long? parentId, ref long recordCount)
        {
            // Pages through the org hierarchy lookup for a client, vertical and user, filtered by
            // filterCondition. It returns the page's rows and writes the total match count into
            // recordCount.
            try
            {

                if (OpenConnection())
                {
                    string sql = "";
                    sql = string.Format("USP_OrgHierarchyLookup");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;

                    oSqlCommand.Parameters.Add("@businessverticalId", SqlDbType.Int).Value = verticalId;

                    oSqlCommand.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;



                    oSqlCommand.Parameters.Add("@userId", SqlDbType.Int).Value = userId;

                    // A null parentId is sent as 0; for example, parentId null gives @parentId =
                    // 0. Any other value passes through unchanged.
                    oSqlCommand.Parameters.Add("@parentId", SqlDbType.BigInt).Value = parentId ?? 0;


                    // filterCondition is passed to the procedure exactly as received, as an
                    // NVarChar sized from its length.
                    oSqlCommand.Parameters.Add("@filterCondition", SqlDbType.NVarChar).Value = filterCondition;
                    oSqlCommand.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    oSqlCommand.Parameters.Add("@pageIndex", SqlDbType.BigInt).Value = pageIndex;
                    SqlParameter recordCountParameter = new SqlParameter();
                    recordCountParameter.ParameterName = "@recordCount";
                    recordCountParameter.Direction = ParameterDirection.Output;
                    recordCountParameter.DbType = DbType.Int64;
                    oSqlCommand.Parameters.Add(recordCountParameter);


                    DataTable dtResult = Execute(oSqlCommand);

                    // This is read after Execute, once the rows have been consumed. A NULL output
                    // makes Convert.ToInt64 throw. recordCount is untouched on the branch without
                    // a connection.
                    recordCount = Convert.ToInt64(recordCountParameter.Value);

                    return dtResult;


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
                CloseConnection();
            }
        }


        /// <summary>
        /// To Get All Entity Task List.
        /// </summary>
        public DataSet GetEntityTaskListBO(int userId, int businessVerticalsId, long entityId, long productId,
            string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            // Returns the paged entity task list as a DataSet, filtered by user, vertical, entity,
            // product and filterCondition. The total row count is written to the ref recordCount.
            try
            {
                if (OpenConnection())
                {
                    DataSet objDataSet = new DataSet();
                    SqlCommand sqlCommand = new SqlCommand();

                    string spname;

                    spname = string.Format("udp_GetEntityTaskList_BO_sel_Paging");
                    CheckEnterpriceConfiguration(spname);


                    sqlCommand = new SqlCommand(spname, m_dbConnection);
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    // AddWithValue first stores the SqlDbType enum value as the parameter's value.
                    // .Value then replaces it with userId, so the parameter carries userId and its
                    // type is inferred from that final int. The same pattern repeats for the other
                    // parameters below that use .Value.
                    sqlCommand.Parameters.AddWithValue("@userId", SqlDbType.Int).Value = userId;
                    sqlCommand.Parameters.AddWithValue("@BusinessVerticalId", SqlDbType.Int).Value = businessVerticalsId;
                    sqlCommand.Parameters.AddWithValue("@entityId", entityId);
                    sqlCommand.Parameters.AddWithValue("@productId", productId);
                    sqlCommand.Parameters.AddWithValue("@filterCondition", SqlDbType.NVarChar).Value = filterCondition;
                    sqlCommand.Parameters.AddWithValue("@pageSize", SqlDbType.Int).Value = pageSize;
                    sqlCommand.Parameters.AddWithValue("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    SqlParameter parameterRecordCount = new SqlParameter();
                    parameterRecordCount.ParameterName = "@recordCount";
                    parameterRecordCount.Direction = ParameterDirection.Output;
                    parameterRecordCount.DbType = DbType.Int64;
                    sqlCommand.Parameters.Add(parameterRecordCount);

                    sqlCommand.Connection = m_dbConnection;
                    m_daAdapt = new SqlDataAdapter(sqlCommand);
                    m_daAdapt.Fill(objDataSet);


                    // Fill has read every result set and closed its reader by this point, so
                    // @recordCount already holds the procedure's value. A NULL value throws in
                    // Convert.ToInt64.
                    recordCount = Convert.ToInt64(parameterRecordCount.Value);

                    sqlCommand.Dispose();
                    m_daAdapt.Dispose();
                    return objDataSet;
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
                CloseConnection();
            }
        }


        #region PP-Assign task Answer

        /// <summary>
        /// To Get Task Type
        /// </summary>
        public int GetTaskType(long anwerId)
        {
            // Maps an answer id to its task type id, which the procedure returns through the Int32
            // output @Result. It returns 0 when the connection cannot be opened.
            try
            {
                if (OpenConnection())
                {
                    string sql = "";
                    sql = string.Format("udp_GetTaskTypeId");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;
                    oSqlCommand.CommandType = CommandType.StoredProcedure;

                    oSqlCommand.Parameters.Add("@answerId", SqlDbType.BigInt).Value = anwerId;
                    SqlParameter parameter = new SqlParameter();
                    parameter.ParameterName = "@Result";
                    parameter.Direction = ParameterDirection.Output;
                    parameter.DbType = DbType.Int32;
                    oSqlCommand.Parameters.Add(parameter);

                    oSqlCommand.ExecuteNonQuery();

                    // If @Result is left NULL, unboxing DBNull to int throws InvalidCastException.
                    return (int)oSqlCommand.Parameters["@Result"].Value;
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
                CloseConnection();
            }
        }

        #endregion PP-Assign task Answer

        #region GRC-Feedback

        /// <summary>
        /// To Update feedback module
        /// </summary>
        public long UpdateFeedbackModule(int clientID, int verticalId, bool EnableFeedbackModule, string FeedbackGUIDKey)
        {
            // retID is preset to the client id and returned unchanged once the procedure has run.
            // Callers therefore get their own clientID back on success and 0 when no connection
            // could be opened.
            long retID = clientID;
            try
            {


                if (OpenConnection())
                {
                    string sql = "";
                    sql = string.Format("udp_UpdateFeedbackModule");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;

                    oSqlCommand.Parameters.Add("@clientID", SqlDbType.BigInt).Value = clientID;

                    oSqlCommand.Parameters.Add("@verticalId", SqlDbType.VarChar).Value = verticalId;
                    oSqlCommand.Parameters.Add("@EnableFeedbackModule", SqlDbType.VarChar).Value = EnableFeedbackModule;
                    oSqlCommand.Parameters.Add("@FeedbackGUIDKey", SqlDbType.VarChar).Value = FeedbackGUIDKey;
                    oSqlCommand.ExecuteNonQuery();
                    return retID;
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
                CloseConnection();
            }
        }
        /// <summary>
        /// To Get Feedback Details
        /// </summary>
        public DataTable GetFeedbackModule(int clientID, int verticalId)
        {
            // Returns the feedback module settings for a client and vertical. It returns null
            // without a connection.
            try
            {
                if (OpenConnection())
                {
                    string sql = "";
                    sql = string.Format("udp_GetFeedbackModuleDetails");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;

                    oSqlCommand.Parameters.Add("@clientID", SqlDbType.BigInt).Value = clientID;

                    oSqlCommand.Parameters.Add("@verticalId", SqlDbType.BigInt).Value = verticalId;

                    DataTable dataTable = Execute(oSqlCommand);
                    // An empty result gets one row whose columns are all DBNull. A caller reading
                    // Rows[0] then finds a row instead of an IndexOutOfRangeException, but must
                    // still handle DBNull fields.
                    if (dataTable.Rows.Count == 0)
                    {
                        dataTable.Rows.Add();
                    }
                    return dataTable;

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
                CloseConnection();
            }
        }
        #endregion GRC-Feedback




        #region PP-INTRO

        /// <summary>
        /// To Get Mast Values
        /// </summary>
        public DataTable GetMastDefault(int clientID, int verticalId)
        {
            // Returns the mast type defaults for a client and vertical, or null without a
            // connection.
            try
            {
                if (OpenConnection())
                {
                    string sql = "";
                    sql = string.Format("udp_getMastType");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);
                    oSqlCommand.CommandType = CommandType.StoredProcedure;

                    oSqlCommand.Parameters.Add("@clientID", SqlDbType.BigInt).Value = clientID;

                    oSqlCommand.Parameters.Add("@verticalId", SqlDbType.BigInt).Value = verticalId;

                    DataTable dataTable = Execute(oSqlCommand);
                    // As in GetFeedbackModule, an empty result gains a single all-DBNull row, so
                    // the table returned after a successful call has at least one row.
                    if (dataTable.Rows.Count == 0)
                    {
                        dataTable.Rows.Add();
                    }
                    return dataTable;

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
                CloseConnection();
            }
        }
        #endregion PP-INTRO

        #region PP-Registrations


        public long SaveRegisteredUsers(long ID, string fullName, string companyName, string email, string mobileNumber, String password, Guid GuID)
        {
            // This stays 0 and is returned unchanged when OpenConnection fails.
            long retregistrationId = 0;
            try
            {
                if (OpenConnection())
                {

                    string sql = string.Format("udp_SaveUserRegistration");

                    SqlCommand oSqlCommand = new SqlCommand(sql, m_dbConnection);

                    oSqlCommand.CommandType = CommandType.StoredProcedure;

                    // AddWithValue infers each SQL type from the CLR type: long becomes BigInt,
                    // string becomes NVarChar and Guid becomes UniqueIdentifier.
                    oSqlCommand.Parameters.AddWithValue("@Id", ID);

                    oSqlCommand.Parameters.AddWithValue("@FullName", fullName);
                    oSqlCommand.Parameters.AddWithValue("@CompanyName", companyName);
                    oSqlCommand.Parameters.AddWithValue("@Email", email);
                    oSqlCommand.Parameters.AddWithValue("@PhoneNo", mobileNumber);
                    oSqlCommand.Parameters.AddWithValue("@Password", password);
                    oSqlCommand.Parameters.AddWithValue("@GUID", GuID);

                    SqlParameter parameter = new SqlParameter();
                    parameter.ParameterName = "@registrationId";
                    parameter.Direction = ParameterDirection.Output;
                    parameter.DbType = DbType.Int64;
                    oSqlCommand.Parameters.Add(parameter);

                    oSqlCommand.ExecuteNonQuery();
                    // The output is declared Int64, so the boxed value unboxes to long. If the
                    // procedure leaves it NULL, the cast throws InvalidCastException.
                    retregistrationId = (long)oSqlCommand.Parameters["@registrationId"].Value;
                    return retregistrationId;

                }
                else
                {
                    return retregistrationId;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }

        }


        /// <summary>
        ///  To Check RegistrationMail  Exists Or Not 
        /// </summary>
        public int CheckRegistrationMailExists(string Mail)
        {

            // ExecuteScalar returns the first column of the first row. If the procedure returns no
            // rows, the result is null and Convert.ToInt32 turns it into 0, the same value
            // returned without a connection. A DBNull in that cell throws InvalidCastException
            // instead.
            try
            {
                if (OpenConnection())
                {
                    string SpName = "CheckRegistrationMailExists";
                    SqlCommand sqlCommand = new SqlCommand(SpName, m_dbConnection);
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    sqlCommand.Parameters.Add(new SqlParameter("@Mail", Mail));
                    return (Convert.ToInt32(sqlCommand.ExecuteScalar()));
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
                CloseConnection();
            }

        }

        /// <summary>
        ///  To Check RegistrationMail  Verified Or Not 
        /// </summary>
        public int CheckRegistrationMailVerified(string Mail)
        {

            // Uses the same scalar pattern as CheckRegistrationMailExists, applied to the
            // verification procedure. No rows and a failed connection both come back as 0.
            try
            {
                if (OpenConnection())
                {
                    string SpName = "CheckRegistrationMailVerified";
                    SqlCommand sqlCommand = new SqlCommand(SpName, m_dbConnection);
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    sqlCommand.Parameters.Add(new SqlParameter("@Mail", Mail));
                    return (Convert.ToInt32(sqlCommand.ExecuteScalar()));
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
                CloseConnection();
            }

        }



        /// <summary>
        /// To Get RegistrationDetails for Email and UniqueId
        /// </summary>
        public DataSet GetUserRegistrationDetails(string Email, string UniqueId)
        {
            // Returns the registration details that match an email and a unique id as a DataSet,
            // with one table per result set. The procedure name is first passed to
            // CheckEnterpriceConfiguration. It returns null without a connection.
            try
            {
                if (OpenConnection())
                {
                    DataSet objDataSet = new DataSet();
                    SqlCommand sqlCommand = new SqlCommand();

                    string spname;

                    spname = string.Format("udp_GetUserRegistrationDetails");
                    CheckEnterpriceConfiguration(spname);


                    sqlCommand = new SqlCommand(spname, m_dbConnection);
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    sqlCommand.Parameters.AddWithValue("@Email", Email);
                    // UniqueId is a string here, so AddWithValue sends @GUID as nvarchar rather
                    // than uniqueidentifier.
                    sqlCommand.Parameters.AddWithValue("@GUID", UniqueId);
                    sqlCommand.Connection = m_dbConnection;
                    m_daAdapt = new SqlDataAdapter(sqlCommand);
                    m_daAdapt.Fill(objDataSet);
                    sqlCommand.Dispose();
                    m_daAdapt.Dispose();
                    return objDataSet;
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
                CloseConnection();
            }

        }


        /// <summary>
        /// To Get Checklist Answers Script
        /// </summary>
        public DataSet GetChecklistAnswers(long QuestionID, int clientId, int VerticalId, int freetext)
        {
            // Returns the answer list for one checklist question within a client and vertical as a
            // DataSet. The freetext integer is forwarded as @IsFreeText.
            try
            {
                if (OpenConnection())
                {
                    DataSet objDataSet = new DataSet();
                    SqlCommand sqlCommand = new SqlCommand();

                    string spname;

                    spname = string.Format("udp_getAnswerlist");
                    CheckEnterpriceConfiguration(spname);


                    sqlCommand = new SqlCommand(spname, m_dbConnection);
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    sqlCommand.Parameters.AddWithValue("@QuestionId", QuestionID);
                    sqlCommand.Parameters.AddWithValue("@ClientId", clientId);
                    sqlCommand.Parameters.AddWithValue("@VerticalId", VerticalId);
                    sqlCommand.Parameters.AddWithValue("@IsFreeText", freetext);
                    sqlCommand.Connection = m_dbConnection;
                    m_daAdapt = new SqlDataAdapter(sqlCommand);
                    m_daAdapt.Fill(objDataSet);
                    sqlCommand.Dispose();
                    m_daAdapt.Dispose();
                    return objDataSet;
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
                CloseConnection();
            }

        }


        /// <summary>
        /// To Create An Enterprise
        /// </summary>
        public DataSet EnterpriseCreation(string UniqueId)
        {
            // Runs the enterprise creation procedure for one registration key and returns every
            // result set it produces as a DataSet. It returns null when the connection cannot be
            // opened.
            try
            {
                if (OpenConnection())
                {
                    DataSet objDataSet = new DataSet();
                    SqlCommand sqlCommand = new SqlCommand();

                    string spname;

                    spname = string.Format("udp_EnterpriseCreation");
                    CheckEnterpriceConfiguration(spname);


                    sqlCommand = new SqlCommand(spname, m_dbConnection);
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    sqlCommand.Parameters.AddWithValue("@registrationKey", UniqueId);
                    sqlCommand.Connection = m_dbConnection;
                    m_daAdapt = new SqlDataAdapter(sqlCommand);
                    m_daAdapt.Fill(objDataSet);
                    sqlCommand.Dispose();
                    m_daAdapt.Dispose();
                    return objDataSet;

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
                CloseConnection();
            }
        }


        /// <summary>
        /// To Set Default Values Of User
        /// </summary>
        public void SetUserDefaultValues(int userId, int productId, long entityId, long objectId, long businessverticalId)
        {
            // Stores a user's default product, entity, object and business vertical. Nothing is
            // returned, and when OpenConnection fails the method does nothing beyond
            // CloseConnection.
            try
            {
                if (OpenConnection())
                {

                    SqlCommand oSqlCommand = new SqlCommand(string.Format("udp_SaveUserDefaultValues"), m_dbConnection);

                    oSqlCommand.CommandType = CommandType.StoredProcedure;
                    oSqlCommand.Parameters.AddWithValue("@UserId", userId);
                    oSqlCommand.Parameters.AddWithValue("@ProductId", productId);
                    oSqlCommand.Parameters.AddWithValue("@EntityId", entityId);
                    oSqlCommand.Parameters.AddWithValue("@ObjectId", objectId);
                    oSqlCommand.Parameters.AddWithValue("@BusinessVerticalId", businessverticalId);

                    // The affected-row count is ignored. A caller learns of a failure only through
                    // the rethrown exception.
                    oSqlCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }
        }
        #endregion
    }
}

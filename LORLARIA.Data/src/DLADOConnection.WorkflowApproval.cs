/*
 * Runs the workflow, review, approval, scheduling and export calls against SQL Server stored
 * procedures, as one part of the partial DLADOConnection class. Nearly every method follows the
 * same path. It calls OpenConnection and builds a StoredProcedure command on the shared
 * m_dbConnection field. It then runs the command one of three ways: ExecuteNonQuery and read its
 * output parameters, fill a DataSet through m_daAdapt, or hand it to the inherited Execute helper.
 * CloseConnection runs in a finally block. When OpenConnection reports false, each method returns
 * a fixed fallback (null, 0, 1, false or an empty string) without touching the database, and
 * exceptions are rethrown to the caller. GetProjectStatus is the one method that queries through
 * an entity context instead of the shared connection.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using LORLARIA.Entity;
using LORLARIA.Entity.CustomEntity;

namespace LORLARIA.Data
{
    public partial class DLADOConnection : BaseData
    {
        #region DataMembers

        /// <summary>
        /// Shared connection that every stored-procedure method here binds its SqlCommand to, right
        /// after OpenConnection returns true; CloseConnection in each finally block ends that use,
        /// so calls on one instance run as open, execute, close in sequence.
        /// </summary>
        public SqlConnection m_dbConnection;
        /// <summary>
        /// Reassigned by each DataSet-returning method to a new adapter for that call and disposed
        /// straight after Fill, so between calls it holds an already disposed adapter rather than a
        /// reusable one.
        /// </summary>
        public SqlDataAdapter m_daAdapt;

        #endregion
        #region Properties
        #endregion
        #region Methods

        /// <summary>
        /// Export incident table
        /// </summary>
        public Tuple<string, string> ViewExportIncidentTable(int clientId, int languageId, int verticalId, int userId, string ProjectIds, string SiteUrl)
        {
            // Both start empty but are overwritten from the output parameters before the only
            // return that uses them, so callers never see these initial values.
            string strO = "";
            string strh = "";
            try
            {
                // Everything that touches the database sits inside this branch; if OpenConnection
                // returns false the method skips the procedure entirely and returns null, while
                // the finally block still calls CloseConnection.
                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand(String.Format("udp_ExportIncidentTable"), m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    // The int arguments are sent as BigInt for these two parameters, a lossless
                    // widening, so any int value a caller passes is accepted.
                    command.Parameters.Add("@languageId", SqlDbType.BigInt).Value = languageId;
                    command.Parameters.Add("@verticalId", SqlDbType.BigInt).Value = verticalId;
                    command.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    // A size of -1 maps to nvarchar(max), so a long list of project ids in one
                    // string is not cut to a fixed length before it reaches the procedure.
                    command.Parameters.Add("@ProjectIds", SqlDbType.NVarChar, -1).Value = ProjectIds;
                    command.Parameters.Add("@siteURL", SqlDbType.NVarChar, -1).Value = SiteUrl;
                    SqlParameter ReturnValue = new SqlParameter();
                    // Variable-length output parameters need an explicit Size or ADO.NET rejects
                    // the command; -1 lets the procedure return headers and content of any length
                    // without truncation.
                    command.Parameters.Add("@headers", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    command.Parameters.Add("@content", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;

                    // Output parameter values are only filled in after ExecuteNonQuery completes,
                    // which is why the reads below must come after this call.
                    command.ExecuteNonQuery();
                    // If the procedure leaves either output NULL, Value is DBNull.Value and the
                    // string cast throws InvalidCastException, which reaches the caller through
                    // the catch block.
                    strh = (string)command.Parameters["@headers"].Value;
                    strO = (string)command.Parameters["@content"].Value;
                    // Item1 carries the headers and Item2 the content, the reverse of the order
                    // the two locals were declared in.
                    return Tuple.Create(strh, strO);
                }
                else
                {
                    // A null tuple means the connection could not be opened, not that the export
                    // was empty; an empty export would come back as a tuple of strings.
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success, on exception and on the null return alike, so the shared
                // connection is released on every path out of the method.
                CloseConnection();
            }
        }

        #region Project BPM

        /// <summary>
        /// Get Activities Users Details
        /// </summary>
        /// <param name="userId">User ID</param>
        /// <param name="entityId">Entity Id</param>
        public DataSet GetBPMActivityUserDetails(int userId, long entityId, int checkList, long activityId, int ProjectId, int IsAudit)
        {
            try
            {
                if (OpenConnection())
                {
                    // The procedure reads five parameters: checklist, entity, activity, audit flag
                    // and project.
                    SqlCommand command = new SqlCommand("udp_GetWorkflowUserDetails", m_dbConnection);

                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@checklistID", SqlDbType.Int).Value = checkList;
                    command.Parameters.Add("@EntityId", SqlDbType.BigInt).Value = entityId;
                    command.Parameters.Add("@activityId", SqlDbType.BigInt).Value = activityId;
                    // IsAudit is passed as an int rather than a bit, so callers pass the numeric
                    // flag value the procedure expects.
                    command.Parameters.Add("@IsAudit", SqlDbType.Int).Value = IsAudit;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;

                    DataSet ds = new DataSet();
                    command.Connection = m_dbConnection;
                    m_daAdapt = new SqlDataAdapter(command);
                    // The connection is already open here, so Fill leaves it open instead of
                    // opening and closing it itself; the finally block's CloseConnection is what
                    // releases it.
                    m_daAdapt.Fill(ds);
                    command.Dispose();
                    // Disposing the command and adapter does not affect the filled DataSet, which
                    // keeps its tables after both are gone.
                    m_daAdapt.Dispose();
                    // The DataSet holds one DataTable per result set the procedure returns, in the
                    // order the procedure produces them.
                    return ds;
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
        /// Fills a DataSet from udp_GetBulkWorkflowDetails for one checklist, following the same
        /// adapter steps as GetBPMActivityUserDetails: open, fill through m_daAdapt, dispose
        /// command and adapter, return, and close in finally; returns null when the connection
        /// cannot be opened.
        /// </summary>
        public DataSet GetChecklistWorkflow(int checkList)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand("udp_GetBulkWorkflowDetails", m_dbConnection);

                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@checklistID", SqlDbType.Int).Value = checkList;
                  

                    DataSet ds = new DataSet();
                    command.Connection = m_dbConnection;
                    m_daAdapt = new SqlDataAdapter(command);
                    m_daAdapt.Fill(ds);
                    command.Dispose();
                    m_daAdapt.Dispose();
                    return ds;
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

        public int DeleteWorkflow(long workflowID)
        {
            try
            {

                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand(String.Format("udp_deleteBPMWorkflow"), m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@workflowID", SqlDbType.BigInt).Value = workflowID;
                    SqlParameter ReturnValue = new SqlParameter();
                    ReturnValue.ParameterName = "@Msg";
                    ReturnValue.Direction = ParameterDirection.Output;
                    // DbType.Int32 makes the output arrive as a boxed int, matching the (int) cast
                    // on the return line.
                    ReturnValue.DbType = DbType.Int32;
                    command.Parameters.Add(ReturnValue);
                    command.ExecuteNonQuery();
                    // A NULL @Msg arrives as DBNull.Value and the unboxing cast throws
                    // InvalidCastException rather than returning 0.
                    return (int)command.Parameters["@Msg"].Value;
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
        /// Check if any one start the workflow
        /// </summary>
        /// <param name="workflowID">ID of the workflow</param>
        /// <returns>Boolean value</returns>
        public bool GetRevision(long workflowID)
        {
            try
            {

                if (OpenConnection())
                {
                    // Runs udp_checkRevision for the workflow and reads back the bit it sets in
                    // @checkRevision.
                    SqlCommand command = new SqlCommand(String.Format("udp_checkRevision"), m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@workflowID", SqlDbType.BigInt).Value = workflowID;
                    SqlParameter ReturnValue = new SqlParameter();
                    ReturnValue.ParameterName = "@checkRevision";
                    ReturnValue.Direction = ParameterDirection.Output;
                    ReturnValue.DbType = DbType.Boolean;
                    command.Parameters.Add(ReturnValue);
                    command.ExecuteNonQuery();
                    // The bit output unboxes to bool; a NULL output throws InvalidCastException
                    // instead of yielding false, so only a connection failure produces the false
                    // on the else branch.
                    return (bool)command.Parameters["@checkRevision"].Value;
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
        /// Check if the review all activity is available or not
        /// </summary>
        /// <param name="workflowID">ID of the workflow</param>
        /// <returns>Boolean value</returns>
        public bool GetReviewAll(long workflowID, long ActivityID, int ParentID)
        {
            try
            {

                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand(String.Format("udp_ReviewAll"), m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    // The workflowID argument is sent under the name @BPMDefinitionId, so the
                    // value callers pass as a workflow id is what the procedure treats as the
                    // definition id.
                    command.Parameters.Add("@BPMDefinitionId", SqlDbType.BigInt).Value = workflowID;
                    command.Parameters.Add("@ActivityId", SqlDbType.BigInt).Value = ActivityID;
                    command.Parameters.Add("@ParentID", SqlDbType.Int).Value = ParentID;

                    SqlParameter ReturnValue = new SqlParameter();
                    ReturnValue.ParameterName = "@checkReviewAll";
                    ReturnValue.Direction = ParameterDirection.Output;
                    ReturnValue.DbType = DbType.Boolean;
                    command.Parameters.Add(ReturnValue);
                    command.ExecuteNonQuery();
                    // True or false comes straight from the procedure's @checkReviewAll bit; false
                    // is also returned when the connection cannot be opened, and callers cannot
                    // tell the two apart from the value alone.
                    return (bool)command.Parameters["@checkReviewAll"].Value;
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
        /// Get Max Orders with respect to a level
        /// </summary>
        /// <param name="LevelId">Level ID Taken</param>
        /// <returns>Maximum Order Id</returns>
        public int GetMaxLevelOrder(long LevelId, long ProjectId, int ScheduleId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand(String.Format("udp_GetMaxLevelOrder"), m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@LevelId", SqlDbType.BigInt).Value = LevelId;
                    // ProjectId is a long here and sent as BigInt, while other project methods in
                    // this file take and send it as Int.
                    command.Parameters.Add("@ProjectId", SqlDbType.BigInt).Value = ProjectId;
                    command.Parameters.Add("@ScheduleId", SqlDbType.Int).Value = ScheduleId;
                    SqlParameter ReturnValue = new SqlParameter();
                    ReturnValue.ParameterName = "@MaxLevelOrder";
                    ReturnValue.Direction = ParameterDirection.Output;
                    ReturnValue.DbType = DbType.Int32;
                    command.Parameters.Add(ReturnValue);
                    command.ExecuteNonQuery();
                    // Returns the order value the procedure computes for this level, project and
                    // schedule; 0 is returned when no connection is available, which shares the
                    // value with a real result of 0.
                    return (int)command.Parameters["@MaxLevelOrder"].Value;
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
        /// Geth LevelGuid for respective query
        /// </summary>
        /// <param name="LevelId">Level Id to which it is connected</param>
        /// <param name="LevelOrder">order of the level to which it is connected to</param>
        /// <returns>Level GUID</returns>
        public DataTable GetLevelGuid(long LevelId, int ScheduleId, int LevelOrder)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand(String.Format("udp_GetLevelguid"), m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    // Both ScheduleId and LevelOrder are int and sit next to each other in the
                    // signature, so a call that swaps them still compiles; the parameters bind by
                    // the names given here, not by position.
                    command.Parameters.Add("@LevelId", SqlDbType.BigInt).Value = LevelId;
                    command.Parameters.Add("@ScheduleId", SqlDbType.Int).Value = ScheduleId;
                    command.Parameters.Add("@LevelOrder", SqlDbType.Int).Value = LevelOrder;


                    // Execute is called inside the try, so CloseConnection in finally runs only
                    // after the returned table has been produced.
                    return this.Execute(command);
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
        /// Update Question Disagree Data
        /// </summary>
        /// <param name="QuestionId">Question ID</param>
        /// <returns>Question ID</returns>
        public Int64 updateDisagree(long QuestionId, int userID, bool IsDisAgree, int agendamentorId)
        {
            try
            {
                // The id passed in is copied before the connection opens and is returned unchanged
                // on success, so the return value confirms the call completed rather than carrying
                // anything the procedure produced.
                Int64 qId = QuestionId;
                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand(String.Format("udp_updateDisAgree"), m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@QuestionId", SqlDbType.BigInt).Value = QuestionId;
                    command.Parameters.Add("@DisAgreeBy", SqlDbType.Int).Value = userID;
                    // The bool is sent as a bit: true marks the question as disagreed, false
                    // clears it, and the value is stored against the user and schedule passed
                    // alongside it.
                    command.Parameters.Add("@DisAgree", SqlDbType.Bit).Value = IsDisAgree;
                    command.Parameters.Add("@AgendamentorId", SqlDbType.Int).Value = agendamentorId;
                    command.ExecuteNonQuery();
                    return qId;
                }
                else
                {
                    // 0 signals that the connection could not be opened; success returns the
                    // question id, which callers can compare against 0.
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
        /// Agree All
        /// </summary>
        /// <param name="AgendamentorID">Schedule ID</param>
        /// <returns>Schedule ID</returns>
        public int AgreeAll(int AgendamentorID, int projectId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand(String.Format("udp_AgreeAll"), m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@AgendamentorID", SqlDbType.Int).Value = AgendamentorID;
                    command.Parameters.Add("@ProjectID", SqlDbType.Int).Value = projectId;
                    command.ExecuteNonQuery();
                    // udp_AgreeAll returns nothing to this method; the schedule id is echoed back
                    // so a non-zero result means the procedure ran.
                    return AgendamentorID;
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
        #region WorkflowActivityExecution
        /// <summary>
        /// Records a status code and observation for one activity through
        /// udp_UpdateBPMAExecutionstatus, stamping both the modified and actual completion dates
        /// with the current time. Returns 1 when the command runs and 0 when the connection cannot
        /// be opened; procedure errors surface as exceptions rather than as a return code.
        /// </summary>
        public int UpdateExecutionActivityStatus(string StatusCode, long ActivityID, string observation, int UserID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand(String.Format("udp_UpdateBPMAExecutionstatus"), m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    // NVarChar without a size lets ADO.NET size the parameter from the value it is
                    // given, so long observations are not cut to a preset length.
                    command.Parameters.Add("@StatusCode", SqlDbType.NVarChar).Value = StatusCode;
                    command.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = ActivityID;
                    command.Parameters.Add("@Observation", SqlDbType.NVarChar).Value = observation;
                    command.Parameters.Add("@ModifiedUserId", SqlDbType.Int).Value = UserID;
                    // DateTime.Now is the local clock of the machine running this code, not the
                    // database server's, and the two reads on these lines can differ by a few
                    // ticks.
                    command.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = DateTime.Now;
                    command.Parameters.Add("@ActualCompletedDate", SqlDbType.DateTime).Value = DateTime.Now;
                    SqlParameter ReturnValue = new SqlParameter();
                    command.ExecuteNonQuery();
                    return 1;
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
        public int DeleteWorkfloActivity(long WorkFlowActivityID,long workflowID)
        {
            try
            {

                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand(String.Format("udp_deleteBPMWorkflowActivity"), m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@workFlowActivityID", SqlDbType.BigInt).Value = WorkFlowActivityID;
                    command.Parameters.Add("@workflowID", SqlDbType.BigInt).Value = workflowID;
                    SqlParameter ReturnValue = new SqlParameter();
                    ReturnValue.ParameterName = "@Msg";
                    ReturnValue.Direction = ParameterDirection.Output;
                    ReturnValue.DbType = DbType.Int32;
                    command.Parameters.Add(ReturnValue);
                    command.ExecuteNonQuery();
                    return (int)command.Parameters["@Msg"].Value;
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

        public Int64 SaveUserActivity(BPMActivitiesExecution objdata)
        {
            try
            {
                // When EmployeeId is missing it is taken from the string form of
                // EmployeeId_CH_tblEmployeeBasics; for example a value of 42 becomes "42". The
                // change is made before OpenConnection, so it happens even when the method then
                // returns 0.
                if (objdata.EmployeeId == null)
                {
                    objdata.EmployeeId = objdata.EmployeeId_CH_tblEmployeeBasics.ToString();
                }
                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand("udp_UpdateExeution", m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    // The same source value goes out twice: as the int @UserId here and, when
                    // EmployeeId was null, as the string @EmployeeId on the next line.
                    command.Parameters.Add("@UserId", SqlDbType.Int).Value = objdata.EmployeeId_CH_tblEmployeeBasics;
                    command.Parameters.Add("@EmployeeId", SqlDbType.VarChar).Value = objdata.EmployeeId;
                    command.Parameters.Add("@ActivityExecutionId", SqlDbType.BigInt).Value = objdata.ID;
                    command.Parameters.Add("@ModifiedUserId", SqlDbType.Int).Value = objdata.ModifiedUserId;
                    command.Parameters.Add("@startDate", SqlDbType.DateTime).Value = objdata.StartDate;
                    SqlParameter ReturnValue = new SqlParameter();
                    ReturnValue.ParameterName = "@ActivityID";
                    ReturnValue.Direction = ParameterDirection.Output;
                    ReturnValue.DbType = DbType.Int64;
                    command.Parameters.Add(ReturnValue);
                    command.ExecuteNonQuery();
                    // DbType.Int64 makes the output a boxed long, matching this cast; a NULL
                    // output would throw InvalidCastException.
                    return (Int64)command.Parameters["@ActivityID"].Value;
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
        #endregion
        #region Project Approver
        /// <summary>
        /// Create mail body for BPM project approver for SME
        /// </summary>
        /// <param name="ProjectId">Project Id </param>
        /// <returns>Html body for sending mails to resp user</returns>
        public string BPMCreationMail(int ProjectId)

        {
            try
            {

                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand(String.Format("udp_projectcreationMail"), m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    SqlParameter ReturnValue = new SqlParameter();
                    // The HTML body comes back through an nvarchar(max) output, so a body of any
                    // length is returned whole.
                    command.Parameters.Add("@RtnHtml", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();
                    return (string)command.Parameters["@RtnHtml"].Value;
                }
                else
                {
                    // An empty string means no connection was available; callers checking for a
                    // usable body should treat "" as nothing to send.
                    return "";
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
        /// Save Project Approver status as Approved or disapproved
        /// </summary>
        /// <param name="ProjectId">Project Id </param>
        /// <param name="Status">Status can Be Approved ,DissApproved or submite for approval</param>
        public int SaveProjectApproverStatus(int ProjectId, string Status)
        {
            try
            {

                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand("udp_projectApproverStatusSchedule", m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    // The status text is sent exactly as given; which values the procedure accepts
                    // is decided by the procedure, not checked here.
                    command.Parameters.Add("@Status", SqlDbType.NVarChar).Value = Status;
                    command.ExecuteNonQuery();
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
        /// Calls updateIsDeletedActivityID with only the activity id and user id; the ProjectId
        /// argument is not sent to the procedure and is simply returned on success, with 0 meaning
        /// the connection could not be opened.
        /// </summary>
        public int UpdateisDeleted(Int64 ActivityId,int ProjectId, int UserID)
        {
            try
            {

                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand("updateIsDeletedActivityID", m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = ActivityId;
                    command.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    command.ExecuteNonQuery();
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
        /// Runs udp_ProjectUpdate for a project and user and returns the project id on success or 0
        /// when no connection is available.
        /// </summary>
        public int UpdateProjectStatus(int ProjectId, int userId)
        {
            try
            {

                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand("udp_ProjectUpdate", m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    command.Parameters.Add("@userId", SqlDbType.NVarChar).Value = userId;
                    command.ExecuteNonQuery();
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
        /// Used To Get A project Approver Status
        /// </summary>
        /// <param name="ProjectId"> Project ID for which approver status is fetched</param>
        /// <returns>Status As A/N/S</returns>
        public string getProjectApproverStatus(int ProjectId, int userId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand("udp_getProjectApproverStatus", m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@UserID", SqlDbType.Int).Value = userId;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    // The status is read back through an output parameter rather than a result
                    // set.
                    SqlParameter retunValue = new SqlParameter();
                    retunValue.ParameterName = "@ProjectStatus";
                    retunValue.Direction = ParameterDirection.Output;
                    retunValue.DbType = DbType.String;
                    // Size 2 caps the returned text at two characters, so any longer status the
                    // procedure writes is cut to its first two characters.
                    retunValue.Size = 2;

                    command.Parameters.Add(retunValue);
                    command.ExecuteNonQuery();
                    // A NULL status arrives as DBNull and the string cast throws
                    // InvalidCastException, while the else branch returns "".
                    return (string)command.Parameters["@ProjectStatus"].Value;
                }
                else
                {
                    return "";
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
        /// Reads a project's status group description through the entity context instead of the
        /// shared SQL connection, so no OpenConnection or CloseConnection call is involved. When a
        /// non-zero scheduleId is given, the project is first looked up from that schedule and the
        /// ProjectId argument is ignored.
        /// </summary>
        public string GetProjectStatus(int ProjectId,int scheduleId=0)
        {
            try
            {
                using (pidevEntities context = new pidevEntities())
                {
                    if (scheduleId != 0)
                    {
                        // If no schedule row matches, or its ProjectId is null, FirstOrDefault
                        // yields null and .Value throws InvalidOperationException, which the catch
                        // rethrows.
                        ProjectId = context.CH_tblAgendamentor.Where(S => S.AgendamentorId == scheduleId).Select(a => a.ProjectId).FirstOrDefault().Value;
                    }
                    // Inner join: a project whose StatusID has no matching status row is dropped,
                    // so it produces null just like a project that does not exist.
                    var v = (from PB in context.CH_tblProjectBasics
                             join S in context.PI_StatusInformation on PB.StatusID_PI_StatusInformation equals S.ID
                         where PB.ProjectId == ProjectId
                         select S.GroupDescription).FirstOrDefault();
                    // Null when no joined row is found; otherwise the status row's
                    // GroupDescription, which may itself be null.
                    return v;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }
        /// <summary>
        /// Returns the comment history table from udp_getcommentsHistory for one project, or null
        /// when the connection cannot be opened.
        /// </summary>
        public DataTable getProjectCommentsHistory(int ProjectId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand("udp_getcommentsHistory", m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    return this.Execute(command);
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
        /// Used To save project Approver Status
        /// </summary>
        /// <param name="ProjectId"> Project ID for which Approver status is saved</param>
        /// <param name="Comments"> comments saved for Project</param>
        /// <param name="CommentUserId"> User ID USed</param>
        public int saveProjectHistory(int ProjectId, string Comments, int CommentUserId, string Status)
        {
            try
            {

                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand("udp_projectApprovalCommentsHistory", m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    command.Parameters.Add("@Comments", SqlDbType.NVarChar).Value = Comments;
                    command.Parameters.Add("@CommentUserId", SqlDbType.Int).Value = CommentUserId;
                    // The history timestamp is the local time of the machine running this method
                    // at the moment of the call.
                    command.Parameters.Add("@Historydate", SqlDbType.DateTime).Value = DateTime.Now;
                    command.Parameters.Add("@Status", SqlDbType.VarChar).Value = Status;
                    command.ExecuteNonQuery();
                    return ProjectId;
                }
                else
                {
                    // Unlike most methods in this file, the no-connection result here is 1, not 0;
                    // success returns the project id.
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
        /// Runs udp_ScheduleApproval for a project and returns the table that Execute builds from
        /// it, or null without a connection.
        /// </summary>
        public DataTable UpdateApproveRequired(int ProjectId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand("udp_ScheduleApproval", m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    return this.Execute(command);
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
        /// Used To Update Approve Required Flag So That It could be used For Scheduling the Project
        /// </summary>
        /// <param name="ProjectId"> Project ID for which Approver status is saved</param>
        public int UpdateApproveRequiredAudit(int ProjectId)

        {
            try
            {

                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand("udp_ScheduleApprovalAudit", m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    command.ExecuteNonQuery();
                    // Success echoes the project id; the procedure itself returns nothing to this
                    // method.
                    return ProjectId;
                }
                else
                {
                    // As in saveProjectHistory, a failed connection returns 1 rather than 0.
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
        /// Returns the table produced by udp_GetApprovalScheduledAudit for one project, or null
        /// when the connection cannot be opened.
        /// </summary>
        public DataTable GetApprovalScheduled(int ProjectId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand("udp_GetApprovalScheduledAudit", m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    return this.Execute(command);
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
        /// Used To Update Reschedule the project
        /// </summary>
        /// <param name="ProjectId">ProjectId To Be Rescheduled </param>
        /// <param name="userID">UserID</param>
        /// <param name="ActivityExecutionID">Activity To Be Rescheduled </param>
        /// <param name="StartDate">New STart date For Activity</param>
        /// <returns>Returns Project ID</returns>
        public int UpdateReschedule(int ProjectId, int userID, long ActivityExecutionID, DateTime StartDate)

        {
            try
            {

                if (OpenConnection())
                {
                    SqlCommand command = new SqlCommand("udp_auditRescheule", m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    command.Parameters.Add("@userID", SqlDbType.Int).Value = userID;
                    command.Parameters.Add("@ActivityExecutionID", SqlDbType.BigInt).Value = ActivityExecutionID;
                    // The new start date is sent exactly as passed; no time-zone or range
                    // adjustment happens here.
                    command.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = StartDate;
                    command.ExecuteNonQuery();
                    return ProjectId;
                }
                else
                {
                    // Returns 1 when the connection cannot be opened and the project id on
                    // success, so callers that compare against the project id can detect the
                    // no-connection case.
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

        #endregion

        #region Execution

        /// <summary>
        /// ClosedReviewAll Activity
        /// </summary>
        /// <param name="ActivityID">Activity Id</param>
        /// <param name="ModifiedUserID">User ID</param>
        /// <param name="ModifiedDate">Modified Date </param>
        /// <param name="Observation">Observation</param>
        /// <param name="ReviewAllActivity">ReviewAllActivity</param>
        /// <returns>Closed Activity ID</returns>
        public Int64 ClosedReviewallActivity(long ActivityID, int ModifiedUserID, DateTime ModifiedDate, string Observation, long InactiveReviewAll, long ReviewAllActivity,string StatusCode)
        {
            try
            {
                if (OpenConnection())
                {
                    // udp_ReviewAllClosedActivity gets the activity, the closing user and date,
                    // the observation, both review-all ids and the status code together in a
                    // single call.
                    SqlCommand command = new SqlCommand("udp_ReviewAllClosedActivity", m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = ActivityID;
                    command.Parameters.Add("@ModifiedUserID", SqlDbType.Int).Value = ModifiedUserID;
                    command.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = ModifiedDate;
                    command.Parameters.Add("@Observation", SqlDbType.NVarChar).Value = Observation;
                    command.Parameters.Add("@InactiveReviewAll", SqlDbType.BigInt).Value = InactiveReviewAll;
                    command.Parameters.Add("@ReviewAllActivity", SqlDbType.BigInt).Value = ReviewAllActivity;
                    command.Parameters.Add("@StatusCode", SqlDbType.NVarChar).Value = StatusCode;
                    command.ExecuteNonQuery();
                    // The activity id passed in is returned unchanged on success and 0 without a
                    // connection; nothing is read back from the procedure.
                    return ActivityID;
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
        /// Runs udp_AcceptAll for one activity with a numeric status and observation, returning the
        /// activity id passed in on success or 0 when no connection is available.
        /// </summary>
        public Int64 SaveAcceptAll(long ActivityID, int StatusID, string Observation)
        {
            try
            {

                if (OpenConnection())
                {

                    SqlCommand command = new SqlCommand("udp_AcceptAll", m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = ActivityID;
                    command.Parameters.Add("@StatusID", SqlDbType.Int).Value = StatusID;
                    command.Parameters.Add("@Observation", SqlDbType.NVarChar).Value = Observation;
                    command.ExecuteNonQuery();
                    return ActivityID;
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
        /// Used TO Insert a Activity into review all Table
        /// </summary>
        /// <param name="ReviewAllActivityID">Review All Activity ID</param>
        /// <param name="UserID"> User ID to Review</param>
        /// <param name="ActivityID">Activity ID For WhicH Review All Activity starts</param>
        /// <returns>New Review ALL Activity ID Created</returns>
        public long InsertReviewAllActivity(long ReviewAllActivityID, int UserID, long ActivityID)
        {
            try
            {
                if (OpenConnection())
                {
                    // Only the activity id, user id and the current time are sent; the procedure
                    // picks the new review-all row and reports its id in the output parameter.
                    SqlCommand command = new SqlCommand("udp_InsertReviewAllActivity", m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = ActivityID;
                    command.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    command.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = DateTime.Now;
                    SqlParameter ReturnValue = new SqlParameter();
                    ReturnValue.ParameterName = "@InActiveReviewAllActivity";
                    ReturnValue.Direction = ParameterDirection.Output;
                    ReturnValue.DbType = DbType.Int64;
                    command.Parameters.Add(ReturnValue);
                    command.ExecuteNonQuery();
                    // The id is read back through a long output; a NULL from the procedure would
                    // throw InvalidCastException here before anything is returned.
                    long returnVal = (long)command.Parameters["@InActiveReviewAllActivity"].Value;
                    return returnVal;
                }
                else
                {
                    // 0 signals no connection; a real review-all id comes back from the
                    // procedure's output on success.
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

        #endregion
        #endregion
        #endregion
    }
}

/*
 * Runs SQL Server stored procedures for project workflows, activities, schedules, notifications,
 * documents and reports, one procedure per method, except that ViewReport first runs a lookup
 * query to choose its procedure. Each method has the same shape. OpenConnection gates the work,
 * and parameters are bound by name, mostly with explicit SQL types. Results come back as a
 * DataTable from Execute, as a DataSet, or as output parameters read after the command runs. When
 * OpenConnection returns false the method returns a fixed fallback: null, false, 0, 1, an empty
 * string or default(DateTime). All methods use the shared m_dbConnection field, and a finally
 * block calls CloseConnection on every path.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using PI.TranslationLayer.ValueObjects;
using LORLARIA.Entity;
using TELTATRA.Business.Helper;

namespace LORLARIA.Data
{
    public partial class DLADOConnection : BaseData
    {
        #region Execute

        public DataTable GetAllProjects(int clientId, int languageId, int verticalId, int UserID, string FilterCondition, int pageSize, int pageIndex, int ProductID, DateTime StartDate, DateTime EndDate, ref long recordCount)
        {
            try
            {
                // Work happens only when OpenConnection returns true; otherwise control falls
                // through to the null return below.
                if (OpenConnection())
                {
                    var sqlcmd = new SqlCommand(string.Format("udp_ExportIncidentList"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    // With CommandType.StoredProcedure the parameters are matched to the procedure
                    // by name, so each name must match the procedure's declaration; the order of
                    // the Add calls does not matter.
                    sqlcmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    sqlcmd.Parameters.Add("@languageId", SqlDbType.Int).Value = languageId;
                    sqlcmd.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    sqlcmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    sqlcmd.Parameters.Add("@filterCondition", SqlDbType.Text).Value = FilterCondition;
                    sqlcmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    sqlcmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    sqlcmd.Parameters.Add("@ProductID", SqlDbType.Int).Value = ProductID;
                    sqlcmd.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = StartDate;
                    sqlcmd.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = EndDate;
                    // The output parameter gets its type through DbType.Int64, which maps to SQL
                    // bigint; an output of fixed size needs no Size or Value here.
                    SqlParameter para = new SqlParameter();
                    para.ParameterName = "@recordCount";
                    para.Direction = ParameterDirection.Output;
                    para.DbType = DbType.Int64;
                    sqlcmd.Parameters.Add(para);
                    DataTable dtTable = Execute(sqlcmd);
                    // Output values are filled in only after the command has run and its results
                    // are consumed, so this read must stay after Execute. Convert.ToInt64 throws
                    // InvalidCastException if the procedure leaves @recordCount NULL, whereas
                    // GetDocumentlist maps NULL to 0.
                    recordCount = Convert.ToInt64(para.Value);
                    return dtTable;

                }
                // Reached only when OpenConnection returns false; the finally block still calls
                // CloseConnection.
                return null;
            }
            catch (Exception e)
            {
                // Any exception from opening, binding or executing goes back to the caller, and
                // the finally block runs before it leaves the method.
                throw e;
            }
            finally
            {
                // Runs on every exit path, including the early return and the rethrow, so
                // CloseConnection is called exactly once per call.
                CloseConnection();
            }
        }

        /// <summary>
        /// Same paging contract as GetAllProjects, but it calls udp_bpmDefintion_sel_paging and has
        /// no date range. One page of rows comes back as a DataTable and the total count comes back
        /// through recordCount.
        /// </summary>
        public DataTable GetAllProjectList(int clientId, int languageId, int verticalId, int UserID, string FilterCondition, int pageSize, int pageIndex, int ProductID, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    var sqlcmd = new SqlCommand(string.Format("udp_bpmDefintion_sel_paging"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    sqlcmd.Parameters.Add("@languageId", SqlDbType.Int).Value = languageId;
                    sqlcmd.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    sqlcmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    sqlcmd.Parameters.Add("@filterCondition", SqlDbType.Text).Value = FilterCondition;
                    sqlcmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    sqlcmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    sqlcmd.Parameters.Add("@ProductID", SqlDbType.Int).Value = ProductID;
                    SqlParameter para = new SqlParameter();
                    para.ParameterName = "@recordCount";
                    para.Direction = ParameterDirection.Output;
                    para.DbType = DbType.Int64;
                    sqlcmd.Parameters.Add(para);
                    DataTable dtTable = Execute(sqlcmd);
                    // Read after Execute for the same reason as in GetAllProjects, and a NULL
                    // count throws here as well.
                    recordCount = Convert.ToInt64(para.Value);
                    return dtTable;

                }
                return null;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Loads the definition rows for one workflow id through udp_bpmDefintion.
        /// </summary>
        public DataTable GetBPMDefintion(long workflowID)
        {
            try
            {
                if (OpenConnection())
                {
                    DataTable dtTable;

                    var sqlcmd = new SqlCommand(string.Format("udp_bpmDefintion"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    // The long id is bound to an Int parameter, so it must fit in 32 bits. A
                    // larger value fails when the command executes, not when it is assigned here.
                    sqlcmd.Parameters.Add("@ID", SqlDbType.Int).Value = workflowID;
                    dtTable = Execute(sqlcmd);
                    // An empty result gets one row whose columns hold DBNull or their column
                    // defaults, so callers can read Rows[0] without checking the count but must
                    // test each field for DBNull. Example: an id that matches nothing returns a
                    // table with Rows.Count 1, not 0.
                    if (dtTable.Rows.Count == 0)
                        dtTable.Rows.Add();

                    return dtTable;
                }
                return null;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns one page of the documents visible to the employee for the given products. The
        /// two URL strings are passed to the procedure as they are; recordCount receives the total.
        /// </summary>
        public DataTable GetDocumentlist(int userID, string DocumentUrl, string ProjectUrl, int pageSize, int pageIndex, string productIds, out long recordCount)
        {
            // Assigned before the try because an out parameter must be set on every return,
            // including the null return when OpenConnection fails.
            recordCount = 0;
            try
            {

                if (OpenConnection())
                {
                    SqlCommand sqlcmd = new SqlCommand(string.Format("udp_GetAllDocuments"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@EmployeeID", SqlDbType.Int).Value = userID;
                    sqlcmd.Parameters.Add("@DocumentUrl", SqlDbType.NVarChar).Value = DocumentUrl;
                    sqlcmd.Parameters.Add("@ProjectUrl", SqlDbType.NVarChar).Value = ProjectUrl;
                    sqlcmd.Parameters.Add("@PageSize", SqlDbType.Int).Value = pageSize;
                    sqlcmd.Parameters.Add("@PageIndex", SqlDbType.Int).Value = pageIndex;
                    // A null productIds is sent as an empty string, so @ProductIds always carries
                    // a string value.
                    sqlcmd.Parameters.Add("@ProductIds", SqlDbType.NVarChar).Value = (object)productIds ?? string.Empty;
                    // Declared directly as SqlDbType.BigInt, the same SQL type that the other
                    // paging methods reach through DbType.Int64.
                    SqlParameter recordCountParameter = new SqlParameter("@RecordCount", SqlDbType.BigInt);
                    recordCountParameter.Direction = ParameterDirection.Output;
                    sqlcmd.Parameters.Add(recordCountParameter);
                    DataTable documents = Execute(sqlcmd);
                    // A NULL count becomes 0 instead of throwing, so recordCount is always a
                    // number after a successful call.
                    recordCount = recordCountParameter.Value != DBNull.Value ? Convert.ToInt64(recordCountParameter.Value) : 0;
                    return documents;
                }
                return null;
            }
            catch (Exception EX)
            {
                throw EX;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Runs udp_UpdateActivityStartDate for one schedule id. The result is true whenever the
        /// command finishes without an exception, and no affected-row count is examined; false
        /// means OpenConnection failed.
        /// </summary>
        public bool UpdatestartDate(int schedleID)
        {
            try
            {
                bool IsSuccess = true;
                if (OpenConnection())
                {
                    SqlCommand sqlcmd = new SqlCommand(string.Format("udp_UpdateActivityStartDate"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@ScheduleId", SqlDbType.Int).Value = schedleID;
                    // Goes through Execute rather than ExecuteNonQuery, and any table it returns
                    // is discarded.
                    Execute(sqlcmd);
                    return IsSuccess;

                }
                return false;
            }
            catch (Exception EX)
            {
                throw EX;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the notification rows that udp_GetAllNotification produces for one client.
        /// </summary>
        public DataTable GetNotification(int clientID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand sqlcmd = new SqlCommand(string.Format("udp_GetAllNotification"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    // The int client id is bound as BigInt; widening from int never loses a value.
                    sqlcmd.Parameters.Add("@clientID", SqlDbType.BigInt).Value = clientID;           
                    return Execute(sqlcmd);
                }
                return null;
            }
            catch (Exception EX)
            {
                throw EX;
            }
            finally
            {
                CloseConnection();
            }
        }

       /// <summary>
       /// Returns the activity comment rows for one project from udp_WorkflowActivtycomments, with
       /// the id bound as BigInt so the full long range is passed.
       /// </summary>
       public DataTable GetWorkflowActivityComments(long ProjectID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand sqlcmd = new SqlCommand(string.Format("udp_WorkflowActivtycomments"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@projectID", SqlDbType.BigInt).Value = ProjectID;
                    
                    return Execute(sqlcmd);
                }
                return null;
            }
            catch (Exception EX)
            {
                throw EX;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Sends the observation, status code and modifier details for one activity to
        /// udp_updateReportSubmission. On success the method returns the ActivityID it was given,
        /// echoed back rather than produced by the database; 0 means OpenConnection failed.
        /// </summary>
        public long UpdateReportSubmission(long ActivityID, int ModifiedUserID, DateTime ModifiedDate, string Observation, long InactiveReviewAll,string StatusCode)
        {

            try
            {

                if (OpenConnection())
                {
                    SqlCommand sqlcmd = new SqlCommand("udp_updateReportSubmission", m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = ActivityID;
                    sqlcmd.Parameters.Add("@ModifiedUserID", SqlDbType.Int).Value = ModifiedUserID;
                    sqlcmd.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = ModifiedDate;
                    sqlcmd.Parameters.Add("@Observation", SqlDbType.NVarChar).Value = Observation;
                    // The InactiveReviewAll argument reaches the procedure as @AuditInActive; the
                    // procedure matches on the parameter name, not on the C# argument name.
                    sqlcmd.Parameters.Add("@AuditInActive", SqlDbType.BigInt).Value = InactiveReviewAll;
                    sqlcmd.Parameters.Add("@StatusCode", SqlDbType.NVarChar).Value = StatusCode;
                    // The affected-row count from ExecuteNonQuery is ignored, so an ActivityID
                    // that matches no row is still returned unchanged.
                    sqlcmd.ExecuteNonQuery();
                    return ActivityID;

                }
                return 0;
            }
            catch (Exception EX)
            {
                throw EX;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Fetches activity details for one project through udp_GetBPMProjectActivityDetails with
        /// no extra filtering or sorting: the three filter strings are sent empty and the page
        /// window is fixed.
        /// </summary>
        public DataTable GetBPMProjectActivity(long businessverticalID, int clientId, int userId, int projectId)
        {
            try
            {
                if (OpenConnection())
                {
                    var sqlcmd = new SqlCommand(string.Format("udp_GetBPMProjectActivityDetails"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    // The long vertical id is bound as Int, so it must fit in 32 bits.
                    sqlcmd.Parameters.Add("@businessverticalId", SqlDbType.Int).Value = businessverticalID;
                    sqlcmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    sqlcmd.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    sqlcmd.Parameters.Add("@projectId", SqlDbType.Int).Value = projectId;
                    sqlcmd.Parameters.Add("@commonFilter", SqlDbType.VarChar).Value = "";
                    sqlcmd.Parameters.Add("@strWhere", SqlDbType.VarChar).Value = "";
                    sqlcmd.Parameters.Add("@strSort", SqlDbType.VarChar).Value = "";
                    // Page size 500 and page index 0 request the first page of 500; callers
                    // receive only the rows of this single page.
                    sqlcmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = 500;
                    sqlcmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = 0;
                    SqlParameter para = new SqlParameter();
                    para.ParameterName = "@recordCount";
                    para.Direction = ParameterDirection.Output;
                    para.DbType = DbType.Int64;
                    sqlcmd.Parameters.Add(para);
                    return Execute(sqlcmd);

                }
                return null;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseConnection();
            }
        }


        /// <summary>
        /// Runs udp_deleteagendamentor for one id and returns true once the command completes. The
        /// affected-row count is not inspected, so an id that does not exist also yields true;
        /// false only when OpenConnection fails.
        /// </summary>
        public bool DeleteSchedule(int AgendamentorId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand sqlcmd = new SqlCommand(string.Format("udp_deleteagendamentor", AgendamentorId), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@AgendamentorId", SqlDbType.Int).Value = AgendamentorId;
                    sqlcmd.ExecuteNonQuery();
                    return true;
                }
                return false;
            }
            catch (Exception EX)
            {
                throw EX;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Runs udp_UpdateSubAgendamentorStatus and returns two procedure outputs through the ref
        /// parameters. The ref values are assigned only after a successful execution; when
        /// OpenConnection fails they keep whatever the caller passed in and the method returns
        /// false.
        /// </summary>
        public bool UpdateScheduleStatus(int AgendamentorId, int clientId, int languageId, int VerticalId, ref bool IsChecklistExecuted, ref string ErrorMessage)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand sqlcmd = new SqlCommand(string.Format("udp_UpdateSubAgendamentorStatus", AgendamentorId), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@AgendamentorId", SqlDbType.Int).Value = AgendamentorId;
                    sqlcmd.Parameters.Add("@ClientId", SqlDbType.Int).Value = clientId;
                    sqlcmd.Parameters.Add("@Verticald", SqlDbType.Int).Value = VerticalId;
                    sqlcmd.Parameters.Add("@LanguageId", SqlDbType.Int).Value = languageId;
                    SqlParameter param = new SqlParameter();
                    // The direction is set on the parameter object that Add returns. Size -1
                    // declares nvarchar(max) for the message, so it is not cut to a fixed length.
                    sqlcmd.Parameters.Add("@IsChecklistExecuted", SqlDbType.Bit).Direction = ParameterDirection.Output;
                    sqlcmd.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    sqlcmd.ExecuteNonQuery();
                    // Convert.ToBoolean throws InvalidCastException if the procedure leaves the
                    // bit NULL. Convert.ToString on the next line turns a NULL message into an
                    // empty string, so ErrorMessage is never null after a successful call.
                    IsChecklistExecuted = Convert.ToBoolean(sqlcmd.Parameters["@IsChecklistExecuted"].Value);
                    ErrorMessage = Convert.ToString(sqlcmd.Parameters["@ErrorMessage"].Value);
                    return true;
                }
                return false;
            }
            catch (Exception EX)
            {
                throw EX;
            }
            finally
            {
                CloseConnection();
            }
        }


        /// <summary>
        /// Sends a checklist id and a string of answer ids to udp_updateCloneKey. True means the
        /// command completed; false means OpenConnection failed.
        /// </summary>
        public bool UpdateDefaultChecklist(int checklistId, string answerIds)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand sqlcmd = new SqlCommand(string.Format("udp_updateCloneKey"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@checklistId", SqlDbType.Int).Value = checklistId;
                    // The declared size of 2000 limits how much of answerIds is sent, so a longer
                    // string reaches the procedure truncated instead of raising an error.
                    sqlcmd.Parameters.Add("@answerIds", SqlDbType.VarChar, 2000).Value = answerIds;
                    sqlcmd.ExecuteNonQuery();
                    return true;
                }
                return false;
            }
            catch (Exception EX)
            {
                throw EX;
            }
            finally
            {
                CloseConnection();
            }
        }




        //unlocks the schedule for editing
        public bool UnlockSchedule(int AgendamentorId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand sqlcmd = new SqlCommand(string.Format("udp_UnlockAgendamentor", AgendamentorId), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@AgendamentorId", SqlDbType.Int).Value = AgendamentorId;
                    // As with DeleteSchedule, the result is true whenever the procedure runs
                    // without an exception, whether or not any row changed.
                    sqlcmd.ExecuteNonQuery();
                    return true;
                }
                return false;
            }
            catch (Exception EX)
            {
                throw EX;
            }
            finally
            {
                CloseConnection();
            }
        }

        public long GetNotificationBadgeCount(int userID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand sqlcmd = new SqlCommand(string.Format("udp_notificationbadge"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@userID", SqlDbType.Int).Value = userID;                    
                    SqlParameter para = new SqlParameter();
                    para.ParameterName = "@badgeCount";
                    para.Direction = ParameterDirection.Output;
                    para.DbType = DbType.Int64;
                    sqlcmd.Parameters.Add(para);
                    sqlcmd.ExecuteNonQuery();
                    // The unboxing cast needs a non-NULL bigint: if the procedure leaves
                    // @badgeCount NULL, the value is DBNull and the cast throws
                    // InvalidCastException.
                    return (long)sqlcmd.Parameters["@badgeCount"].Value;
                }
                return 1;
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
        /// Getting auditors depending on project
        /// </summary>
        public string GetAuditors(int projectID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand sqlcmd = new SqlCommand(string.Format("udp_AuditorsList"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@ProjectId", SqlDbType.Int).Value = projectID;
                    SqlParameter param = new SqlParameter();
                    // The auditors come back as a single nvarchar(max) output string, not as rows;
                    // its format is whatever the procedure builds.
                    sqlcmd.Parameters.Add("@Auditors", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    sqlcmd.ExecuteNonQuery();
                    // A NULL output arrives as DBNull and makes the string cast throw
                    // InvalidCastException. The empty string below is returned only when
                    // OpenConnection fails.
                    return (string)sqlcmd.Parameters["@Auditors"].Value;
                }
                return "";
            }
            catch (Exception EX)
            {
                throw EX;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the single nvarchar(max) string that udp_getImmediateSupervisor writes to its
        /// output for a project. As in GetAllAuditors' sibling GetAuditors, a NULL output makes the
        /// cast throw, and an empty string means OpenConnection failed.
        /// </summary>
        public string GetImmediateSupervisor(int projectID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand sqlcmd = new SqlCommand(string.Format("udp_getImmediateSupervisor"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@ProjectId", SqlDbType.Int).Value = projectID;
                    SqlParameter param = new SqlParameter();
                    sqlcmd.Parameters.Add("@ImmediateSupervisor", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    sqlcmd.ExecuteNonQuery();
                    return (string)sqlcmd.Parameters["@ImmediateSupervisor"].Value;
                }
                return "";
            }
            catch (Exception EX)
            {
                throw EX;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the rows that GetBPMActivityDetails yields for one project and one activity,
        /// with both int ids widened to BigInt.
        /// </summary>
        public DataTable GetBPMProjectActivityDetails(int projectId, int activityId)
        {
            try
            {
                if (OpenConnection())
                {
                    var sqlcmd = new SqlCommand(string.Format("GetBPMActivityDetails"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@ProjectId", SqlDbType.BigInt).Value = projectId;
                    sqlcmd.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = activityId;
                    return Execute(sqlcmd);

                }
                return null;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the answer description rows that udp_getChecklistAnswerDescription yields for
        /// one checklist id.
        /// </summary>
        public DataTable GetDefaultAnswer(int checklistId)
        {
            try
            {
                if (OpenConnection())
                {
                    var sqlcmd = new SqlCommand(string.Format("udp_getChecklistAnswerDescription"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@ChecklistId", SqlDbType.BigInt).Value = checklistId;
                    return Execute(sqlcmd);
                }
                return null;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Takes an activity's start date within a project phase from the StartDate column of the
        /// first row that GetLastActivityDetails returns.
        /// </summary>
        public DateTime GetBPMProjectActivityStartDate(int projectId, int activityId, int phaseId)
        {
            try
            {
                if (OpenConnection())
                {
                    var sqlcmd = new SqlCommand(string.Format("GetLastActivityDetails"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@ProjectId", SqlDbType.BigInt).Value = projectId;
                    sqlcmd.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = activityId;
                    sqlcmd.Parameters.Add("@PhaseId", SqlDbType.Int).Value = phaseId;
                    DataTable dtTable = Execute(sqlcmd);
                    // If no rows come back, the method returns default(DateTime), which is
                    // DateTime.MinValue and is also the value returned when OpenConnection fails,
                    // so a caller can detect either case only by comparing with default(DateTime).
                    // Only row 0 is read even if several rows come back, and a DBNull StartDate
                    // makes Convert.ToDateTime throw.
                    if (dtTable.Rows.Count > 0)
                        return Convert.ToDateTime(dtTable.Rows[0]["StartDate"]);
                    else
                        return default(DateTime);
                }
                return default(DateTime);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Sends an activity execution id with its project service, user, start date and modifying
        /// user to udp_UpdateBPMActivityDetails, and adds the modification time itself. Returns
        /// true once the command completes and false when OpenConnection fails.
        /// </summary>
        public bool SaveBPMActivityDetails(int ActivityExecutionId, int ProjectServiceId, int UserId, DateTime StartDate, int ModifiedUserId)
        {
            try
            {
                if (OpenConnection())
                {
                    string procname = "";
                    procname = string.Format("udp_UpdateBPMActivityDetails");
                    // CheckEnterpriceConfiguration receives the procedure name before the command
                    // is built. Any exception it raises goes out through the catch, and the
                    // connection is still closed.
                    CheckEnterpriceConfiguration(procname);
                    var sqlcmd = new SqlCommand(procname, m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    // AddWithValue infers each SQL type from the CLR value: the ints become Int
                    // and the DateTime values become DateTime. Changing a C# argument type
                    // therefore changes the SQL type that is sent.
                    sqlcmd.Parameters.AddWithValue("@ActivityExecutionId", ActivityExecutionId);
                    sqlcmd.Parameters.AddWithValue("@ProjectServiceId", ProjectServiceId);
                    sqlcmd.Parameters.AddWithValue("@UserId", UserId);
                    sqlcmd.Parameters.AddWithValue("@StartDate", StartDate);
                    // The modification timestamp is DateTime.Now, the local time of the machine
                    // running this code, not a value supplied by the caller.
                    sqlcmd.Parameters.AddWithValue("@ModifiedDate", DateTime.Now);
                    sqlcmd.Parameters.AddWithValue("@ModifiedUserId", ModifiedUserId);
                    sqlcmd.ExecuteNonQuery();
                    return true;
                }
                return false;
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
        /// Returns activity rows for a workflow, a parent and an activity id from
        /// udp_GetBPMactivityDetails. workflowID is a long bound as Int, so it must fit in 32 bits,
        /// while ActivityID keeps the full BigInt range.
        /// </summary>
        public DataTable GetBPMActivity(long workflowID, int ParentID, long ActivityID)
        {
            try
            {
                if (OpenConnection())
                {
                    var sqlcmd = new SqlCommand(string.Format("udp_GetBPMactivityDetails"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@workflowID", SqlDbType.Int).Value = workflowID;
                    sqlcmd.Parameters.Add("@parentID", SqlDbType.Int).Value = ParentID;
                    sqlcmd.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = ActivityID;
                    return Execute(sqlcmd);

                }
                return null;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the non-conformity history rows for one task from udp_TaskNonConformityhistory,
        /// passing the site URL as nvarchar(max) alongside the tenant and user ids.
        /// </summary>
        public DataTable ViewTaskNCHistory(int clientId, int languageId, int verticalId, int userId, long taskId, string SiteURL)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand sqlcmd = new SqlCommand(string.Format("udp_TaskNonConformityhistory"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    sqlcmd.Parameters.Add("@languageId", SqlDbType.BigInt).Value = languageId;
                    sqlcmd.Parameters.Add("@verticalId", SqlDbType.BigInt).Value = verticalId;
                    sqlcmd.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    sqlcmd.Parameters.Add("@taskId", SqlDbType.BigInt).Value = taskId;
                    sqlcmd.Parameters.Add("@SiteURL", SqlDbType.NVarChar, -1).Value = SiteURL;
                    return Execute(sqlcmd);
                }
                return null;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally 
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns a DataSet instead of a DataTable so that every result set udp_GetBPMbyID
        /// produces is kept, each as its own table named Table, Table1 and so on, in order.
        /// </summary>
        public DataSet GetBPMActivityById(long workflowID)
        {
            try
            {
                if (OpenConnection())
                {
                    DataSet result = new DataSet();
                    SqlCommand comm = new SqlCommand(string.Format("udp_GetBPMbyID"), m_dbConnection);
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@workflowID", SqlDbType.Int).Value = workflowID;
                    comm.Connection = m_dbConnection;
                    // The adapter is stored in the instance field m_daAdapt and replaces any
                    // adapter left there by earlier calls. Because the connection is already open,
                    // Fill leaves it open, and the finally block's CloseConnection deals with it.
                    m_daAdapt = new SqlDataAdapter(comm);
                    m_daAdapt.Fill(result);
                    // The filled DataSet does not depend on the command or the adapter, so both
                    // can be disposed before it is returned.
                    comm.Dispose();
                    m_daAdapt.Dispose();
                    return result;

                }
                return null;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the activity name list that GetAllActivityNameList yields for a workflow, an
        /// activity and a phase. ReInspection is sent as a bit, so true becomes 1 and false becomes
        /// 0.
        /// </summary>
        public DataTable GetBPMActGETActivityList(long workflowID, long ActivityID, bool ReInspection,long PhaseID)
        {
            try
            {
                if (OpenConnection())
                {
                    var sqlcmd = new SqlCommand(string.Format("GetAllActivityNameList"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@workflowID", SqlDbType.BigInt).Value = workflowID;
                    sqlcmd.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = ActivityID;
                    sqlcmd.Parameters.Add("@ReInspection", SqlDbType.Bit).Value = ReInspection;
                    sqlcmd.Parameters.Add("@PhaseId", SqlDbType.BigInt).Value = PhaseID;
                    return Execute(sqlcmd);

                }
                return null;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the defined activities for one workflow from udp_GetBPMDefintionActivities.
        /// Unlike GetBPMDefintion, it passes the id at full BigInt width.
        /// </summary>
        public DataTable GetBPMDefintionList(long workflowID)
        {
            try
            {
                if (OpenConnection())
                {
                    var sqlcmd = new SqlCommand(string.Format("udp_GetBPMDefintionActivities"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@workflowID", SqlDbType.BigInt).Value = workflowID;
                    return Execute(sqlcmd);

                }
                return null;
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
        /// Produces a project report in two steps: it looks up in ReportFormats which stored
        /// procedure serves the requested format, then runs that procedure and returns its three
        /// output strings. Returns null when OpenConnection fails.
        /// </summary>
        public Tuple<string, string, string> ViewReport(long ProjectID, int Reportformat, string SiteUrl)
        {
            try
            {
                System.Data.DataTable dtReportFormat = new System.Data.DataTable();
                if (OpenConnection())
                {
                    string strSQL = "";
                    string htmlContent1 = "";
                    string htmlContent2 = "";
                    string dorbebexTrend = "";
                    SqlCommand comm = new SqlCommand(strSQL, m_dbConnection);
                    // The int format code is formatted straight into the lookup query, so 3 yields
                    // "where ReportFormatCode = 3". Only the first matching row is used below.
                    using (var adapter1 = new SqlDataAdapter(new SqlCommand(string.Format("select StoredProcedureName from ReportFormats where ReportFormatCode = {0}", Reportformat), m_dbConnection)))
                    {
                        adapter1.Fill(dtReportFormat);
                    }
                    string storedProcname="";
                    // This default procedure is used when the lookup finds no row, or finds a row
                    // whose name is NULL or empty.
                    storedProcname = "udp_InspectionRequest";
                    if ((dtReportFormat != null) && (dtReportFormat.Rows.Count > 0))
                    {
                        // Convert.ToString turns a DBNull name into an empty string, and the next
                        // check then falls back to the default. Trace: a format whose row names a
                        // procedure runs that procedure; a format with no row, or with a NULL
                        // name, runs udp_InspectionRequest.
                        storedProcname = Convert.ToString(dtReportFormat.Rows[0]["StoredProcedureName"]);
                        if ((storedProcname == null) || storedProcname == "")
                            storedProcname = "udp_InspectionRequest";
                    }
                    var sqlcmd = new SqlCommand(string.Format(storedProcname), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    // Report procedures get 120 seconds before the command times out, four times
                    // the SqlCommand default of 30.
                    sqlcmd.CommandTimeout = 120;
                    // ProjectID is a long but is bound as Int, so it must fit in 32 bits.
                    sqlcmd.Parameters.Add("@ProjectID", SqlDbType.Int).Value = ProjectID;
                    sqlcmd.Parameters.Add("@Reportformat", SqlDbType.Int).Value = Reportformat;
                    sqlcmd.Parameters.Add("@SiteURL", SqlDbType.NVarChar, -1).Value = SiteUrl;
                    SqlParameter param = new SqlParameter();
                    sqlcmd.Parameters.Add("@headers", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    sqlcmd.Parameters.Add("@content", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    sqlcmd.Parameters.Add("@dorbebexContent", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    
                    sqlcmd.ExecuteNonQuery();
                    // These casts throw if the procedure returns NULL for any output. Every report
                    // procedure listed in ReportFormats must therefore assign @headers, @content
                    // and @dorbebexContent.
                    htmlContent1 = (string)sqlcmd.Parameters["@headers"].Value;
                    htmlContent2 = (string)sqlcmd.Parameters["@content"].Value;
                    dorbebexTrend = (string)sqlcmd.Parameters["@dorbebexContent"].Value;
                    // The tuple follows the order of the output parameters: Item1 is @headers,
                    // Item2 is @content and Item3 is @dorbebexContent.
                    Tuple<string, string, string> Tp = new Tuple<string, string, string>(htmlContent1, htmlContent2, dorbebexTrend);

                    return Tp;

                }
                return null;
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
        /// Builds the daily report for one entity through udp_EntityDailyReport and returns its two
        /// nvarchar(max) outputs, or null when OpenConnection fails.
        /// </summary>
        public Tuple<string, string> ViewEntityDailyReport(int clientId, int languageId, int verticalId, int userId, long entityId, string SiteUrl)
        {
            try
            {
               
                if (OpenConnection())
                {
                    string htmlContent1 = "";
                    string htmlContent2 = "";
                    var sqlcmd = new SqlCommand(string.Format("udp_EntityDailyReport"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    sqlcmd.Parameters.Add("@languageId", SqlDbType.BigInt).Value = languageId;
                    sqlcmd.Parameters.Add("@verticalId", SqlDbType.BigInt).Value = verticalId;
                    sqlcmd.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    sqlcmd.Parameters.Add("@entityId", SqlDbType.BigInt).Value = entityId;
                    sqlcmd.Parameters.Add("@siteURL", SqlDbType.NVarChar, -1).Value = SiteUrl;
                    SqlParameter param = new SqlParameter();
                    sqlcmd.Parameters.Add("@mainHtmlContent", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    sqlcmd.Parameters.Add("@htmlContent1", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                     sqlcmd.ExecuteNonQuery();
                    // Item1 is @mainHtmlContent and Item2 is @htmlContent1, so the local
                    // htmlContent1 holds the main content, not the output with the same name. A
                    // NULL in either output makes its string cast throw InvalidCastException.
                    htmlContent1 = (string)sqlcmd.Parameters["@mainHtmlContent"].Value;
                    htmlContent2 = (string)sqlcmd.Parameters["@htmlContent1"].Value;
                    Tuple<string, string> result = new Tuple<string, string>(htmlContent1, htmlContent2);
                    return result;

                }
                return null;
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

        public Tuple<string, string> ViewTaskNonConformityReport(int clientId, int languageId, int verticalId, int userId, long taskId, string SiteUrl)
        {

            try
            {
                if (OpenConnection())
                {
                    string htmlContent1 = "";
                    string htmlContent2 = "";
                    var sqlcmd = new SqlCommand(string.Format("udp_TaskNonConformityReport"), m_dbConnection);
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    sqlcmd.Parameters.Add("@languageId", SqlDbType.BigInt).Value = languageId;
                    sqlcmd.Parameters.Add("@verticalId", SqlDbType.BigInt).Value = verticalId;
                    sqlcmd.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    sqlcmd.Parameters.Add("@taskId", SqlDbType.BigInt).Value = taskId;
                    sqlcmd.Parameters.Add("@siteURL", SqlDbType.NVarChar, -1).Value = SiteUrl;
                    SqlParameter param = new SqlParameter();
                    sqlcmd.Parameters.Add("@headers", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    sqlcmd.Parameters.Add("@content", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    sqlcmd.ExecuteNonQuery();
                    // As in ViewReport, both outputs must be non-NULL, or the string cast throws
                    // InvalidCastException.
                    htmlContent1 = (string)sqlcmd.Parameters["@headers"].Value;
                    htmlContent2 = (string)sqlcmd.Parameters["@content"].Value;

                    Tuple<string, string> result = new Tuple<string, string>(htmlContent1, htmlContent2);
                    return result;

                }
                return null;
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

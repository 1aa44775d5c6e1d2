/*
 * Wraps stored procedures and a few raw SQL updates for checklists, dashboard statistics,
 * supervisor mappings, product-object mappings, execution details and email schedules, with one
 * method per operation. Each ADO.NET method calls OpenConnection first and, for most procedures,
 * CheckEnterpriceConfiguration with the procedure name. It then builds a StoredProcedure
 * SqlCommand on the shared m_dbConnection and runs it through Execute, a Fill on the shared
 * m_daAdapt field, or ExecuteNonQuery. CloseConnection sits in a finally block, so it runs after
 * normal returns and exceptions alike. When OpenConnection returns false, a method returns null, 0
 * or a bool without running a command. Output parameters carry record counts and new IDs back
 * through ref arguments or return values, while the two checklist configuration updates use a
 * short-lived pidevEntities context instead.
 */
using System;
using System.Linq;
using LORLARIA.Entity;
using System.Data;
using System.Data.SqlClient;
using LORLARIA.Data.Internal_Tables;

namespace LORLARIA.Data
{
    public partial class DLADOConnection : BaseData
    {

        /// <summary>
        /// Fills a DataSet with one page of checklists for a product and hands the total match
        /// count back through recordCount, so a caller can size a pager from one round trip. When
        /// the connection cannot be opened it returns null and leaves recordCount untouched.
        /// </summary>
        public DataSet GetChecklistListPaging(long ProductId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                DataSet dataSet = new DataSet();
                if (OpenConnection())
                {
                    string SPName = "udp_GetAllChecklist_sel_Paging";
                    CheckEnterpriceConfiguration(SPName);
                    SqlCommand cmd = new SqlCommand(SPName, m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // ProductId is a long but the parameter is typed Int, so the value must fit in
                    // 32 bits when the command runs.
                    cmd.Parameters.Add("@ProductId", SqlDbType.Int).Value = ProductId;
                    cmd.Parameters.Add("@filterCondition", SqlDbType.NVarChar).Value = filterCondition;
                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    // Output-only: the procedure sets its value, and that value is readable only
                    // after the result sets have been consumed, which is why it is read after
                    // Fill.
                    SqlParameter sqlParm = new SqlParameter();
                    sqlParm.ParameterName = "@recordCount";
                    sqlParm.Direction = ParameterDirection.Output;
                    sqlParm.DbType = DbType.Int64;
                    cmd.Parameters.Add(sqlParm);
                    cmd.Connection = m_dbConnection;
                    m_daAdapt = new SqlDataAdapter(cmd);
                    // Fill opens a reader over the command, loads each result set as its own table
                    // and closes the reader, which makes the output parameter readable on the next
                    // line.
                    m_daAdapt.Fill(dataSet);

                    // Convert.ToInt64 turns a null reference into 0 but throws
                    // InvalidCastException on DBNull, so this relies on the procedure assigning
                    // @recordCount.
                    recordCount = Convert.ToInt64(sqlParm.Value);
                    // Only the command and adapter are disposed here; the connection stays open
                    // until CloseConnection runs in the finally block.
                    cmd.Dispose();
                    m_daAdapt.Dispose();
                    return dataSet;
                }
                return null;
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
        /// Runs the activity summary procedure for one project and returns the table produced by
        /// Execute, or null when the connection cannot be opened.
        /// </summary>
        public DataTable GetActivitySummaryByProjectID(int ProjectId)
        {

            try
            {
                if (OpenConnection())
                {
                    DataTable dtActivities = new DataTable();
                    string SPName = "";
                    SPName = string.Format("udp_GetActivitySummaryByProjectID");
                    CheckEnterpriceConfiguration(SPName);
                    SqlCommand cmd = new SqlCommand(SPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    dtActivities = Execute(cmd);
                    return dtActivities;
                }
                return null;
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
        /// Loads dashboard statistics for a user into a DataSet, so each result set the procedure
        /// returns becomes a separate table in order (Table, Table1, and so on).
        /// </summary>
        public DataSet GetDashboardData(int clientId, int UserID, int? ProductId, string strWhere, string listCode, bool IsShowClosedInspection, long ID_BusinessVerticals)
        {
            try
            {
                if (OpenConnection())
                {
                    string SPName = "udp_GetInspectionStatisticsByUserId";
                    CheckEnterpriceConfiguration(SPName);
                    SqlCommand cmd = new SqlCommand(SPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    cmd.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = strWhere;
                    // When ProductId has no value, Value holds a null reference, which ADO.NET
                    // treats as the parameter not being supplied rather than as SQL NULL.
                    cmd.Parameters.Add("@ProductId", SqlDbType.Int).Value = ProductId;
                    // The bool is coerced to the Int parameter type when the command runs: true is
                    // sent as 1 and false as 0.
                    cmd.Parameters.Add("@IsShowClosedInspection", SqlDbType.Int).Value = IsShowClosedInspection;
                    cmd.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = ID_BusinessVerticals;

                    DataSet dataSet = new DataSet();
                    cmd.Connection = this.m_dbConnection;
                    m_daAdapt = new SqlDataAdapter(cmd);
                    m_daAdapt.Fill(dataSet);
                    cmd.Dispose();
                    m_daAdapt.Dispose();
                    return dataSet;
                }
                return null;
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
        /// Returns the workflow rows for one activity as produced by Execute, or null when the
        /// connection cannot be opened.
        /// </summary>
        public DataTable GetWorkflowActivityDetails(long? activityId)
        {
            try
            {
                if (OpenConnection())
                {
                    DataTable dtActionNames = new DataTable();
                    string SPName = "";
                    SPName = string.Format("udp_GetWorkflowDetailsByActivityID");
                    CheckEnterpriceConfiguration(SPName);
                    SqlCommand cmd = new SqlCommand(SPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // activityId is a nullable long sent as a 32-bit Int, so a value must fit that
                    // range; with no value the parameter carries a null reference.
                    cmd.Parameters.Add("@ActivityId", SqlDbType.Int).Value = activityId;
                    dtActionNames = Execute(cmd);
                    return dtActionNames;
                }
                return null;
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
        /// Runs the supervisor delete procedure for one supervisor and entity pair through
        /// ExecuteNonQuery.
        /// </summary>
        public bool DeleteSupervisorRecord(int ID, long entityID)
        {
            try
            {
                if (OpenConnection())
                {
                    string SPName = "";
                    SPName = string.Format("Udp_DeleteExistingSupervisors");
                    CheckEnterpriceConfiguration(SPName);
                    SqlCommand cmd = new SqlCommand(SPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ImmediateSupervisorID", SqlDbType.Int).Value = ID;
                    cmd.Parameters.Add("@ID_PI_Entity ", SqlDbType.Int).Value = entityID;
                    cmd.ExecuteNonQuery();
                    return true;
                }
                return true;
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
        public long SaveSupervisorMapping(ImmediateSupervisors objData, int user)
        {
            long id = 0;
            try
            {
                if (OpenConnection())
                {
                    string SPName = "";
                    SPName = string.Format("Udp_InsertSupervisorEntityUsers");
                    CheckEnterpriceConfiguration(SPName);
                    SqlCommand cmd = new SqlCommand(SPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@Id", SqlDbType.BigInt).Value = objData.ID;
                    cmd.Parameters.Add("@ImmediateSupervisorID", SqlDbType.Int).Value = objData.ImmediateSupervisorID;
                    cmd.Parameters.Add("@EmployeeId_CH_tblEmployeeBasics", SqlDbType.Int).Value = user;
                    cmd.Parameters.Add("@CreateUserId", SqlDbType.Int).Value = objData.CreatedUserId;
                    cmd.Parameters.Add("@ID_PI_Entity", SqlDbType.Int).Value = objData.ID_PI_Entity;
                    cmd.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = objData.CreatedDate;
                    SqlParameter sqlParm = new SqlParameter();
                    sqlParm.ParameterName = "@ReturnId";
                    sqlParm.Direction = ParameterDirection.Output;
                    sqlParm.DbType = DbType.Int64;
                    cmd.Parameters.Add(sqlParm);
                    cmd.ExecuteNonQuery();
                    // The unboxing cast needs the output to hold a boxed long, which the Int64
                    // DbType gives; a DBNull output would throw InvalidCastException.
                    return (long)cmd.Parameters["@ReturnId"].Value;
                }
                return id;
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
        /// Queries Udp_GetAuditors by supervisor and entity ID without the
        /// CheckEnterpriceConfiguration call, and returns the table from Execute.
        /// </summary>
        public DataTable GetMultipleEntityUsers(object clientID, object languageID, object verticalId, object loginUserID, object iD_PI_Entity, object immediateSupervisorID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand(string.Format("Udp_GetAuditors"), this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ImmediateSupervisorID", SqlDbType.Int).Value = immediateSupervisorID;
                    cmd.Parameters.Add("@ID_PI_Entity", SqlDbType.Int).Value = iD_PI_Entity;
                    return Execute(cmd);
                }
                return null;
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
        /// Returns the user-entity rows for one entity; the int argument is widened to fit the
        /// BigInt parameter.
        /// </summary>
        public DataTable GetUsersEntity(int EntityId)
        {
            try
            {
                if (OpenConnection())
                {
                    string SPName = "";
                    SPName = string.Format("udp_GetUserEntity");
                    CheckEnterpriceConfiguration(SPName);
                    SqlCommand cmd = new SqlCommand(SPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@EntityId", SqlDbType.BigInt).Value = EntityId;
                    return Execute(cmd);
                }
                return null;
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
        /// Sends a whole DataTable of objects, in one call, to a procedure whose name is specific
        /// to the client and vertical.
        /// </summary>
        public long InsertBulkObject(DataTable dt, long clientId, long languageId, long verticalId)
        {
            try
            {
                if (OpenConnection())
                {
                    string SPName = "";
                    // The name is built per client and vertical, so clientId 12 and verticalId 3
                    // give UDP_InsertBulkObject_12_3; a procedure with that exact name must exist
                    // for each combination used.
                    SPName = string.Format("UDP_InsertBulkObject_{0}_{1}", clientId, verticalId);
                    CheckEnterpriceConfiguration(SPName);
                    SqlCommand cmd = new SqlCommand(SPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ClientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@VerticalID", SqlDbType.Int).Value = verticalId;
                    cmd.Parameters.Add("@LanguageID", SqlDbType.Int).Value = languageId;
                    // AddWithValue with a DataTable infers SqlDbType.Structured and sends the
                    // table as a table-valued parameter. Columns are matched to the server table
                    // type by position, so dt's column order must follow that type.
                    cmd.Parameters.AddWithValue("@tvpObject", dt);
                    cmd.ExecuteNonQuery();
                    return 0;
                }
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

        public long SaveExecutionDetails(int userId, int projectId, int projectServiceId, long executionId, long exeDetailsId, int checklistId, long responseId, string freeText, string observations, string bookMarkName)
        {

            try
            {
                if (OpenConnection())
                {
                    string SPName = "";
                    SPName = string.Format("udp_SaveChecklistExecutionDetails");
                    CheckEnterpriceConfiguration(SPName);
                    SqlCommand cmd = new SqlCommand(SPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    cmd.Parameters.Add("@projectId", SqlDbType.Int).Value = projectId;
                    cmd.Parameters.Add("@projectServiceId", SqlDbType.Int).Value = projectServiceId;
                    cmd.Parameters.Add("@executionId", SqlDbType.BigInt).Value = executionId;
                    cmd.Parameters.Add("@exeDetailsId", SqlDbType.BigInt).Value = exeDetailsId;
                    cmd.Parameters.Add("@checklistId", SqlDbType.Int).Value = checklistId;
                    cmd.Parameters.Add("@responseId", SqlDbType.BigInt).Value = responseId;
                    // Size -1 maps to nvarchar(max), so free text and observations are sent
                    // without a length cap.
                    cmd.Parameters.Add("@freeText", SqlDbType.NVarChar, -1).Value = freeText;
                    cmd.Parameters.Add("@observations", SqlDbType.NVarChar, -1).Value = observations;
                    // With an explicit size of 400, a longer input string is cut to 400 characters
                    // by the parameter rather than raising an error.
                    cmd.Parameters.Add("@bookMarkName", SqlDbType.NVarChar, 400).Value = bookMarkName;
                    SqlParameter sqlParm = new SqlParameter();
                    sqlParm.ParameterName = "@ReturnId";
                    sqlParm.Direction = ParameterDirection.Output;
                    sqlParm.DbType = DbType.Int64;
                    cmd.Parameters.Add(sqlParm);
                    cmd.ExecuteNonQuery();
                    // The cast expects a boxed long, which the Int64 DbType of the output
                    // parameter supplies.
                    return (long)cmd.Parameters["@returnId"].Value;
                }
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
        /// Returns the feedback rows for one project code, sent as varchar, or null when the
        /// connection cannot be opened.
        /// </summary>
        public DataTable GetFeedbackDetails(string projectCode)
        {
            try
            {
                if (OpenConnection())
                {
                    string SPName = "";
                    SPName = string.Format("udp_GetFeedbackDetails");
                    CheckEnterpriceConfiguration(SPName);
                    SqlCommand cmd = new SqlCommand(SPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@projectCode", SqlDbType.VarChar).Value = projectCode;
                    return Execute(cmd);
                }
                return null;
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
        /// Returns the client's product-object mappings for a user, and adds one empty row when the
        /// procedure returns none.
        /// </summary>
        public DataTable GetAllProductObjectsMapping(int clientID, int UserID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetAllProductObjects"), this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientID", SqlDbType.Int).Value = clientID;
                    cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    DataTable dt = Execute(cmd);
                    // The added row holds DBNull in every column, so callers always get at least
                    // one row and must read an all-null row as no data.
                    if (dt.Rows.Count == 0)
                        dt.Rows.Add();
                    return dt;
                }
                return null;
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
        /// Returns the object type mapping for one product without the CheckEnterpriceConfiguration
        /// call.
        /// </summary>
        public DataTable GetProductObjects(int productId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_getProductObjectTypeMapping"), this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ProductId", SqlDbType.Int).Value = productId;
                    return Execute(cmd);
                }
                return null;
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
        /// Sends a product's object type IDs to the mapping procedure as a single-column
        /// table-valued parameter. It returns the ProductId it was given rather than a value from
        /// the database, or 0 when the connection cannot be opened.
        /// </summary>
        public long InsertProductObjects(long ProductId, int[] ObjectTypes, int? CreatedUserId, DateTime? CreatedDate)
        {
            try
            {
                if (OpenConnection())
                {
                    string SPName = "udp_InsertProductObjectTypeMapping";
                    DataTable dt = new DataTable();
                    // The column is added without a type, so it defaults to string and each ID is
                    // stored in its text form.
                    dt.Columns.Add("NaturezaId");
                    SqlCommand cmd = new SqlCommand(SPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ProductId", SqlDbType.Int).Value = ProductId;
                    cmd.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = CreatedUserId;
                    cmd.Parameters.Add("@CreatedDate", SqlDbType.DateTime).Value = CreatedDate;
                    // A null array sends a table with no rows; for example, {3, 7} becomes two
                    // rows holding "3" and "7".
                    if (ObjectTypes != null)
                    {
                        for (int i = 0; i < ObjectTypes.Length; i++)
                        {
                            dt.Rows.Add(ObjectTypes[i]);
                        }
                    }
                    cmd.Parameters.AddWithValue("@ObjectIds", dt);
                    cmd.ExecuteNonQuery();
                    return ProductId;
                }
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

        public bool UpdateHoldCloneInspection(int userId, string agendamentorIds, int onHold)
        {
            try
            {
                if (OpenConnection())
                {
                    string SPName = "udp_UpdateHoldCloneInspection";
                    SqlCommand cmd = new SqlCommand(SPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    cmd.Parameters.Add("@agendamentorIds", SqlDbType.NText).Value = agendamentorIds;
                    cmd.Parameters.Add("@onHold", SqlDbType.Int).Value = onHold;
                    SqlParameter sqlParm = new SqlParameter();
                    sqlParm.ParameterName = "@success";
                    sqlParm.Direction = ParameterDirection.Output;
                    sqlParm.SqlDbType = SqlDbType.Int;
                    cmd.Parameters.Add(sqlParm);
                    cmd.ExecuteNonQuery();

                    // The unboxing cast requires @success to be set, since DBNull would throw. Any
                    // value other than 1 falls through to false, as does a connection that cannot
                    // be opened.
                    if (((int)cmd.Parameters["@success"].Value) == 1)
                    {
                        return true;
                    }
                }
                // As in the other methods, the finally block below calls CloseConnection on this
                // path too.
                return false;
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
        /// Loads the parent configuration row through Entity Framework, then uses raw SQL to write
        /// its Description back (or an empty string when that is null) and set HasChild to 1.
        /// </summary>
        public bool UpdateHaschildSettingsbyId(long ID, long? parentId)
        {
            try
            {
                PI_ChecklistConfiguration parentData;
                using (pidevEntities en = new pidevEntities())
                {
                    // FirstOrDefault yields null when no row has parentId, so the parent row must
                    // exist before this method runs.
                    parentData = en.PI_ChecklistConfiguration.Where(a => a.ID == parentId).FirstOrDefault();
                    string query = "Update PI_ChecklistConfiguration set Description = {0} ,HasChild = 1 where ID = {1}";
                    // ExecuteSqlCommand turns {0} and {1} into SQL parameters, so the values are
                    // never spliced into the SQL text.
                    en.Database.ExecuteSqlCommand(query, parentData.Description ?? string.Empty, parentId);

                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Updates one configuration row's Description and SortOrder with a raw SQL statement,
        /// storing an empty string when Description is null.
        /// </summary>
        public bool UpdateChecklistConfig(long ID, long? SortOrder, string Description)
        {
            try
            {
                string query = "Update PI_ChecklistConfiguration set Description = {0} ,SortOrder = {1} where ID = {2}";
                using (pidevEntities en = new pidevEntities())
                {

                    // A missing SortOrder is sent as DBNull.Value so the column becomes NULL; the
                    // (object) cast lets ?? combine a boxed long? with DBNull.
                    en.Database.ExecuteSqlCommand(query, Description ?? string.Empty, (object)SortOrder ?? DBNull.Value, ID);

                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns one page of email schedules from Execute and passes the total count back through
        /// recordCount, or returns null when the connection cannot be opened.
        /// </summary>
        public DataTable GetEmailScheduleList(int clientId, int languageId, int verticalId, int UserID, string strWhere, string commonFilter, int pageSize, int pageIndex, long ID_BusinessVerticals, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    string SPName = "";
                    SPName = "GetEmailSchedule";
                    CheckEnterpriceConfiguration(SPName);
                    SqlCommand cmd = new SqlCommand(SPName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@userId", SqlDbType.Int).Value = UserID;
                    cmd.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = commonFilter;
                    cmd.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = strWhere;
                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    // The int verticalId is widened to fit the BigInt parameter.
                    cmd.Parameters.Add("@verticalId", SqlDbType.BigInt).Value = verticalId;
                    SqlParameter sqlParm = new SqlParameter();
                    sqlParm.ParameterName = "@recordCount";
                    sqlParm.Direction = ParameterDirection.Output;
                    sqlParm.DbType = DbType.Int64;
                    cmd.Parameters.Add(sqlParm);
                    DataTable date = Execute(cmd);

                    // Read after Execute because the output value is only available once the
                    // result has been read; Convert.ToInt64 throws on DBNull.
                    recordCount = Convert.ToInt64(sqlParm.Value);
                    return date;
                }
                return null;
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
        /// Loads each result set for one email schedule into a DataSet, one table per set in the
        /// order the procedure returns them.
        /// </summary>
        public DataSet GetEmailSchedule(long EmailScheduleId)
        {
            try
            {
                if (OpenConnection())
                {
                    DataTable dtTable = new DataTable();
                    SqlCommand cmd = new SqlCommand(string.Format("getEmailScheduleDetails"), this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@EmailScheduleId", SqlDbType.BigInt).Value = EmailScheduleId;
                    DataSet ds = new DataSet();
                    cmd.Connection = this.m_dbConnection;
                    m_daAdapt = new SqlDataAdapter(cmd);
                    m_daAdapt.Fill(ds);
                    cmd.Dispose();
                    m_daAdapt.Dispose();
                    return ds;

                }
                return null;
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

        public long SaveEmailSchedule(BulkSchedule bulkSchedule)
        {
            try
            {
                if (OpenConnection())
                {

                    DataTable dt = new DataTable();
                    dt.Columns.Add("ID_PI_Establishment");
                    SqlCommand cmd = new SqlCommand(string.Format("InsertEmailSchedule"), this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ID", SqlDbType.BigInt).Value = bulkSchedule.ID;
                    cmd.Parameters.Add("@ProductID", SqlDbType.BigInt).Value = bulkSchedule.ProductId;
                    cmd.Parameters.Add("@ChecklistID", SqlDbType.BigInt).Value = bulkSchedule.ChecklistId;
                    cmd.Parameters.Add("@EmailTemplateId", SqlDbType.BigInt).Value = bulkSchedule.EmailTemplateId;
                    cmd.Parameters.Add("@Description", SqlDbType.NVarChar, -1).Value = bulkSchedule.Description;
                    // Entity and user group IDs go as strings that the parameter size caps at 1000
                    // characters, while establishments go as a table below.
                    cmd.Parameters.Add("@EntityIds", SqlDbType.VarChar, 1000).Value = bulkSchedule.EntityIds;
                    cmd.Parameters.Add("@UserGroupIds", SqlDbType.VarChar, 1000).Value = bulkSchedule.UserGroupIds;
                    cmd.Parameters.Add("@UserId", SqlDbType.Int).Value = bulkSchedule.CreatedUserID;
                    // With Char and size 1, only the first character of RepeatType is sent.
                    cmd.Parameters.Add("@RepeatType", SqlDbType.Char, 1).Value = bulkSchedule.RepeatType;
                    cmd.Parameters.Add("@ClientId", SqlDbType.Int).Value = bulkSchedule.clientId;
                    cmd.Parameters.Add("@VerticalID", SqlDbType.Int).Value = bulkSchedule.verticalId;
                    cmd.Parameters.Add("@LanguageID", SqlDbType.Int).Value = bulkSchedule.languageId;
                    cmd.Parameters.Add("@IsEntityContact", SqlDbType.Bit).Value = bulkSchedule.IsEntityContact;
                    cmd.Parameters.Add("@IsObjectContact", SqlDbType.Bit).Value = bulkSchedule.IsObjectContact;

                    // EstablishmentIds must not be null, since its Length is read directly; each
                    // ID becomes one row of the table-valued @EstablishmentArray.
                    for (int j = 0; j < bulkSchedule.EstablishmentIds.Length; j++)
                    {
                        dt.Rows.Add(bulkSchedule.EstablishmentIds[j]);
                    }
                    cmd.Parameters.AddWithValue("@EstablishmentArray", dt);
                    SqlParameter sqlParm = new SqlParameter();
                    sqlParm.ParameterName = "@BulkScheduleId";
                    sqlParm.Direction = ParameterDirection.Output;
                    sqlParm.DbType = DbType.Int64;
                    cmd.Parameters.Add(sqlParm);
                    cmd.ExecuteNonQuery();
                    return (long)cmd.Parameters["@BulkScheduleId"].Value;
                }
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
    }
}

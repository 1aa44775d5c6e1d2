/*
 * Data-access methods that each wrap one SQL Server stored procedure on the shared connection
 * field m_dbConnection. The methods cover the org hierarchy, task and KPI checks, bulk schedules,
 * checklists, notifications and inspection activity. Every method follows one path:
 * OpenConnection, build a SqlCommand of type StoredProcedure, run it with Execute, ExecuteScalar,
 * ExecuteNonQuery or a SqlDataAdapter, read any output parameters, then CloseConnection in a
 * finally block. Paged queries return rows as a DataTable and the total count through a ref
 * argument. Most methods return a neutral value (0, "", false or null) when OpenConnection reports
 * false, and every exception is rethrown to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PI.Client.Classes;
using PI.Client.Common;
using PI.Client.Classes.ADO;
using LORLARIA.Entity;



namespace LORLARIA.Data
{
    public partial class DLADOConnection : BaseData
    {
        /// <summary>
        /// Returns the procedure's first column of its first row as an int. When the procedure
        /// returns no rows, ExecuteScalar gives null and Convert.ToInt32(null) gives 0. That is the
        /// same 0 returned when the connection does not open, so a caller cannot tell those two
        /// cases apart.
        /// </summary>
        public int CheckTaskTypeDependency(long Id)
        {
            try
            {
                if (OpenConnection())
                {

                    // The collection initializer adds @Id to the command's existing parameter
                    // list, and the SqlParameter type is inferred from the long argument as
                    // BigInt.
                    SqlCommand ocmd = new SqlCommand("udp_CheckTaskTypeDependency", m_dbConnection)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters = { new SqlParameter("@Id", Id) }
                    };
                    // A DBNull in the first cell makes Convert.ToInt32 throw InvalidCastException,
                    // which the catch below rethrows.
                    return Convert.ToInt32(ocmd.ExecuteScalar());
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The finally block runs on every exit path, including both returns and the
                // rethrow, so the connection is closed even after the value has been computed.
                CloseConnection();
            }
        }

        /// <summary>
        /// Asks the procedure for one text value for the project through an output parameter, not a
        /// result set.
        /// </summary>
        public string NCMail(int ProjectId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand("udp_getProjectTaskDetails", m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    // Size -1 makes this an nvarchar(max) output. A variable-length output
                    // parameter needs an explicit size before the command is executed.
                    ocmd.Parameters.Add("@content", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    this.Execute(ocmd);
                    // The output value is read only after Execute has run the command. If the
                    // procedure leaves @content as NULL, the value is DBNull and the string cast
                    // throws InvalidCastException.
                    return (string)ocmd.Parameters["@content"].Value;
                }
                return "";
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


        public bool GetCloneNameExists(int agendamentorId, string CloneDescription)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand("udp_getCloneDecsiption", m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@ParentAgendamentorId", SqlDbType.Int).Value = agendamentorId;
                    ocmd.Parameters.Add("@CloneDescription", SqlDbType.NVarChar, -1).Value = CloneDescription;
                    ocmd.Parameters.Add("@IsExists", SqlDbType.Bit).Direction = ParameterDirection.Output;
                    this.Execute(ocmd);
                    // The bit output arrives boxed as a bool. A NULL output would be DBNull and
                    // the cast would throw instead of returning false.
                    return (bool)ocmd.Parameters["@IsExists"].Value;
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
        /// Same scalar pattern as CheckTaskTypeDependency: no rows yields 0 through
        /// Convert.ToInt32(null), and an unopened connection also yields 0.
        /// </summary>
        public int CheckExistsKPICode(long LevelId)
        {
            try
            {
                if (OpenConnection())
                {

                    SqlCommand ocmd = new SqlCommand("CheckExistsKPICode", m_dbConnection)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters = { new SqlParameter("@LevelId", LevelId) }
                    };
                    return Convert.ToInt32(ocmd.ExecuteScalar());
                }
                return 0;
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
        /// Returns true as soon as the procedure runs without an exception. The affected-row count
        /// from ExecuteNonQuery is discarded, so true does not mean any inspection was removed.
        /// </summary>
        public bool DeleteInspection(string ScheduleCode)
        {
            try
            {
                if (OpenConnection())
                {
                    // string.Format with a string that has no placeholders returns the procedure
                    // name unchanged. The schedule code reaches the database only through the
                    // parameter below.
                    SqlCommand ocmd = new SqlCommand(string.Format("V3DeleteInspections1", ScheduleCode), m_dbConnection)
                        {
                            CommandType = CommandType.StoredProcedure
                        };
                    // The schedule code is sent as the legacy Text type, not as NVarChar.
                    ocmd.Parameters.Add("@ScheduleCode", SqlDbType.Text).Value = ScheduleCode;

                    ocmd.ExecuteNonQuery();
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
        /// Returns one page of org hierarchy rows for the client, business vertical and user, with
        /// the total number of matching rows written to recordCount. pageSize and pageIndex are
        /// passed straight to the procedure, which does the paging.
        /// </summary>
        public DataTable GetAllOrgHierarchyPaging(int clientId, int languageId, int verticalId, long businessVerticalId, int UserID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("udp_ORGHIERARCHY_sel_paging", clientId, verticalId), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@businessVerticalId", SqlDbType.BigInt).Value = businessVerticalId;
                    ocmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    ocmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    ocmd.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    ocmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    ocmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    // The total count comes back through a separately built output parameter;
                    // DbType.Int64 maps it to a SQL bigint.
                    SqlParameter prmRC_LONG = new SqlParameter();
                    prmRC_LONG.ParameterName = "@recordCount";
                    prmRC_LONG.Direction = ParameterDirection.Output;
                    prmRC_LONG.DbType = DbType.Int64;
                    ocmd.Parameters.Add(prmRC_LONG);

                    DataTable dt = Execute(ocmd);
                    // The procedure must set @recordCount. A DBNull value makes Convert.ToInt64
                    // throw InvalidCastException, and recordCount is then left unchanged for the
                    // caller.
                    recordCount = Convert.ToInt64(prmRC_LONG.Value);
                    // When the page is empty, a single blank row is added, so callers always get
                    // at least one row. For example, zero rows from the procedure become one row
                    // holding DBNull in every column without a default. Rows.Count therefore
                    // cannot be used to detect an empty result here, but recordCount can.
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
                CloseConnection();
            }
        }



        /// <summary>
        /// Paged org hierarchy lookup with optional filters. Null optional arguments are replaced
        /// with neutral values before they are sent. Unlike GetAllOrgHierarchyPaging, an empty
        /// result is returned as is, with zero rows.
        /// </summary>
        public DataTable GetOrgHierarchyLookup(
                int clientId,
                int languageId,
                int verticalId,
                long businessVerticalId,
                int userId,
                long? orgHierarchyParentId,
                string filterCondition,
                int pageSize,
                int pageIndex,
                int? orgHierarchyTypeId,
                long? orgHierarchyId,
                bool? isShowParentObject,
                string OrgHierarchyLookupType,
                bool? isConcatenateIdWithName,
                bool? isConcatenateParentIdWithParentName,
                ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("USP_GetOrgHierarchyLookup", clientId, verticalId), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = businessVerticalId;
                    ocmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    ocmd.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    ocmd.Parameters.Add("@languageId", SqlDbType.Int).Value = languageId;
                    // Each nullable id falls back to 0 and each nullable flag falls back to false.
                    // For example, orgHierarchyParentId = null sends 0, and isShowParentObject =
                    // null sends false, so the procedure never receives a SQL NULL for these.
                    ocmd.Parameters.Add("@orgHierarchyTypeId", SqlDbType.BigInt).Value = orgHierarchyTypeId ?? 0;
                    ocmd.Parameters.Add("@orgHierarchyParentId", SqlDbType.BigInt).Value = orgHierarchyParentId ?? 0;
                    ocmd.Parameters.Add("@orgHierarchyId", SqlDbType.Int).Value = orgHierarchyId ?? 0;
                    ocmd.Parameters.Add("@isShowParentObject", SqlDbType.Bit).Value = isShowParentObject ?? false;
                    ocmd.Parameters.Add("@isConcatenateIdWithName", SqlDbType.Bit).Value = isConcatenateIdWithName ?? false;
                    ocmd.Parameters.Add("@isConcatenateParentIdWithParentName", SqlDbType.Bit).Value = isConcatenateParentIdWithParentName ?? false;
                    // NVarChar parameters with no size take their length from the value that is
                    // assigned.
                    ocmd.Parameters.Add("@OrgHierarchyLookupType", SqlDbType.NVarChar).Value = OrgHierarchyLookupType;
                    ocmd.Parameters.Add("@filterCondition", SqlDbType.NVarChar).Value = filterCondition;
                    ocmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    ocmd.Parameters.Add("@pageIndex", SqlDbType.BigInt).Value = pageIndex;

                    SqlParameter prmRC_LONG = new SqlParameter();
                    prmRC_LONG.ParameterName = "@recordCount";
                    prmRC_LONG.Direction = ParameterDirection.Output;
                    prmRC_LONG.DbType = DbType.Int64;
                    ocmd.Parameters.Add(prmRC_LONG);

                    DataTable dt = Execute(ocmd);
                    // As in the other paged methods, the total is read from the output parameter
                    // after Execute, and a DBNull there throws.
                    recordCount = Convert.ToInt64(prmRC_LONG.Value);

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
                CloseConnection();
            }
        }

        public DataTable OrgHierarchyByType(
              int clientId,
              int languageId,
              int verticalId,
              int userId,
              long? orgHierarchyParentId,
              string filterCondition)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("udp_GetOrgHierarchyLookup", clientId, verticalId), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@businessverticalId", SqlDbType.Int).Value = verticalId;
                    ocmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    ocmd.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    // A null parent id is sent as 0.
                    ocmd.Parameters.Add("@orgHierarchyParentId", SqlDbType.BigInt).Value = orgHierarchyParentId ?? 0;
                    ocmd.Parameters.Add("@filterCondition", SqlDbType.NVarChar).Value = filterCondition;

                    return Execute(ocmd);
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
        /// Lists org hierarchy types that match the filter. The filter is sent as VarChar, so it
        /// goes to the server as non-Unicode text.
        /// </summary>
        public DataTable GetOrgHierarchyTypeLookup(string filterCondition)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("USP_GetOrgHierarchyTypeLookup"), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@filterCondition", SqlDbType.VarChar).Value = filterCondition;

                    return Execute(ocmd);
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

        public long SaveOrgHierarchy(OrgHierarchy loData, int clientId, int verticalId, int languageId, long businessverticalId)
        {
            long hid = 0;
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("udp_UpdateOrgHierarchy", verticalId), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.AddWithValue("@ID", loData.ID);
                    ocmd.Parameters.AddWithValue("@OrgName", loData.OrgName);
                    ocmd.Parameters.AddWithValue("@OrgDesc", loData.OrgDesc);
                    ocmd.Parameters.AddWithValue("@OrgHierarchyTypeId", loData.OrgHierarchyTypeId);
                    // A parent id of 0 is sent as null instead of 0, so a top-level node never
                    // passes 0 as a real parent reference.
                    ocmd.Parameters.AddWithValue("@OrgHierarchyParentId", loData.OrgHierarchyParentId == 0 ? null : loData.OrgHierarchyParentId);
                    ocmd.Parameters.AddWithValue("@ClientId", clientId);
                    ocmd.Parameters.AddWithValue("@BusinessverticalId", businessverticalId);
                    ocmd.Parameters.AddWithValue("@CreationDate", loData.CreationDate);
                    ocmd.Parameters.AddWithValue("@CreatedUserId", loData.CreatedUserId);
                    ocmd.Parameters.AddWithValue("@ModifiedDate", loData.ModifiedDate);
                    ocmd.Parameters.AddWithValue("@ModifiedUserId", loData.ModifiedUserId);

                    SqlParameter prmRC_LONG = new SqlParameter();
                    prmRC_LONG.ParameterName = "@OrgHierarchyId";
                    prmRC_LONG.Direction = ParameterDirection.Output;
                    prmRC_LONG.DbType = DbType.Int64;
                    ocmd.Parameters.Add(prmRC_LONG);
                    ocmd.ExecuteNonQuery();
                    // The output parameter is typed Int64, so its value unboxes directly to long.
                    // If the procedure leaves it NULL, the DBNull value makes this cast throw.
                    hid = (long)ocmd.Parameters["@OrgHierarchyId"].Value;
                }
                return hid;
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
        /// Deletes an org hierarchy row by id within the client. The result is true whenever no
        /// exception escapes; the number of affected rows is not checked.
        /// </summary>
        public bool DeleteOrgHierarchy(int clientId, long Id)
        {
            try
            {
                if (OpenConnection())
                {

                    SqlCommand ocmd = new SqlCommand(string.Format("udp_OrgHierarchy_del"), m_dbConnection)
                    {
                        CommandType = CommandType.StoredProcedure
                    };
                    ocmd.Parameters.AddWithValue("@ID", Id);
                    ocmd.Parameters.AddWithValue("@ClientId", clientId);
                    ocmd.ExecuteNonQuery();
                }
                return true;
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

        public DataTable GetBPMDefinitionLookup(
               int clientId,
               int parentId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("USP_GetBPMDefinitionLookup"), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    ocmd.Parameters.Add("@productId", SqlDbType.Int).Value = parentId;

                    return Execute(ocmd);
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
        /// Removes device records for the user. true means only that the command ran without an
        /// exception.
        /// </summary>
        public bool DeleteUserDeviceInfo(int userID)
        {
            try
            {

                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("udp_deleteDeviceInfoUsers"), m_dbConnection)
                        {
                            CommandType = CommandType.StoredProcedure
                        };
                    ocmd.Parameters.Add("@userID", SqlDbType.Int).Value = userID;
                    ocmd.ExecuteNonQuery();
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
        /// Returns all BPM definitions for the client, padded like GetAllOrgHierarchyPaging: an
        /// empty result becomes one blank row.
        /// </summary>
        public DataTable GetAllBPMDefinition(int clientId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("udp_GetBPMDefinitionDetails"), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    DataTable dt = Execute(ocmd);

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
                CloseConnection();
            }
        }

       

        /// <summary>
        /// Returns the user groups for a product and client as the procedure's first result table.
        /// </summary>
        public DataTable GetUserGroup(int ProductId, int ClientId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("udp_GetAllUserGroup"), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@ClientId", SqlDbType.Int).Value = ClientId;
                    ocmd.Parameters.Add("@ProductId", SqlDbType.Int).Value = ProductId;
                    return Execute(ocmd);
                    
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
        /// Returns product entities filtered by product, user, client, vertical and language; each
        /// argument is passed through unchanged as an Int parameter.
        /// </summary>
        public DataTable GetProductEntity(int ProductId,int UserID, int ClientId, int verticalId, int LanguageID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("udp_getProductEntity"), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@ProductId", SqlDbType.Int).Value = ProductId;
                    ocmd.Parameters.Add("@UserId", SqlDbType.Int).Value = UserID;
                    ocmd.Parameters.Add("@ClientId", SqlDbType.Int).Value = ClientId;
                    ocmd.Parameters.Add("@VerticalId", SqlDbType.Int).Value = verticalId;
                     ocmd.Parameters.Add("@LanguageID", SqlDbType.Int).Value = LanguageID;
                    return Execute(ocmd);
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
        /// EntityIds travels as a single VarChar(1000) string. SqlClient cuts longer input strings
        /// to the declared size, so only the first 1000 characters reach the procedure.
        /// </summary>
        public DataTable GetEntityEstablishement(string EntityIds, int UserID, int ClientId,int verticalId, int LanguageID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("udp_GetAllEntityObject"), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@EntityIds", SqlDbType.VarChar,1000).Value = EntityIds;
                    ocmd.Parameters.Add("@UserId", SqlDbType.Int).Value = UserID;
                    ocmd.Parameters.Add("@ClientId", SqlDbType.Int).Value = ClientId;
                    ocmd.Parameters.Add("@VerticalId", SqlDbType.Int).Value=verticalId;
                    ocmd.Parameters.Add("@LanguageID", SqlDbType.Int).Value = LanguageID;
                    return Execute(ocmd);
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
        /// Returns every result set of the procedure as a DataSet, with one DataTable per result
        /// set in the order the procedure produces them. The adapter is stored in the shared
        /// m_daAdapt field and disposed right after Fill.
        /// </summary>
        public DataSet GetBulkScheduleDetails(long BulkSchdeuleId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("getBulkScheduleDetails"), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@BulklScheduleId", SqlDbType.BigInt).Value = BulkSchdeuleId;
                    DataSet ds = new DataSet();
                    ocmd.Connection = m_dbConnection;
                    this.m_daAdapt = new SqlDataAdapter(ocmd);
                    // Fill leaves an already open connection open, so the connection is closed
                    // only by CloseConnection in the finally block.
                    m_daAdapt.Fill(ds);
                    ocmd.Dispose();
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
                CloseConnection();
            }
        }

        /// <summary>
        /// Deletes the responses for one question in one checklist. The result is true whenever the
        /// command runs without an exception.
        /// </summary>
        public bool DeletechecklistAnswers(int ChecklistId, long QuestionId)
        {
            try
            {
                if (OpenConnection())
                {

                    SqlCommand ocmd = new SqlCommand(string.Format("udp_DeleteResponse"), m_dbConnection)
                        {
                            CommandType = CommandType.StoredProcedure
                        };
                    ocmd.Parameters.Add("@QuestionID", SqlDbType.Int).Value = QuestionId;
                    ocmd.Parameters.Add("@checklistID", SqlDbType.Int).Value = ChecklistId;
                    ocmd.ExecuteNonQuery();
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
        /// Calls the same procedure with the same parameter as GetBulkScheduleDetails, so both
        /// methods return the same DataSet for the same id.
        /// </summary>
        public DataSet GetBulkSchedule(long BulkscheduleId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("getBulkScheduleDetails"), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@BulklScheduleId", SqlDbType.BigInt).Value = BulkscheduleId;
                    DataSet ds = new DataSet();
                    ocmd.Connection = m_dbConnection;
                    this.m_daAdapt = new SqlDataAdapter(ocmd);
                    m_daAdapt.Fill(ds);
                    ocmd.Dispose();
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
                CloseConnection();
            }
        }

        public long InsertBulkSchedule(BulkSchedule bulkSchedule)
        {
            try
            {
                if (OpenConnection())
                {
                    // This one-column table carries the establishment ids as a table-valued
                    // parameter. Its column has no DataType set, so it defaults to string and each
                    // id is stored in its string form.
                    DataTable dtId = new DataTable();
                    dtId.Columns.Add("ID_PI_Establishment");
                    SqlCommand ocmd = new SqlCommand(string.Format("InsertbulkSchedule"), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@ID", SqlDbType.BigInt).Value = bulkSchedule.ID;
                    ocmd.Parameters.Add("@ProductID", SqlDbType.BigInt).Value = bulkSchedule.ProductId;
                    ocmd.Parameters.Add("@ChecklistID", SqlDbType.BigInt).Value = bulkSchedule.ChecklistId;
                    // Size -1 sends the description as nvarchar(max). The two id-list strings
                    // below are limited to 1000 characters each by their declared size.
                    ocmd.Parameters.Add("@Description", SqlDbType.NVarChar,-1).Value = bulkSchedule.Description;
                    ocmd.Parameters.Add("@EntityIds", SqlDbType.VarChar,1000).Value = bulkSchedule.EntityIds;
                    ocmd.Parameters.Add("@UserGroupIds", SqlDbType.VarChar,1000).Value = bulkSchedule.UserGroupIds;
                    ocmd.Parameters.Add("@ProjectDate", SqlDbType.DateTime).Value = bulkSchedule.ProjectStartDate;
                    ocmd.Parameters.Add("@IsRepeatType", SqlDbType.Bit).Value = bulkSchedule.IsRepeatType;
                    ocmd.Parameters.Add("@UserId", SqlDbType.Int).Value = bulkSchedule.CreatedUserID;
                    // RepeatType is declared as a single fixed-width character.
                    ocmd.Parameters.Add("@RepeatType", SqlDbType.Char, 1).Value = bulkSchedule.RepeatType;
                    ocmd.Parameters.Add("@DuartionValue", SqlDbType.Int).Value = bulkSchedule.DuartionValue;
                    // RepeatDays is limited to 30 characters; SqlClient truncates longer input
                    // strings to that size.
                    ocmd.Parameters.Add("@RepeatDays", SqlDbType.VarChar, 30).Value = bulkSchedule.RepeatDays;
                    ocmd.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = bulkSchedule.EndDate;
                    ocmd.Parameters.Add("@ClientId", SqlDbType.Int).Value = bulkSchedule.clientId;
                    ocmd.Parameters.Add("@VerticalID", SqlDbType.Int).Value = bulkSchedule.verticalId;
                    ocmd.Parameters.Add("@LanguageID", SqlDbType.Int).Value = bulkSchedule.languageId;
                    
                    // Copies each establishment id into its own row. For example, { 5, 9 } becomes
                    // two rows, "5" and "9". An empty array sends an empty table, and a null array
                    // throws NullReferenceException before the command runs.
                    for (int i = 0; i < bulkSchedule.EstablishmentIds.Length; i++)
                    {
                        dtId.Rows.Add(bulkSchedule.EstablishmentIds[i]);
                    }
                    // AddWithValue with a DataTable value is inferred as a Structured parameter.
                    // The server matches the table's columns to the table type by position.
                    ocmd.Parameters.AddWithValue("@EstablishmentArray", dtId);
                    SqlParameter prmRC_LONG = new SqlParameter();
                    prmRC_LONG.ParameterName = "@BulkScheduleId";
                    prmRC_LONG.Direction = ParameterDirection.Output;
                    prmRC_LONG.DbType = DbType.Int64;
                    ocmd.Parameters.Add(prmRC_LONG);
                    ocmd.ExecuteNonQuery();
                    // The cast unboxes the Int64 output. A NULL output would make it throw.
                    return (long)ocmd.Parameters["@BulkScheduleId"].Value;
                }
                return 0;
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



        public DataTable GetInspectionActivityReviewAll(int clientId, long id_BusinessVertical, long projectID, string filterCondition, int pageSize, int pageIndex, long ActivityID, ref long recordCount)
        {
            try
            {
                if (this.OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("udp_GetInspectionReviewAllActivityDetails"), this.m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    ocmd.Parameters.Add("@businessverticalId", SqlDbType.Int).Value = id_BusinessVertical;
                    ocmd.Parameters.Add("@projectId", SqlDbType.Int).Value = projectID;
                    ocmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    ocmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    ocmd.Parameters.Add("@ActivityID1", SqlDbType.BigInt).Value = ActivityID;
                    SqlParameter prmRC_LONG = new SqlParameter();
                    prmRC_LONG.ParameterName = "@recordCount";
                    prmRC_LONG.Direction = ParameterDirection.Output;
                    prmRC_LONG.DbType = DbType.Int64;
                    ocmd.Parameters.Add(prmRC_LONG);
                    DataTable dt = this.Execute(ocmd);
                    // The total is read after Execute returns; a DBNull value throws instead of
                    // setting recordCount.
                    recordCount = Convert.ToInt64(prmRC_LONG.Value);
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
        /// Returns the workflow details for one checklist id as a single table.
        /// </summary>
        public DataTable GetWorkflowExecutionDetails(int ChecklistID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("udp_getWorkflowDetails"), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@ChecklistId", SqlDbType.Int).Value = ChecklistID;
                    return Execute(ocmd);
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
        /// Returns one page of notifications for the user, with the total count written to
        /// recordCount in the same way as the other paged methods.
        /// </summary>
        public DataTable GetNotificationList(int UserID, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand ocmd = new SqlCommand(string.Format("udp_GetNotification"), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    ocmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    ocmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    SqlParameter prmRC_LONG = new SqlParameter();
                    prmRC_LONG.ParameterName = "@recordCount";
                    prmRC_LONG.Direction = ParameterDirection.Output;
                    prmRC_LONG.DbType = DbType.Int64;
                    ocmd.Parameters.Add(prmRC_LONG);
                    DataTable dt = this.Execute(ocmd);
                    recordCount = Convert.ToInt64(prmRC_LONG.Value);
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
                CloseConnection();
            }
        }

        public DataTable GetInspectionActivityDetails(int clientId, long id_BusinessVertical, int userID, long projectID, string filterCondition, int pageSize, int pageIndex, string Domain, string commonPath, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {

                    SqlCommand ocmd = new SqlCommand(string.Format("udp_GetInspectionActivityDetails"), m_dbConnection);
                    ocmd.CommandType = CommandType.StoredProcedure;
                    ocmd.Parameters.Add("@userId", SqlDbType.Int).Value = userID;
                    ocmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    ocmd.Parameters.Add("@businessverticalId", SqlDbType.Int).Value = id_BusinessVertical;
                    ocmd.Parameters.Add("@projectId", SqlDbType.Int).Value = projectID;
                    ocmd.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = filterCondition;
                    ocmd.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = "";
                    ocmd.Parameters.Add("@strSort", SqlDbType.NVarChar).Value = "";
                    ocmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    ocmd.Parameters.Add("@pageIndex", SqlDbType.BigInt).Value = pageIndex;
                    ocmd.Parameters.Add("@Domain", SqlDbType.NVarChar).Value = Domain;
                    ocmd.Parameters.Add("@commonPath", SqlDbType.NVarChar).Value = commonPath;

                    SqlParameter prmRC_LONG = new SqlParameter();
                    prmRC_LONG.ParameterName = "@recordCount";
                    prmRC_LONG.Direction = ParameterDirection.Output;
                    prmRC_LONG.DbType = DbType.Int64;
                    ocmd.Parameters.Add(prmRC_LONG);

                    DataTable dt = Execute(ocmd);
                    // The procedure must set @recordCount before it finishes; a DBNull value makes
                    // Convert.ToInt64 throw, and the exception is rethrown to the caller.
                    recordCount = Convert.ToInt64(prmRC_LONG.Value);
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
                CloseConnection();
            }
        }

    }


}

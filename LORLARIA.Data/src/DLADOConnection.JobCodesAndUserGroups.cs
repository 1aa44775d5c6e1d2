/*
 * Wraps stored procedures, plus one inline query, behind methods of the data-access class for BPM
 * activity executions, signature and checklist images, user-group products, entity ERP job codes,
 * ERP users, organisation hierarchy and entity updates, and notification definitions. Every method
 * follows the same path: OpenConnection on the shared m_dbConnection, build a SqlCommand, bind its
 * parameters, run it, read any output parameter, and call CloseConnection in a finally block so
 * the connection is released on success and on exception alike. When OpenConnection returns false,
 * a method returns a default (0, false or null) without running any command. Exceptions are
 * rethrown to the caller once the finally block has run.
 */
using CH.Business;
using Microsoft.SqlServer.Server;
using LORLARIA.Entity;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace LORLARIA.Data
{
    public partial class DLADOConnection : BaseData
    {
        public long SaveExecutionDetails(BPMActivitiesExecution objData)
        {
            try
            {
                if (OpenConnection())
                {
                    string sqlQuery = "udp_InsertBPMActivityExecution";
                    // The column is added without a type, so it defaults to string and each parsed
                    // id is stored back as text. The filled table becomes the @EmployeeIdsArray
                    // parameter further down.
                    DataTable dtEmployeeIds = new DataTable();
                    dtEmployeeIds.Columns.Add("EmployeeId");


                    // Parameters are bound by name, so their order here does not have to match the
                    // procedure's declaration order.
                    SqlCommand dataCommand = new SqlCommand(sqlQuery, m_dbConnection);
                    dataCommand.Parameters.Add("@employeeID", SqlDbType.Int).Value = objData.EmployeeId_CH_tblEmployeeBasics;
                    dataCommand.Parameters.Add("@id", SqlDbType.BigInt).Value = objData.ID;
                    dataCommand.Parameters.Add("@ID_PI_BPMActivityStatus", SqlDbType.Int).Value = objData.ID_PI_BPMActivityStatus;
                    dataCommand.Parameters.Add("@startDate", SqlDbType.DateTime).Value = objData.StartDate;
                    dataCommand.Parameters.Add("@BPMActivities", SqlDbType.BigInt).Value = objData.ID_PI_BPMDefinitionActivites;
                    dataCommand.Parameters.Add("@projectId", SqlDbType.Int).Value = objData.ProjectId_CH_tblProjectBasics;
                    dataCommand.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = objData.CreationDate;
                    dataCommand.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = objData.CreatedUserId;
                    dataCommand.Parameters.Add("@ScheduleId", SqlDbType.Int).Value = objData.AgendamentorId_CH_tblagendamentor;
                    dataCommand.Parameters.Add("@Active", SqlDbType.Int).Value = objData.Active;
                    dataCommand.Parameters.Add("@SortOrder", SqlDbType.Int).Value = objData.SortOrder;
                    // Nullable flags are coalesced to false, so an unset flag is stored as 0
                    // rather than sent as NULL; the workflow flags further down follow the same
                    // rule.
                    dataCommand.Parameters.Add("@ReInspectionRequired", SqlDbType.Bit).Value = objData.ReInspectionRequired ?? false;
                    dataCommand.Parameters.Add("@TaskHistoryRequired", SqlDbType.Bit).Value = objData.TaskHistoryRequired ?? false;
                    dataCommand.Parameters.Add("@DigitalSignatureRequired", SqlDbType.Bit).Value = objData.DigitalSignatureRequired ?? false;
                    dataCommand.Parameters.Add("@DurationInterval", SqlDbType.Int).Value = objData.DurationInterval;
                    // No size is given for the Char and NVarChar parameters, so SqlClient sizes
                    // each one from the value bound to it.
                    dataCommand.Parameters.Add("@DurationType", SqlDbType.Char).Value = objData.DurationType;
                    dataCommand.Parameters.Add("@ActivityType", SqlDbType.Char).Value = objData.ActivityType;
                    dataCommand.Parameters.Add("@PhaseID", SqlDbType.BigInt).Value = objData.PhaseID;
                    dataCommand.Parameters.Add("@ActivityName", SqlDbType.NVarChar).Value = objData.ActivityName;
                    dataCommand.Parameters.Add("@Type", SqlDbType.Char).Value = objData.Type;
                    dataCommand.Parameters.Add("@RevisionRequired", SqlDbType.Bit).Value = objData.RevisionRequired;
                    dataCommand.Parameters.Add("@Separator", SqlDbType.NVarChar).Value = objData.Separator;
                    dataCommand.Parameters.Add("@StartNo", SqlDbType.Int).Value = objData.StartNo;
					dataCommand.Parameters.Add("@ReviewAll", SqlDbType.Bit).Value = objData.ReviewAll;
					dataCommand.Parameters.Add("@IsDeleted", SqlDbType.Bit).Value = objData.IsDeleted;
					dataCommand.Parameters.Add("@ApproverRequired", SqlDbType.Bit).Value = objData.ApproverRequired;

                    
                    
                    dataCommand.Parameters.Add("@IsAllowParallel", SqlDbType.Bit).Value = objData.IsAllowParallel ?? false;
                    dataCommand.Parameters.Add("@IsAllowDisagree", SqlDbType.Bit).Value = objData.IsAllowDisagree ?? false;
                    dataCommand.Parameters.Add("@IsAllowToChangeResponse", SqlDbType.Bit).Value = objData.IsAllowToChangeResponse ?? false;
                    dataCommand.Parameters.Add("@ShowHiddenQuestions", SqlDbType.Bit).Value = objData.ShowHiddenQuestions ?? false;
                    dataCommand.Parameters.Add("@IsEnableResult", SqlDbType.Bit).Value = objData.IsEnableResult ?? false;
                    dataCommand.Parameters.Add("@CompleteWorkflow", SqlDbType.Bit).Value = objData.CompleteWorkflow ?? false;

                    dataCommand.CommandText = "udp_InsertBPMActivityExecution";
                    // For a deleted activity the assignee list is replaced by the creator's id
                    // alone. The write goes into the caller's objData, so the caller still sees
                    // the changed EmployeeId after this method returns.
                    if (objData.IsDeleted == true)
                    {
                        objData.EmployeeId = objData.CreatedUserId.ToString();
                    }


                    // Parsing is strict: each comma-separated piece must be an integer, though
                    // surrounding spaces are allowed. For example "12, 45" yields 12 and 45 and so
                    // two table rows, while "12," has an empty last piece and throws
                    // FormatException before any command runs. A null EmployeeId on an activity
                    // that is not deleted throws NullReferenceException here.
                    int[] arrIds = objData.EmployeeId.Split(',').Select(int.Parse).ToArray<int>();

                    for (int i = 0; i < arrIds.Length; i++)
                    {
                        dtEmployeeIds.Rows.Add(arrIds[i]);
                    }

                    // AddWithValue with a DataTable value binds it as a structured, table-valued
                    // parameter.
                    dataCommand.Parameters.AddWithValue("@EmployeeIdsArray", dtEmployeeIds);

                    // Must be StoredProcedure before ExecuteNonQuery so the command text runs as a
                    // procedure name rather than as a SQL batch.
                    dataCommand.CommandType = CommandType.StoredProcedure;

                    // The procedure fills this output with the id it assigns. It is read back by
                    // name once ExecuteNonQuery returns, because output values exist only after
                    // the command has run.
                    SqlParameter objOutputParmeter = new SqlParameter();
                    objOutputParmeter.ParameterName = "@BPMExecutionID";
                    objOutputParmeter.Direction = ParameterDirection.Output;
                    objOutputParmeter.DbType = DbType.Int64;
                    dataCommand.Parameters.Add(objOutputParmeter);


                    dataCommand.ExecuteNonQuery();

                    // If the procedure leaves the output unset, its value is DBNull and
                    // Convert.ToInt64 throws InvalidCastException.
                    return (Convert.ToInt64(dataCommand.Parameters["@BPMExecutionID"].Value));
                }
                else return 0;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on every path, including the early return of 0 and a rethrown exception, so
                // this method closes the shared connection in all cases.
                CloseConnection();
            }
        }
        /// <summary>
        /// Stores a signature image file name against one activity execution through
        /// udp_UpdateBPMSignatureImage. The modified date comes from DateTime.Now on this machine,
        /// not from the caller. The scalar result is discarded, so true only means the procedure
        /// ran without throwing.
        /// </summary>
        public bool UploadBPMActivitySignatureImages(int userId, long activityExecutionID, string filename)
        {
            try
            {
                if (OpenConnection())
                {
                    string sqlCommand = "";
                    sqlCommand = string.Format("udp_UpdateBPMSignatureImage");
                    // Called with the procedure name before the command is created; its return
                    // value is not used.
                    CheckEnterpriceConfiguration(sqlCommand);

                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@UserId", SqlDbType.Int).Value = userId;
                    dbCommand.Parameters.Add("@ActivityExecutionId", SqlDbType.BigInt).Value = activityExecutionID;
                    dbCommand.Parameters.Add("@filename", SqlDbType.NVarChar).Value = (object)filename;
                    // Local time of the server running this code, not UTC.
                    dbCommand.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = (object)DateTime.Now;
                    dbCommand.ExecuteScalar();

                    return (true);

                }
                else return (false);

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
        /// Sends a project's code to udp_UpdateprojectCodeRevision. It returns true once the
        /// procedure has run and false when the connection could not be opened; a database error is
        /// rethrown rather than turned into false.
        /// </summary>
        public bool UpdateProjectCodeRevision(int ProjectId, string ProjectCode)
        {
            try
            {
                if (OpenConnection())
                {
                    string sqlCommand = "";
                    sqlCommand = string.Format("udp_UpdateprojectCodeRevision");
                    CheckEnterpriceConfiguration(sqlCommand);

                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    dbCommand.Parameters.Add("@ProjectCode", SqlDbType.NVarChar).Value = (object)ProjectCode;
                    // Any value the procedure selects is discarded; only completion matters to the
                    // return value.
                    dbCommand.ExecuteScalar();
                    
                    return (true);

                }
                else return (false);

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
        /// Returns the user group's products as the DataTable that Execute builds from udp
        /// GetUserGroupProduct, or null when the connection cannot be opened.
        /// </summary>
        public DataTable GetUserGroupProduct(long userGroupId, int clientId, int verticalId, int languageId)
        {
            try
            {
                if (OpenConnection())
                {
                    string sqlCommand = string.Format("GetUserGroupProduct");
                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    // The long id is bound as SqlDbType.Int, so it must fit in an Int32 for the
                    // command to run.
                    dbCommand.Parameters.Add("@ID_PI_UserGroup", SqlDbType.Int).Value = userGroupId;

                    // Execute runs while the connection is open; the finally block closes it after
                    // the table has been produced.
                    return (Execute(dbCommand));

                }
                else return (null);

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
        /// Sends one user group product record, including its IsInsert flag and audit fields, to
        /// UpdateUserGroupProduct. AddWithValue infers each SQL type from the runtime type of the
        /// property value.
        /// </summary>
        public long SaveUserGroupProduct(UserGroupProduct loData, int clientId, int verticalId, int languageId)
        {
            long result = 0;
            try
            {
                if (OpenConnection())
                {
                    string sqlCommand = string.Format("UpdateUserGroupProduct");
                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;

                    // With AddWithValue, a null property value leaves the parameter value null,
                    // which SqlClient treats as not supplied. The procedure's default then
                    // applies, or the call fails if the procedure has no default, rather than a
                    // NULL being passed.
                    dbCommand.Parameters.AddWithValue("@ID", loData.ID);
                    dbCommand.Parameters.AddWithValue("@ID_PI_UserGroup", loData.ID_PI_UserGroup);
                    dbCommand.Parameters.AddWithValue("@PIServiceTypeId_PI_TblMasterServiceType", loData.PIServiceTypeId_PI_TblMasterServiceType);
                    dbCommand.Parameters.AddWithValue("@IsInsert", loData.IsInsert);
                    dbCommand.Parameters.AddWithValue("@CreationDate", loData.CreationDate);
                    dbCommand.Parameters.AddWithValue("@CreatedUserId", loData.CreatorUserId);
                    dbCommand.Parameters.AddWithValue("@ModifiedDate", loData.ModifiedDate);
                    dbCommand.Parameters.AddWithValue("@ModifiedUserId", loData.ModifierUserId);

                    // No output parameter is declared, so nothing the procedure produces is read
                    // back.
                    dbCommand.ExecuteNonQuery();
                }
                return result;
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
        /// Passes a single id to DeleteUserGroupProduct and runs it without reading any result.
        /// </summary>
        public long DeleteUserGroupProduct(long Id)
        {
            long result = 0;
            try
            {
                if (OpenConnection())
                {
                    string sqlCommand = string.Format("DeleteUserGroupProduct");
                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;

                    dbCommand.Parameters.AddWithValue("@ID", Id);

                    dbCommand.ExecuteNonQuery();
                }
                return result;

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


        public DataTable GetallJobCodes(long Id, string type, int clientId, int verticalId, int languageId, int UserID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    string sqlCommand = string.Format("udp_GetEntityERPCode");

                    SqlCommand dataCommand = new SqlCommand(sqlCommand, m_dbConnection);


                    dataCommand.CommandType = CommandType.StoredProcedure;
                    dataCommand.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    dataCommand.Parameters.Add("@Id", SqlDbType.Int).Value = Id;
                    dataCommand.Parameters.Add("@type", SqlDbType.VarChar).Value = type;
                    dataCommand.Parameters.Add("@filterCondition", SqlDbType.VarChar).Value = filterCondition;
                    dataCommand.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    // pageSize and pageIndex are passed through unchanged; how pages are counted
                    // is up to the procedure.
                    dataCommand.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    SqlParameter objOutputParmeter = new SqlParameter();
                    objOutputParmeter.ParameterName = "@recordCount";
                    objOutputParmeter.Direction = ParameterDirection.Output;
                    objOutputParmeter.DbType = DbType.Int64;
                    dataCommand.Parameters.Add(objOutputParmeter);

                    Execute(dataCommand);
                    // The output value is available only after the command has run, so it is read
                    // after Execute. A DBNull left by the procedure makes Convert.ToInt64 throw.
                    recordCount = Convert.ToInt64(objOutputParmeter.Value);

                    return (Execute(dataCommand));

                }
                else return (null);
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
        /// Returns one row per employee whose ID_PI_EntityERPCode equals the given id, using inline
        /// SQL rather than a procedure. The inner join also requires a PI_EntityERPCode row with
        /// that id, so the result is empty when the code row does not exist. The result is an empty
        /// table, not null, when no employee uses the code, so callers can test Rows.Count.
        /// </summary>
        public DataTable GetallJobCodesUsers(long ID)
        {
            try
            {
                // Created before the connection check so it can serve as the Fill target; it is
                // returned only when the connection opened.
                DataTable dtAssignedReports = new DataTable();

                if (OpenConnection())
                {
                    string sqlQuery = @"select ID_PI_EntityERPCode from ch_tblemployeebasics EB inner join PI_EntityERPCode ER on ER.id = EB.ID_PI_EntityERPCode where EB.ID_PI_EntityERPCode =@ID";

                    // No CommandType is set, so the text runs as a SQL batch with @ID bound as a
                    // BigInt parameter rather than concatenated into the query.
                    SqlCommand selectCommand = new SqlCommand(sqlQuery, m_dbConnection);
                    selectCommand.Parameters.Add("@ID", SqlDbType.BigInt).Value = ID;

                    // The adapter uses the already open connection and is disposed right after
                    // Fill; the finally block closes the connection.
                    using (SqlDataAdapter daAdapt = new SqlDataAdapter(selectCommand))
                    { daAdapt.Fill(dtAssignedReports); }

                    return dtAssignedReports;
                }
                else return null;
            }
            catch (Exception ex) { throw ex; }
            finally { CloseConnection(); }
        }

        public long ValidateAddJobCodes(BLEntityERPCode objData, int clientId)
        {
            try
            {
                if (OpenConnection())
                {
                    string sqlCommand = "";
                    sqlCommand = string.Format("udp_InsertEntityERPCode");
                    // Called with the procedure name before the command is created; its return
                    // value is not used.
                    CheckEnterpriceConfiguration(sqlCommand);

                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;

                    dbCommand.Parameters.AddWithValue("@clientId", clientId);
                    dbCommand.Parameters.AddWithValue("@EntityId", objData.dbEntityId_PI_Entity);
                    dbCommand.Parameters.AddWithValue("@ERPCode", objData.dbERPCode);
                    dbCommand.Parameters.AddWithValue("@CreationDate", objData.dbCreationDate);
                    dbCommand.Parameters.AddWithValue("@CreatedUserId", objData.dbCreatedUserId);
                    dbCommand.Parameters.AddWithValue("@ModifiedDate", objData.dbModifiedDate);
                    dbCommand.Parameters.AddWithValue("@ModifiedUserId", objData.dbModifiedUserId);

                    SqlParameter objOutputParmeter = new SqlParameter();
                    objOutputParmeter.ParameterName = "@EntityERPId";
                    objOutputParmeter.Direction = ParameterDirection.Output;
                    objOutputParmeter.DbType = DbType.Int64;
                    dbCommand.Parameters.Add(objOutputParmeter);

                    // Only the output parameter is used here; the table that Execute returns is
                    // discarded.
                    Execute(dbCommand);

                    return (Convert.ToInt64(objOutputParmeter.Value));

                }
                else return (0);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally { CloseConnection(); }

        }

        /// <summary>
        /// Sends one user's details, including ERP identifiers, to udp_InsertExternalERPCodeUsers
        /// and returns the employee id the procedure writes back. The output is declared as Int32
        /// and widened to long on return, so the id must fit in 32 bits.
        /// </summary>
        public long SaveUsers(UserDetails objData)
        {
            try
            {
                if (OpenConnection())
                {
                    string sqlCommand = "";
                    sqlCommand = string.Format("udp_InsertExternalERPCodeUsers");
                    CheckEnterpriceConfiguration(sqlCommand);

                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;

                    dbCommand.Parameters.AddWithValue("@EmployeeCode", objData.EmployeeCode);
                    dbCommand.Parameters.AddWithValue("@ShortName ", objData.ShortName);
                    dbCommand.Parameters.AddWithValue("@DesignationId ", objData.DesignationId);
                    dbCommand.Parameters.AddWithValue("@EmployeeName ", objData.EmployeeName);
                    dbCommand.Parameters.AddWithValue("@UserName", objData.UserName);
                    dbCommand.Parameters.AddWithValue("@IsTecnico", objData.IsTecnico);
                    dbCommand.Parameters.AddWithValue("@EmailId", objData.EmailId);
                    dbCommand.Parameters.AddWithValue("@CreateUserId", objData.CreateUserId);
                    dbCommand.Parameters.AddWithValue("@CreationDate", objData.CreationDate);
                    dbCommand.Parameters.AddWithValue("@ModifiedUserId", objData.ModifiedUserId);
                    dbCommand.Parameters.AddWithValue("@ModifiedDate", objData.ModifiedDate);
                    dbCommand.Parameters.AddWithValue("@Id_Language", objData.LanguageID);
                    dbCommand.Parameters.AddWithValue("@ID_PI_Entity", objData.ID_PI_Entity);
                    dbCommand.Parameters.AddWithValue("@ID_PI_OrgHierarchy", objData.ID_PI_OrgHierarchy);
                    // The entity and the procedure use different names for the same value here
                    // (UID to @ERP_UserId, Entity_ERP_Code to @ID_PI_EntityERPCode), so match on
                    // the parameter name when changing either side.
                    dbCommand.Parameters.AddWithValue("@ERP_UserId", objData.UID);
                    dbCommand.Parameters.AddWithValue("@ID_PI_EntityERPCode", objData.Entity_ERP_Code);

                    SqlParameter objOutputParmeter = new SqlParameter();
                    objOutputParmeter.ParameterName = "@EmployeeId";
                    objOutputParmeter.Direction = ParameterDirection.Output;
                    objOutputParmeter.DbType = DbType.Int32;
                    dbCommand.Parameters.Add(objOutputParmeter);

                    // Execute's table is discarded; the output parameter carries the result.
                    Execute(dbCommand);

                    return (Convert.ToInt64(objOutputParmeter.Value));

                }
                else return (0);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally { CloseConnection(); }
        }

        /// <summary>
        /// Returns the DataTable that Execute builds from UDP_GetEnterpriseAPI for one client, or
        /// null when the connection cannot be opened.
        /// </summary>
        public DataTable GetEnterpriseAPI(int clientId)
        {

            try
            {
                if (OpenConnection())
                {
                    string sqlCommand = "";
                    sqlCommand = string.Format("UDP_GetEnterpriseAPI");

                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;



                    return (Execute(dbCommand));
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

        public long UpdateOrgHierarchy(OrgHierarchy loData, int clientId, int verticalId, int languageId)
        {
            long result = 0;
            try
            {
                if (OpenConnection())
                {
                    string sqlCommand = string.Format("udp_UpdateOrgHierarchyErpCode");
                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;

                    dbCommand.Parameters.AddWithValue("@ID", loData.ID);
                    dbCommand.Parameters.AddWithValue("@OrgCode", loData.OrgCode);
                    dbCommand.Parameters.AddWithValue("@OrgName", loData.OrgName);
                    dbCommand.Parameters.AddWithValue("@OrgDesc", loData.OrgDesc);
                    dbCommand.Parameters.AddWithValue("@OrgHierarchyParentId", loData.OrgHierarchyParentId);
                    dbCommand.Parameters.AddWithValue("@ModifiedDate", loData.ModifiedDate);
                    dbCommand.Parameters.AddWithValue("@ModifiedUserId", loData.ModifiedUserId);
                    dbCommand.Parameters.AddWithValue("@PI_EntityERPCode", loData.PI_EntityERPCode);
                    dbCommand.Parameters.AddWithValue("@APIResponse", loData.APIResponse);

                    SqlParameter objOutputParmeter = new SqlParameter();
                    objOutputParmeter.ParameterName = "@OrgHierarchyId";
                    objOutputParmeter.Direction = ParameterDirection.Output;
                    objOutputParmeter.DbType = DbType.Int64;
                    dbCommand.Parameters.Add(objOutputParmeter);

                    dbCommand.ExecuteNonQuery();
                    // The direct cast needs the output to hold a boxed long, which a BigInt output
                    // provides. A DBNull left by the procedure makes the cast throw
                    // InvalidCastException.
                    result = ((long)dbCommand.Parameters["@OrgHierarchyId"].Value);
                }
                return result;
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
        /// Stores a document name for a checklist execution through
        /// udp_UpdateChecklistExecutionImages, passing isAnnexure as a bit and the acting user's
        /// id. It returns true once the procedure has run.
        /// </summary>
        public bool UpdateChecklistExecutionImages(long? executionID, int UserId, string documentName, bool isAnnexure)
        {
            try
            {
                if (OpenConnection())
                {
                    string sqlCommand = "";
                    sqlCommand = string.Format("udp_UpdateChecklistExecutionImages");
                    CheckEnterpriceConfiguration(sqlCommand);

                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    // A null executionID leaves the parameter value null. SqlClient then treats
                    // the parameter as not supplied rather than sending SQL NULL, so the
                    // procedure's default applies or the call fails.
                    dbCommand.Parameters.Add("@executionID", SqlDbType.BigInt).Value = executionID;
                    dbCommand.Parameters.Add("@documentName", SqlDbType.NVarChar).Value = documentName;
                    dbCommand.Parameters.Add("@isAnnexure", SqlDbType.Bit).Value = isAnnexure;
                    dbCommand.Parameters.Add("@UserId", SqlDbType.Int).Value = UserId;
                    dbCommand.ExecuteScalar();
                    return true;
                }
                else return false;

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
        /// Returns the DataTable that Execute builds from udp_GetAnnexureReportDetails for one
        /// execution id, or null when the connection cannot be opened.
        /// </summary>
        public DataTable GetAnnexureReportByExecutionID(long executionID)
        {
            try
            {
                if (OpenConnection())
                {
                    string sqlCommand = "";
                    sqlCommand = string.Format("udp_GetAnnexureReportDetails");
                    CheckEnterpriceConfiguration(sqlCommand);

                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@executionID", SqlDbType.BigInt).Value = executionID;

                    return (Execute(dbCommand));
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


        public long UpdateEntity(LORLARIA.Entity.Entity loData, int clientId, int verticalId)
        {
            long result = 0;
            try
            {
                if (OpenConnection())
                {
                    // For clientId 3 and verticalId 7, this runs udp_UpdateENTITY_3_7_sel_paging.
                    // A procedure with that exact name must exist for each client and vertical
                    // pair the method is called with, or execution fails.
                    string sqlCommand = string.Format("udp_UpdateENTITY_{0}_{1}_sel_paging", clientId, verticalId);
                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;

                    dbCommand.Parameters.AddWithValue("@ID", loData.ID);
                    dbCommand.Parameters.AddWithValue("@NIF", loData.NIF);
                    dbCommand.Parameters.AddWithValue("@Name", loData.Name);
                    dbCommand.Parameters.AddWithValue("@Address", loData.Address);
                    dbCommand.Parameters.AddWithValue("@PostalCode", loData.PostalCode);
                    dbCommand.Parameters.AddWithValue("@Location", loData.Location);
                    dbCommand.Parameters.AddWithValue("@Floor", loData.Floor);
                    dbCommand.Parameters.AddWithValue("@Block", loData.Block);
                    dbCommand.Parameters.AddWithValue("@Latitude", loData.Latitude);
                    dbCommand.Parameters.AddWithValue("@Longitude", loData.Longitude);
                    dbCommand.Parameters.AddWithValue("@ModifiedDate", loData.ModifiedDate);
                    dbCommand.Parameters.AddWithValue("@ModifiedUserId", loData.ModifiedUserId);
                    dbCommand.Parameters.AddWithValue("@APIResponse", loData.APIResponse);

                    SqlParameter objOutputParmeter = new SqlParameter();
                    objOutputParmeter.ParameterName = "@ID_PI_Entity";
                    objOutputParmeter.Direction = ParameterDirection.Output;
                    objOutputParmeter.DbType = DbType.Int64;
                    dbCommand.Parameters.Add(objOutputParmeter);

                    dbCommand.ExecuteNonQuery();
                    // The cast is direct, so a DBNull output throws InvalidCastException.
                    result = ((long)dbCommand.Parameters["@ID_PI_Entity"].Value);
                }
                return result;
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

        public long ValidateJobCodes(long Id, string jobCode, string type, int clientId)
        {
            try
            {
                if (OpenConnection())
                {
                    string sqlCommand = "";
                    sqlCommand = string.Format("udp_ValidateEntityERPCode");
                    CheckEnterpriceConfiguration(sqlCommand);

                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;

                    dbCommand.Parameters.AddWithValue("@clientId", clientId);
                    dbCommand.Parameters.AddWithValue("@type", type);
                    dbCommand.Parameters.AddWithValue("@Id", Id);
                    dbCommand.Parameters.AddWithValue("@ERPCode", jobCode);

                    SqlParameter objOutputParmeter = new SqlParameter();
                    objOutputParmeter.ParameterName = "@EntityERPId";
                    objOutputParmeter.Direction = ParameterDirection.Output;
                    objOutputParmeter.DbType = DbType.Int64;
                    dbCommand.Parameters.Add(objOutputParmeter);

                    // Only the output parameter is used; Execute's table is discarded.
                    Execute(dbCommand);

                    return (Convert.ToInt64(objOutputParmeter.Value));

                }
                else return (0);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally { CloseConnection(); }
        }

        /// <summary>
        /// Overload keyed by the job code text and a type instead of a numeric id. It returns the
        /// DataTable that Execute builds from udp_GetJobCodeUsers, or null when the connection
        /// cannot be opened.
        /// </summary>
        public DataTable GetallJobCodesUsers(string JobCode,string type)
        {
            try
            {
                DataTable dtAssignedReports = new DataTable();

                if (OpenConnection())
                {
                    string sqlCommand = string.Format("udp_GetJobCodeUsers");
                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@JobCode", SqlDbType.VarChar).Value = JobCode;
                    dbCommand.Parameters.Add("@type", SqlDbType.VarChar).Value = type;

                    return (Execute(dbCommand));

                }
                else return null;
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
        /// Loads a notification definition into a DataSet, so each result set the procedure returns
        /// becomes its own table, in order, named Table, Table1 and so on. It returns null when the
        /// connection cannot be opened.
        /// </summary>
        public DataSet GetNotificationDefintion(long? notificationID)
        {
            try
            {


                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand("udp_GetNotificationDefintion", m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    // The nullable long is bound as Int, so it must fit in an Int32. A null id
                    // leaves the value null, which SqlClient treats as not supplied.
                    dbCommand.Parameters.Add("@ID", SqlDbType.Int).Value = notificationID;
                    DataSet dsReoturn = new DataSet();
                    dbCommand.Connection = m_dbConnection;
                    // m_daAdapt is a field shared across the class and is replaced here. Because
                    // it is disposed after Fill, it holds a disposed adapter once this method
                    // returns.
                    m_daAdapt = new SqlDataAdapter(dbCommand);
                    m_daAdapt.Fill(dsReoturn);
                    dbCommand.Dispose();
                    m_daAdapt.Dispose();
                    return dsReoturn;
                }
                else return null;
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

        public DataTable GetAllNotificationDefinitionPaging(int clientId, int languageId, int verticalId, long businessVerticalId, int UserID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {

                if (OpenConnection())
                {
                    string sqlCommand = string.Format("udp_NotificationDefinition_sel_paging");

                    SqlCommand dbCommand = new SqlCommand(sqlCommand, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    dbCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    // The filter is bound as SqlDbType.Text, so its length is not tied to a
                    // VarChar size.
                    dbCommand.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    dbCommand.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    dbCommand.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    SqlParameter objOutputParmeter = new SqlParameter();
                    objOutputParmeter.ParameterName = "@recordCount";
                    objOutputParmeter.Direction = ParameterDirection.Output;
                    objOutputParmeter.DbType = DbType.Int64;
                    dbCommand.Parameters.Add(objOutputParmeter);

                    DataTable dt;
                    dt = Execute(dbCommand);

                    // The value is read after Execute because output parameters are filled only
                    // once the command has run. A DBNull left by the procedure makes
                    // Convert.ToInt64 throw.
                    recordCount = Convert.ToInt64(objOutputParmeter.Value);

                    // When nothing matches, one empty row is appended, so the returned table
                    // always has at least one row. Rows.Count is then 1 for an empty result; use
                    // recordCount, or check the row's values, to detect that case.
                    if (dt.Rows.Count == 0)
                    {
                        dt.Rows.Add();
                    }

                    return dt;
                }
                else return null;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally { CloseConnection(); }
        }


    }
}

/*
 * Stored-procedure calls for admin templates, chart layout, task workflows with their details and
 * detail statuses, and escalation workflows, each turning its arguments into SQL parameters and
 * giving back a flag, a new id, a procedure result code, a DataTable or a DataSet. Every method
 * follows one sequence: OpenConnection on the shared m_dbConnection, build a StoredProcedure
 * SqlCommand, run it, and let the finally block call CloseConnection, which runs after a return,
 * after an exception and when the open failed. Because each call opens and closes the same
 * connection field, calls on one instance have to run one at a time. Reads go through Execute or a
 * SqlDataAdapter, saves and deletes use ExecuteNonQuery and read a typed output parameter, and two
 * updates treat an ExecuteScalar result of 1 as success. When OpenConnection returns false, the
 * database is not touched and the method returns false, null or 0.
 */
using System;
using System.Data.SqlClient;
using LORLARIA.Entity;
using System.Data;
namespace LORLARIA.Data
{
    public partial class DLADOConnection : BaseData
    {
        /// <summary>
        /// Stores the html for a module and group report type through
        /// USP_CreateAndUpdateAdminTemplate and reports success only from the first cell of the
        /// procedure's first result row.
        /// </summary>
        public bool CreateAndUpdateAdminTemplate(int moduleId, string moduleName, string html, string groupReportsType)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand("USP_CreateAndUpdateAdminTemplate", m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@moduleId", SqlDbType.Int).Value = moduleId;
                    cmd.Parameters.Add("@moduleName", SqlDbType.VarChar).Value = moduleName;
                    // No Size is set on these VarChar parameters, so the length comes from the
                    // value; VarChar is non-Unicode, so characters outside the server code page
                    // may not keep their form.
                    cmd.Parameters.Add("@html", SqlDbType.VarChar).Value = html;
                    cmd.Parameters.Add("@groupReportsType", SqlDbType.VarChar).Value = groupReportsType;
                    // ExecuteScalar gives null when no row comes back, and Convert.ToInt32(null)
                    // is 0, so an empty result is false; a returned 2 is also false, while a
                    // DBNull in that cell makes Convert throw and the exception reaches the
                    // caller.
                    return Convert.ToInt32(cmd.ExecuteScalar()) == 1 ? true : false;
                }
                // Reached only when OpenConnection reports failure, and CloseConnection in finally
                // still runs.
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
        /// Returns the rows udp_GetAdminTemplate selects for the module; loadType is passed through
        /// as given, and which values it accepts is decided by the procedure.
        /// </summary>
        public DataTable GetAdminTemplate(string loadType, int moduleId, string moduleName, string groupReportsType)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetAdminTemplate"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@LoadType", SqlDbType.VarChar).Value = loadType;
                    cmd.Parameters.Add("@ModuleId", SqlDbType.Int).Value = moduleId;
                    cmd.Parameters.Add("@ModuleName", SqlDbType.VarChar).Value = moduleName;
                    cmd.Parameters.Add("@groupReportsType", SqlDbType.VarChar).Value = groupReportsType;
                    return Execute(cmd);
                }
                // Null, not an empty table, when the connection does not open, so callers must
                // check for null before reading Rows.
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
        /// Saves a chart's width and x/y position through udp_UpdateChartDeatils keyed by the
        /// string chartId, with the same rule as CreateAndUpdateAdminTemplate: true only when the
        /// scalar result converts to exactly 1.
        /// </summary>
        public bool UpdateChartCategory(string chartId, int width, int xPos, int yPos)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand("udp_UpdateChartDeatils", m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@chartId", SqlDbType.VarChar).Value = chartId;
                    cmd.Parameters.Add("@width", SqlDbType.Int).Value = width;
                    cmd.Parameters.Add("@xpos", SqlDbType.Int).Value = xPos;
                    cmd.Parameters.Add("@ypos", SqlDbType.Int).Value = yPos;
                    return Convert.ToInt32(cmd.ExecuteScalar()) == 1 ? true : false;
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
        public DataTable GetAllTaskWorkFlow(int clientId, int languageId, int verticalId, int userId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_TaskWorkFlow_sel_paging"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@languageId", SqlDbType.Int).Value = languageId;
                    cmd.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = userId;
                    // SqlDbType.Text lets the filter run past the VarChar length limit; it is sent
                    // as a parameter value and how it is applied is decided inside the procedure.
                    cmd.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    // The output parameter has no input value; only its name, direction and Int64
                    // type are set before the call.
                    SqlParameter returnValue = new SqlParameter();
                    returnValue.ParameterName = "@recordCount";
                    returnValue.Direction = System.Data.ParameterDirection.Output;
                    returnValue.DbType = System.Data.DbType.Int64;
                    cmd.Parameters.Add(returnValue);
                    var returnTable = Execute(cmd);
                    // Read after Execute has run, because output values are filled in only once
                    // the command has finished; Convert.ToInt64 turns a null Value into 0 but
                    // throws on DBNull, so the procedure has to set @recordCount.
                    recordCount = Convert.ToInt64(returnValue.Value);
                    return returnTable;
                }
                // When the connection does not open, recordCount keeps whatever value the caller
                // passed in by ref.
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
        /// Loads one task workflow by id through udp_TaskWorkFlow and always hands back at least
        /// one row when the connection opens.
        /// </summary>
        public DataTable GetTaskWorkFlow(long taskWorkflowID)
        {
            try
            {
                if (OpenConnection())
                { 
                    DataTable returnTable; 
                    SqlCommand cmd = new SqlCommand(string.Format("udp_TaskWorkFlow"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // The long id is bound as SqlDbType.Int, so the id has to fit in a 32-bit int
                    // for the call to succeed.
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = taskWorkflowID;
                    returnTable = Execute(cmd);
                    // When no workflow matches, for example id 0 for a new one, a row is added
                    // with each column at its default (normally DBNull), so a caller reading
                    // Rows[0] gets blank fields instead of an index error.
                    if (returnTable.Rows.Count == 0)
                    {
                        returnTable.Rows.Add();
                    }
                    return returnTable;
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
        /// Unlike the other reads, fills a whole DataSet, so each result set from
        /// udp_GetTaskWorkFlowByUserId becomes its own table (Table, Table1 and so on), in the
        /// order the procedure returns them.
        /// </summary>
        public DataSet GetTaskWorkFlowByUserId(long userId, long taskWorkFlowId)
        {
            try
            {
                if (OpenConnection())
                { 
                    // Created up front so the caller receives an empty DataSet, not null, when the
                    // procedure returns no result sets.
                    DataSet returnTable=new DataSet(); 
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetTaskWorkFlowByUserId"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@UserId", SqlDbType.Int).Value = userId;
                    cmd.Parameters.Add("@taskWorkFlowId", SqlDbType.BigInt).Value = taskWorkFlowId;                    
                    cmd.Connection = m_dbConnection;                    
                    // The adapter is kept in the shared m_daAdapt field, so it is replaced on each
                    // call and still refers to this disposed adapter afterwards.
                    m_daAdapt = new SqlDataAdapter(cmd);
                    // Fill uses the already open m_dbConnection and leaves it open; closing is
                    // left to CloseConnection in finally.
                    m_daAdapt.Fill(returnTable);               
                    cmd.Dispose();
                    m_daAdapt.Dispose();
                    return returnTable;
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
        /// Returns attribute state rows for a user at one step of a task workflow for the given
        /// status; userId is bound as Int, so it must fit in 32 bits, while the three other ids go
        /// as BigInt.
        /// </summary>
        public DataTable GetTaskWorkFlowStatusAttributesByUserId(long userId, long taskWorkFlowId, long taskWorkflowDetailsID, long statusId)
        {
            try
            {
                if (OpenConnection())
                {

                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetTaskWorkFlowAttributesState"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@UserId", SqlDbType.Int).Value = userId;
                    cmd.Parameters.Add("@taskWorkFlowId", SqlDbType.BigInt).Value = taskWorkFlowId;
                    cmd.Parameters.Add("@taskWorkFlowDetailsId", SqlDbType.BigInt).Value = taskWorkflowDetailsID;
                    cmd.Parameters.Add("@statusId", SqlDbType.BigInt).Value = statusId;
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
                CloseConnection();
            }
        }

        public long SaveTaskWorkFlow(TaskWorkFlow objTaskWorkFlowData)
        {
            try
            {
                // If either modifier field is missing, both are overwritten: ModifierUserId 5 with
                // a null ModifiedDate becomes 0 and today's date at midnight, and the change stays
                // on the caller's object.
                if (!objTaskWorkFlowData.ModifierUserId.HasValue || !objTaskWorkFlowData.ModifiedDate.HasValue)
                {
                    objTaskWorkFlowData.ModifierUserId = 0;
                    objTaskWorkFlowData.ModifiedDate=DateTime.Today;
                }
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand("udp_InsertTaskWorkFlow", m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // ID is bound as Int, so it must fit in 32 bits; the procedure decides what a
                    // given ID means for insert or update.
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = objTaskWorkFlowData.ID;                    
                    cmd.Parameters.Add("@Name", SqlDbType.NVarChar).Value = objTaskWorkFlowData.Name;
                    cmd.Parameters.Add("@Description", SqlDbType.NVarChar).Value = objTaskWorkFlowData.Description;
                    cmd.Parameters.Add("@IsNonConformity", SqlDbType.Bit).Value = objTaskWorkFlowData.IsNonConformity;
                    cmd.Parameters.Add("@IsObservation", SqlDbType.Bit).Value = objTaskWorkFlowData.IsObservation;
                    cmd.Parameters.Add("@IsAllUser", SqlDbType.Bit).Value = objTaskWorkFlowData.IsAllUser;
                    cmd.Parameters.Add("@IsInspectionInitiator", SqlDbType.Bit).Value = objTaskWorkFlowData.IsInspectionInitiator;
                    cmd.Parameters.Add("@ClientID", SqlDbType.Int).Value = objTaskWorkFlowData.ClientID_CH_tblClientBasic;
                    cmd.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = objTaskWorkFlowData.CreatorUserId;                    
                    cmd.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = objTaskWorkFlowData.CreationDate;
                    cmd.Parameters.Add("@ModifiedUserId", SqlDbType.Int).Value = objTaskWorkFlowData.ModifierUserId;
                    cmd.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = objTaskWorkFlowData.ModifiedDate;
                    cmd.Parameters.Add("@IsAllowToAddSubTask", SqlDbType.Bit).Value = objTaskWorkFlowData.IsAllowToAddSubTask;
                    cmd.Parameters.Add("@IsAllowToViewSubTask", SqlDbType.Bit).Value = objTaskWorkFlowData.IsAllowToViewSubTask;
                    cmd.Parameters.Add("@IsAllowToEditSubTask", SqlDbType.Bit).Value = objTaskWorkFlowData.IsAllowToEditSubTask;
                    cmd.Parameters.Add("@DuedateInterval", SqlDbType.Int).Value = objTaskWorkFlowData.DuedateInterval;
                    // Declared as Int64 to match the long this method returns.
                    SqlParameter returnValue = new SqlParameter();
                    returnValue.ParameterName = "@TWFID";
                    returnValue.Direction = System.Data.ParameterDirection.Output;
                    returnValue.DbType = System.Data.DbType.Int64;
                    cmd.Parameters.Add(returnValue);
                    cmd.ExecuteNonQuery();
                    // A direct unboxing cast: it works only when the procedure sets @TWFID to a
                    // bigint, and throws InvalidCastException if it is left NULL.
                    return (long)cmd.Parameters["@TWFID"].Value;
                }
                // The connection-failure result; 0 is returned without the procedure running.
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
        /// Returns the attributes that udp_GetTaskWorkFlowAttributes offers for a client, vertical,
        /// language, product, task type and attribute family.
        /// </summary>
        public DataTable GetTaskWorkFlowAttributes(int clientId, int languageId, int verticalId, int taskTypeID, int produtId, string attrFamily)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetTaskWorkFlowAttributes"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // The int arguments go as BigInt, which always holds them, so no value can
                    // overflow here.
                    cmd.Parameters.Add("@clientID", SqlDbType.BigInt).Value = clientId;
                    cmd.Parameters.Add("@verticalID", SqlDbType.BigInt).Value = verticalId;
                    cmd.Parameters.Add("@languageId", SqlDbType.BigInt).Value = languageId;
                    cmd.Parameters.Add("@productId", SqlDbType.BigInt).Value = produtId;
                    cmd.Parameters.Add("@taskTypeId", SqlDbType.Int).Value = taskTypeID;
                    cmd.Parameters.Add("@attrFamily", SqlDbType.NVarChar).Value = attrFamily;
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
                CloseConnection();
            }
        }
        public int DeleteTaskWorkflow(long taskWorkflowID)
        {
            try
            {
                if (OpenConnection())
                {

                    SqlCommand cmd = new SqlCommand(string.Format("udp_deleteTaskWorkFlow"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@workflowID", SqlDbType.BigInt).Value = taskWorkflowID;
                    SqlParameter returnValue = new SqlParameter();
                    returnValue.ParameterName = "@Msg";
                    returnValue.Direction = System.Data.ParameterDirection.Output;
                    returnValue.DbType = System.Data.DbType.Int32;
                    cmd.Parameters.Add(returnValue);
                    cmd.ExecuteNonQuery();
                    // Unboxes @Msg as int, so the procedure has to set it; a NULL there throws
                    // InvalidCastException.
                    return (int)cmd.Parameters["@Msg"].Value;
                }
                // Also 0, so from the value alone a caller cannot tell a failed connection from a
                // procedure that set @Msg to 0.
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

        public long SaveTaskWorkFlowDetails(TaskWorkFlowDetails objTaskWorkFlowDetailsData)
        {
            try
            {
                // Both modifier fields are replaced when either one is missing, giving 0 and
                // today's date.
                if (!objTaskWorkFlowDetailsData.ModifierUserId.HasValue || !objTaskWorkFlowDetailsData.ModifiedDate.HasValue)
                {
                    objTaskWorkFlowDetailsData.ModifierUserId = 0;
                    objTaskWorkFlowDetailsData.ModifiedDate = DateTime.Today;
                }
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand("udp_InsertTaskWorkFlowDetails", m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = objTaskWorkFlowDetailsData.ID;
                    cmd.Parameters.Add("@Name", SqlDbType.NVarChar).Value = objTaskWorkFlowDetailsData.Name;
                    cmd.Parameters.Add("@Description", SqlDbType.NVarChar).Value = objTaskWorkFlowDetailsData.Description;
                    cmd.Parameters.Add("@TaskWorkFlowID", SqlDbType.Int).Value = objTaskWorkFlowDetailsData.ID_PI_TaskWorkFlow;
                    cmd.Parameters.Add("@IsAllowToEdit", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllowToEdit;
                    cmd.Parameters.Add("@IsAllowToChangeDueDate", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllowToChangeDueDate;
                    cmd.Parameters.Add("@IsAllowChangeUser", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllowChangeUser;
                    cmd.Parameters.Add("@IsAllocator", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllocator;
                    // A missing user group is sent as DBNull so the procedure receives SQL NULL; a
                    // parameter with a plain null Value would not be sent as NULL.
                    if (!objTaskWorkFlowDetailsData.ID_PI_UserGroup.HasValue)
                    {
                        cmd.Parameters.Add("@UserGroupID", SqlDbType.Int).Value = DBNull.Value;
                    }
                    else
                    {
                        // The nullable value is known to hold a value here, so it is boxed as an
                        // int.
                        cmd.Parameters.Add("@UserGroupID", SqlDbType.Int).Value = objTaskWorkFlowDetailsData.ID_PI_UserGroup;
                    }
                    cmd.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = objTaskWorkFlowDetailsData.CreatorUserId;
                    cmd.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = objTaskWorkFlowDetailsData.CreationDate;
                    cmd.Parameters.Add("@ModifiedUserId", SqlDbType.Int).Value = objTaskWorkFlowDetailsData.ModifierUserId;
                    cmd.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = objTaskWorkFlowDetailsData.ModifiedDate;
                    cmd.Parameters.Add("@IsAllowToAddSubTask", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllowToAddSubTask;
                    cmd.Parameters.Add("@IsAllowToViewSubTask", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllowToViewSubTask;
                    cmd.Parameters.Add("@IsAllowToEditSubTask", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllowToEditSubTask;
                    cmd.Parameters.Add("@IsAllowToEditHorizontalDeployment", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsAllowToEditHorizontalDeployment;
                    cmd.Parameters.Add("@IsResponsible", SqlDbType.Bit).Value = objTaskWorkFlowDetailsData.IsResponsible;
                    SqlParameter returnValue = new SqlParameter();
                    returnValue.ParameterName = "@TWFDID";
                    returnValue.Direction = System.Data.ParameterDirection.Output;
                    returnValue.DbType = System.Data.DbType.Int64;
                    cmd.Parameters.Add(returnValue);
                    cmd.ExecuteNonQuery();
                    // Unboxed as long, so the procedure has to set @TWFDID; a NULL there throws.
                    return (long)cmd.Parameters["@TWFDID"].Value;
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
        /// Returns every step of one task workflow; the long id is bound as Int and has to fit in
        /// 32 bits.
        /// </summary>
        public DataTable GetAllTaskWorkflowDetails(long taskWorkflowID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetAllTaskWorkFlowDetails"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@workflowID", SqlDbType.Int).Value = taskWorkflowID;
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
                CloseConnection();
            }
        }
        /// <summary>
        /// Returns one task workflow step by its id, bound as BigInt so any long value can be sent.
        /// </summary>
        public DataTable GetTaskWorkflowDetailsById(long taskWorkFlowDetailsId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetTaskWorkflowDetailsById"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@taskWorkflowDetailsID", SqlDbType.BigInt).Value = taskWorkFlowDetailsId;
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
                CloseConnection();
            }
        }

        public int DeleteTaskWorkFlowDetailById(long taskWorkFlowDetailID)
        {
            try
            {
                if (OpenConnection())
                {

                    SqlCommand cmd = new SqlCommand(string.Format("udp_deleteTaskWorkFlowDetail"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@taskWorkFlowDetailID", SqlDbType.BigInt).Value = taskWorkFlowDetailID;
                    SqlParameter returnValue = new SqlParameter();
                    returnValue.ParameterName = "@Msg";
                    returnValue.Direction = System.Data.ParameterDirection.Output;
                    returnValue.DbType = System.Data.DbType.Int32;
                    cmd.Parameters.Add(returnValue);
                    cmd.ExecuteNonQuery();
                    // A NULL @Msg throws InvalidCastException on this unboxing cast.
                    return (int)cmd.Parameters["@Msg"].Value;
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
        /// Returns the user groups a client can assign to task workflow steps, used as the choices
        /// for ID_PI_UserGroup when saving a step.
        /// </summary>
        public DataTable GetAllUserGroupForTaskWorkFlowDetails(int clientID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetAllUserGroupForTaskWorkFlowDetails"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientID", SqlDbType.Int).Value = clientID;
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
                CloseConnection();
            }
        }
        /// <summary>
        /// Returns the task statuses available for a business vertical; these supply the
        /// ID_TM_status values saved by SaveTaskWorkFlowDetailsStatus.
        /// </summary>
        public DataTable GetAllTaskStatusForTaskWorkFlowDetails(long businessVerticalId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetAllTaskStatusForTaskWorkFlowDetails"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ID_BusinessVerticals", SqlDbType.BigInt).Value = businessVerticalId;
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
                CloseConnection();
            }
        }

        public long SaveTaskWorkFlowDetailsStatus(TaskWorkFlowDetailStatus objTaskWorkFlowDetailStatusData)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand("udp_InsertTaskWorkFlowDetailsStatus", m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // Unlike the other saves, no modifier defaulting runs first; the created and
                    // modified values are sent exactly as the caller set them.
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = objTaskWorkFlowDetailStatusData.ID;
                    cmd.Parameters.Add("@TaskWorkFlowDetailID", SqlDbType.Int).Value = objTaskWorkFlowDetailStatusData.ID_PI_TaskWorkFlowDetails;
                    cmd.Parameters.Add("@TaskWorkFlowID", SqlDbType.Int).Value = objTaskWorkFlowDetailStatusData.ID_PI_TaskWorkFlow;
                    cmd.Parameters.Add("@TaskStatusID", SqlDbType.Int).Value = objTaskWorkFlowDetailStatusData.ID_TM_status;
                    cmd.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = objTaskWorkFlowDetailStatusData.CreatedUserId;
                    cmd.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = objTaskWorkFlowDetailStatusData.CreationDate;
                    cmd.Parameters.Add("@ModifiedUserId", SqlDbType.Int).Value = objTaskWorkFlowDetailStatusData.ModifiedUserId;
                    cmd.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = objTaskWorkFlowDetailStatusData.ModifiedDate;
                    SqlParameter returnValue = new SqlParameter();
                    returnValue.ParameterName = "@TaskStatusIDRef";
                    returnValue.Direction = System.Data.ParameterDirection.Output;
                    returnValue.DbType = System.Data.DbType.Int64;
                    cmd.Parameters.Add(returnValue);
                    cmd.ExecuteNonQuery();
                    // Unboxed as long, so the procedure has to set @TaskStatusIDRef to a bigint.
                    return (long)cmd.Parameters["@TaskStatusIDRef"].Value;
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
        /// Same paging pattern as GetAllTaskWorkFlow against udp_EscalationWorkFlow_sel_paging: one
        /// page of rows is returned and the total count comes back in recordCount.
        /// </summary>
        public DataTable GetAllEscalationWorkFlow(int clientId, int languageId, int verticalId, int userID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_EscalationWorkFlow_sel_paging"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@languageId", SqlDbType.Int).Value = languageId;
                    cmd.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = userID;
                    cmd.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    SqlParameter returnValue = new SqlParameter();
                    returnValue.ParameterName = "@recordCount";
                    returnValue.Direction = System.Data.ParameterDirection.Output;
                    returnValue.DbType = System.Data.DbType.Int64;
                    cmd.Parameters.Add(returnValue);
                    var returnTable = Execute(cmd);
                    // Read after Execute finishes; a DBNull @recordCount makes Convert.ToInt64
                    // throw, while a null Value gives 0.
                    recordCount = Convert.ToInt64(returnValue.Value);
                    return returnTable;
                }
                // recordCount is left unchanged when the connection does not open.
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
        /// Loads one escalation workflow by id; as in GetTaskWorkFlow, the id has to fit in a
        /// 32-bit int, and a blank row is supplied when nothing matches.
        /// </summary>
        public DataTable GetEscalationWorkFlow(long escalationWorkflowID)
        {
            try
            {
                if (OpenConnection())
                {
                    DataTable returnTable;
                    SqlCommand cmd = new SqlCommand(string.Format("udp_EscalationWorkFlow"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = escalationWorkflowID;
                    returnTable = Execute(cmd);
                    // A new row with each column at its default lets callers read Rows[0] for a
                    // workflow that does not exist yet.
                    if (returnTable.Rows.Count == 0)
                    {
                        returnTable.Rows.Add();
                    }
                    return returnTable;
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
        public long SaveEscalationWorkFlow(EscalationWorkFlow objEscalationWorkFlowData)
        {
            try
            {
                // Either modifier field missing replaces both on the caller's object:
                // ModifierUserId 0 and ModifiedDate today at midnight.
                if (!objEscalationWorkFlowData.ModifierUserId.HasValue || !objEscalationWorkFlowData.ModifiedDate.HasValue)
                {
                    objEscalationWorkFlowData.ModifierUserId = 0;
                    objEscalationWorkFlowData.ModifiedDate = DateTime.Today;
                }
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand("udp_InsertEscalationWorkFlow", m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = objEscalationWorkFlowData.ID;
                    cmd.Parameters.Add("@Name", SqlDbType.NVarChar).Value = objEscalationWorkFlowData.Name;
                    cmd.Parameters.Add("@Description", SqlDbType.NVarChar).Value = objEscalationWorkFlowData.Description;
                    cmd.Parameters.Add("@IsNonConformity", SqlDbType.Bit).Value = objEscalationWorkFlowData.IsNonConformity;
                    cmd.Parameters.Add("@IsObservation", SqlDbType.Bit).Value = objEscalationWorkFlowData.IsObservation;
                    cmd.Parameters.Add("@ClientID", SqlDbType.Int).Value = objEscalationWorkFlowData.ClientID_CH_tblClientBasic;
                    cmd.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = objEscalationWorkFlowData.CreatorUserId;
                    cmd.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = objEscalationWorkFlowData.CreationDate;
                    cmd.Parameters.Add("@ModifiedUserId", SqlDbType.Int).Value = objEscalationWorkFlowData.ModifierUserId;
                    cmd.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = objEscalationWorkFlowData.ModifiedDate;
                    SqlParameter returnValue = new SqlParameter();
                    returnValue.ParameterName = "@EscalationWorkFlowID";
                    returnValue.Direction = System.Data.ParameterDirection.Output;
                    returnValue.DbType = System.Data.DbType.Int64;
                    cmd.Parameters.Add(returnValue);
                    cmd.ExecuteNonQuery();
                    // Unboxed as long, so the procedure has to set the output parameter; a NULL
                    // throws InvalidCastException.
                    return (long)cmd.Parameters["@EscalationWorkFlowID"].Value;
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
        public int DeleteEscalationWorkFlow(long escalationWorkflowID)
        {
            try
            {
                if (OpenConnection())
                {

                    SqlCommand cmd = new SqlCommand(string.Format("udp_deleteEscalationWorkFlow"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@workflowID", SqlDbType.BigInt).Value = escalationWorkflowID;
                    SqlParameter returnValue = new SqlParameter();
                    returnValue.ParameterName = "@Msg";
                    returnValue.Direction = System.Data.ParameterDirection.Output;
                    returnValue.DbType = System.Data.DbType.Int32;
                    cmd.Parameters.Add(returnValue);
                    cmd.ExecuteNonQuery();
                    return (int)cmd.Parameters["@Msg"].Value;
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
        /// Returns one escalation workflow step by id, bound as BigInt, through
        /// udp_GetEscalationWorkflowDetailsById; null when the connection does not open.
        /// </summary>
        public DataTable GetEscalationWorkflowDetailsById(long escalationWorkFlowDetailId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetEscalationWorkflowDetailsById"), m_dbConnection);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@escalationWorkflowDetailsID", SqlDbType.BigInt).Value = escalationWorkFlowDetailId;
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
                CloseConnection();
            }
        }
    }
}

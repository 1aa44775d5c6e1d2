/*
 * Runs SQL Server stored procedures for document-number masters, their child rows and product
 * mappings, plus lookups and checks for inspections, escalations, notifications and product
 * task-type workflow mappings. Each method follows one pattern on the shared m_dbConnection field:
 * call OpenConnection, build a SqlCommand for one procedure, bind typed parameters, run it with
 * ExecuteNonQuery, ExecuteScalar or the class's Execute helper that yields a DataTable, then call
 * CloseConnection in finally on every exit. When OpenConnection returns false, no command runs and
 * the method returns null, 0, false or an empty string instead. Saves, deletes and checks read
 * their results from output parameters, and every exception is rethrown to the caller after the
 * connection is closed.
 */
#region Namespaces

using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using LORLARIA.Entity;
using System.Transactions;
using CH.Business.Entity;


using System.Runtime.Serialization.Json;
using System.IO;
using System.Dynamic;

#endregion //Namespaces

namespace LORLARIA.Data
{
    public partial class DLADOConnection : BaseData
    {
        #region Save Document number manage(Document master details and mapping)

        /// <summary>
        /// Save Document number manager
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public long SaveDocNoManagerMaster(LORLARIA.Entity.DocNoManagerMasters objData)
        {
            // If OpenConnection reports failure, no command runs and 0 is returned, so a caller
            // cannot tell a failed open from a procedure that hands back 0 as the id.
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand("udp_InsertorUpdateDocumentNumberManager", m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;

                    // All eleven entity fields, including both the created and the modified audit
                    // fields, are sent on every call. Nothing here checks them first, so any
                    // validation must happen before this method is called.
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = objData.ID;
                    cmd.Parameters.Add("@DocumentType", SqlDbType.VarChar).Value = objData.DocumentType;
                    cmd.Parameters.Add("@ClientID_CH_tblClientBasic", SqlDbType.Int).Value = objData.ClientID_CH_tblClientBasic;
                    cmd.Parameters.Add("@ValidFrom", SqlDbType.DateTime).Value = objData.ValidFrom;
                    cmd.Parameters.Add("@ValidTo", SqlDbType.DateTime).Value = objData.ValidTo;
                    cmd.Parameters.Add("@IsAutoRenewal", SqlDbType.Bit).Value = objData.IsAutoRenewal;
                    cmd.Parameters.Add("@IsActive", SqlDbType.Bit).Value = objData.IsActive;
                    cmd.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = objData.CreatedUserId;
                    cmd.Parameters.Add("@CreatedDate", SqlDbType.DateTime).Value = objData.CreatedDate;
                    cmd.Parameters.Add("@ModifiedUserId", SqlDbType.Int).Value = objData.ModifiedUserId;
                    cmd.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = objData.ModifiedDate;

                    // The saved master's id comes back through this output rather than a result
                    // set. DbType.Int64 makes the provider return a boxed long, which is what the
                    // unboxing cast below expects.
                    SqlParameter outputParameter = new SqlParameter();
                    outputParameter.ParameterName = "@DocumentId";
                    outputParameter.Direction = ParameterDirection.Output;
                    outputParameter.DbType = DbType.Int64;
                    cmd.Parameters.Add(outputParameter);

                    // now it is time to run the query
                    cmd.ExecuteNonQuery();

                    // If the procedure leaves @DocumentId unset, its Value is DBNull and this cast
                    // throws InvalidCastException. That exception reaches the catch and propagates
                    // to the caller after the connection is closed.
                    return (long)cmd.Parameters["@DocumentId"].Value;

                }
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // CloseConnection runs on every exit, including after the return inside the opened
                // block and after a rethrow from the catch.
                CloseConnection();
            }
        }

        /// <summary>
        /// Save DocNo Master Product Mapping
        /// </summary>
        /// <param name="Product"></param>
        /// <returns></returns>
        public long SaveDocNoMasterProductMapping(LORLARIA.Entity.DocNoManagerProductMapping Product)
        {
            try
            {
                // returnValue is never reassigned, so the method returns 0 whether the mapping was
                // written or the connection failed to open. A procedure failure shows up only as
                // an exception, and a failed open not at all.
                long returnValue = 0;

                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_UpdateDocumentProductMapping"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // AddWithValue infers each SQL type from the property's runtime type, unlike
                    // the explicitly typed parameters elsewhere in this file. The entity's insert
                    // flag goes to @IsInsert, so the same call can take different paths for
                    // identical ID, DocumentId and ProductId values.
                    cmd.Parameters.AddWithValue("@ID", Product.ID);
                    cmd.Parameters.AddWithValue("@DocumentId", Product.ID_DOCNOMANAGER);
                    cmd.Parameters.AddWithValue("@ProductId", Product.PISERVICETYPEID_PI_TBLMASTERSERVICETYPE);
                    cmd.Parameters.AddWithValue("@IsInsert", Product.insert);
                    cmd.ExecuteNonQuery();
                }
                return returnValue;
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
        /// Returns the product mapping rows for one master id from
        /// udp_GetAllDocNoProductMappingByDocNoId, or null when the connection cannot be opened, so
        /// callers must null-check before reading Rows.
        /// </summary>
        public DataTable GetAllDocNoProductMappingByDocNoId(long documentId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetAllDocNoProductMappingByDocNoId"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The long id is narrowed with Convert.ToInt32, which throws OverflowException
                    // for values outside the Int32 range. For example, 3,000,000,000 cannot be
                    // looked up here.
                    cmd.Parameters.Add("@DocumentId", SqlDbType.Int).Value = Convert.ToInt32(documentId);

                    // The return expression is evaluated before finally runs, so the table is
                    // complete before CloseConnection is called and the caller receives it
                    // afterwards.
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
        #endregion //Save Document number manage(Document master details and mapping)

        #region Get Document Details(Document master details and mapping)

        /// <summary>
        /// Get Document Details
        /// </summary>
        /// <returns></returns>
        public DataTable GetDocNoManagerDetails(long documentId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetDocNoManagerDetails"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The argument is sent as @DocumentChildId, not @DocumentId. It is narrowed to
                    // Int32 the same way, so an id above 2,147,483,647 throws OverflowException
                    // before the command runs.
                    cmd.Parameters.Add("@DocumentChildId", SqlDbType.Int).Value = Convert.ToInt32(documentId);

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
        #endregion //Get Document Details(Document master details and mapping)

        #region Save Document Child Details

        public long SaveDocNoManagerDetails(LORLARIA.Entity.DocNoManagerDetails objData)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand("udp_InsertorUpdateDocumentNumberManagerDetails", m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = objData.ID;
                    cmd.Parameters.Add("@ValueType", SqlDbType.VarChar).Value = objData.ValueType;
                    cmd.Parameters.Add("@Value", SqlDbType.VarChar).Value = objData.Value;
                    // StartNo, RunningNumber and the master id are bound as BigInt, while @ID and
                    // @SortOrder are Int. The entity's values must fit those widths when the
                    // command runs.
                    cmd.Parameters.Add("@StartNo", SqlDbType.BigInt).Value = objData.StartNo;
                    cmd.Parameters.Add("@RunningNumber", SqlDbType.BigInt).Value = objData.RunningNumber;
                    cmd.Parameters.Add("@SortOrder", SqlDbType.Int).Value = objData.SortOrder;
                    cmd.Parameters.Add("@Id_DocNoManagerMaster", SqlDbType.BigInt).Value = objData.Id_DocNoManagerMaster;
                    cmd.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = objData.CreatedUserId;
                    cmd.Parameters.Add("@CreatedDate", SqlDbType.DateTime).Value = objData.CreatedDate;
                    cmd.Parameters.Add("@ModifiedUserId", SqlDbType.Int).Value = objData.ModifiedUserId;
                    cmd.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = objData.ModifiedDate;

                    // As in the master save, the output is declared Int64 so the cast below
                    // unboxes a long. A DBNull output makes that cast throw InvalidCastException.
                    SqlParameter outputParameter = new SqlParameter();
                    outputParameter.ParameterName = "@DocumentChildId";
                    outputParameter.Direction = ParameterDirection.Output;
                    outputParameter.DbType = DbType.Int64;
                    cmd.Parameters.Add(outputParameter);

                    // now it is time to run the query
                    cmd.ExecuteNonQuery();

                    return (long)cmd.Parameters["@DocumentChildId"].Value;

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
        #endregion //Save Document Child Details

        #region Get Document Child Details

        /// <summary>
        /// Get All Child Details
        /// </summary>
        /// <param name="documentId"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="search"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public DataTable GetAllChildDetails(int documentId, int? pageSize, int? pageIndex, string search, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetAllChildDetails"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@DocumentParentId", SqlDbType.Int).Value = Convert.ToInt32(documentId);
                    // A null pageSize or pageIndex is sent as SQL NULL: the cast to object turns a
                    // null int? into a null reference, and ?? then picks DBNull.Value. A value
                    // such as 20 is sent as 20.
                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = (object)pageSize ?? DBNull.Value;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = (object)pageIndex ?? DBNull.Value;
                    cmd.Parameters.Add("@search", SqlDbType.VarChar).Value = search;

                    // The count output is added to the same command before Execute, so the
                    // procedure can set it in the same call that returns the rows.
                    SqlParameter outputParameter = new SqlParameter();
                    outputParameter.ParameterName = "@recordCount";
                    outputParameter.Direction = ParameterDirection.Output;
                    outputParameter.DbType = DbType.Int64;
                    cmd.Parameters.Add(outputParameter);

                    DataTable dataTable = Execute(cmd);

                    // recordCount is assigned only on the opened path, after Execute returns. When
                    // the open fails, the caller's value is left unchanged and null is returned. A
                    // DBNull output makes Convert.ToInt64 throw InvalidCastException.
                    recordCount = Convert.ToInt64(outputParameter.Value);
                    return dataTable;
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
        #endregion //Get Document Child Details

        #region Update Sort Order

        /// <summary>
        /// Update Sort Order
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="dId"></param>
        /// <param name="sourceOrder"></param>
        /// <param name="destinationOrder"></param>
        /// <returns></returns>
        public long UpdateSortOrder(int sId, int dId, int sourceOrder, int destinationOrder)
        {
            try
            {
                // returnValue stays 0 on every path, so the result carries no information about
                // whether any sort order changed.
                long returnValue = 0;

                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_UpdateSortOrderDocuments"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Both row ids and both sort positions are passed through exactly as given,
                    // with no calculation here; for example, ids 7 and 9 with orders 2 and 5. Any
                    // reordering logic lives in the procedure.
                    cmd.Parameters.AddWithValue("@SourceID", sId);
                    cmd.Parameters.AddWithValue("@DestinationID", dId);
                    cmd.Parameters.AddWithValue("@SourceOrder", sourceOrder);
                    cmd.Parameters.AddWithValue("@DestinationOrder", destinationOrder);
                    cmd.ExecuteNonQuery();
                }
                return returnValue;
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

        #endregion //Update Sort Order

        #region Delete Child Details

        public int DeleteChildDetails(int Id)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_DeleteChildDetails"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@DocumentId", SqlDbType.Int).Value = Id;

                    // @opId is declared Int32, so the later cast to int unboxes correctly. A
                    // DBNull output makes that cast throw instead of returning 0.
                    SqlParameter outputParameter = new SqlParameter();
                    outputParameter.ParameterName = "@opId";
                    outputParameter.Direction = ParameterDirection.Output;
                    outputParameter.DbType = DbType.Int32;
                    cmd.Parameters.Add(outputParameter);

                    // now it is time to run the query
                    cmd.ExecuteNonQuery();

                    return (int)cmd.Parameters["@opId"].Value;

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
        #endregion //Delete Child Details

        #region Delete Doc No Manage Details

        /// <summary>
        /// Delete Doc No Master Details
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int DeleteDocNoManager(int Id)
        {
            try
            {
                // Same shape as DeleteChildDetails, but against udp_DeleteDocNoManager: the master
                // id goes in as @DocumentId and the Int32 @opId output is returned.
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_DeleteDocNoManager"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@DocumentId", SqlDbType.Int).Value = Id;

                    SqlParameter outputParameter = new SqlParameter();
                    outputParameter.ParameterName = "@opId";
                    outputParameter.Direction = ParameterDirection.Output;
                    outputParameter.DbType = DbType.Int32;
                    cmd.Parameters.Add(outputParameter);

                    // now it is time to run the query
                    cmd.ExecuteNonQuery();

                    return (int)cmd.Parameters["@opId"].Value;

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
        #endregion //Delete Doc No Manage Details

        #region Get All Running Number

        /// <summary>
        /// Returns the rows udp_GetAllRunningNumberinDocument yields for one document id, or null
        /// on a failed open. The long id is narrowed to Int32 and throws OverflowException when it
        /// does not fit.
        /// </summary>
        public DataTable GetAllRunningNumberinDocument(long documentId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetAllRunningNumberinDocument"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@DocumentId", SqlDbType.Int).Value = Convert.ToInt32(documentId);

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

        #endregion //Get All Running Number

        #region Get All Document Masters

        /// <summary>
        /// Looks up masters by a document type string and a product id. It returns null when the
        /// connection cannot be opened, so callers must check for null before reading Rows.
        /// </summary>
        public DataTable GetAllDocumentMasters(string docType, int productId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetAllDocumentMasters"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@documentType", SqlDbType.VarChar).Value = docType;
                    cmd.Parameters.Add("@productId", SqlDbType.Int).Value = productId;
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
        #endregion //Get All Document Masters

        #region Get all Child Document Details

        /// <summary>
        /// Returns the child rows for one parent id. Unlike GetAllChildDetails, it takes no paging
        /// or search arguments and reports no record count.
        /// </summary>
        public DataTable GetAllChildDocumentDetails(int parentId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetAllChildDocumentDetails"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@parentId", SqlDbType.Int).Value = parentId;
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
        #endregion get all child Document Details

        #region Get Contacts
        /// <summary>
        /// Get All Job Codes
        /// </summary>
        /// <returns></returns>
        public DataTable GetallJobCodesSubcontractors(long EntityId, string ContactType)
        {
            try
            {
                DataTable dataTable = new DataTable();

                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetContacts"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The parent entity id is sent as BigInt with no narrowing, unlike the
                    // document-id lookups above, and the contact type goes in as VarChar. The
                    // table returned is the one Execute produces.
                    cmd.Parameters.Add("@ParentId", SqlDbType.BigInt).Value = EntityId;
                    cmd.Parameters.Add("@Type", SqlDbType.VarChar).Value = ContactType;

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
        #endregion //Get Contacts

        #region isInspectionAlreayExists
        public DataTable isInspectionAlreayExists(int ProjectId, long ActivityID, long BPMExecutionId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_CheckAlreadyExists"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@InspectionId", SqlDbType.Int).Value = ProjectId;
                    cmd.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = ActivityID;
                    cmd.Parameters.Add("@BPMExecutionID", SqlDbType.BigInt).Value = BPMExecutionId;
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
        #endregion

        #region GetProjectNewStatusByProjectId
        /// <summary>
        /// Get Project Details By Project Id
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public DataTable GetProjectNewStatusByProjectId(long projectId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetProjectDetailsById"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The project id is sent to udp_GetProjectDetailsById as @id, and whatever
                    // columns that procedure returns come back unchanged.
                    cmd.Parameters.Add("@id", SqlDbType.BigInt).Value = projectId;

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

        #endregion//GetProjectNewStatusByProjectId

        #region GetAllEscalationDetails
        /// <summary>
        /// Get Escalation Execution By Id
        /// </summary>
        /// <returns></returns>
        public DataTable GetEscalationExecutionById(long id)
        {
            try
            {

                if (OpenConnection() == true)
                {
                    // Fetches one escalation execution's rows by id, sent as BigInt; null on a
                    // failed open.
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetEscalationExecutionById"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@id", SqlDbType.BigInt).Value = id;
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
        #endregion//GetAllEscalationDetails

        #region GetEscalationWorkFlowDetailsAndAudience
        /// <summary>
        /// GetEscalationWorkFlowDetailsAndAudience
        /// </summary>
        /// <returns></returns>
        public DataTable GetEscalationWorkFlowDetailsAndAudiences(long escalationWorkflowID, long escalationWorkflowDetailsID)
        {
            try
            {

                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetEscalationWorkFlowDetailsAndAudience"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Both the workflow id and the workflow-detail id are required inputs, and the
                    // procedure's result comes back as one DataTable from Execute.
                    cmd.Parameters.Add("@escalationWorkflowID", SqlDbType.BigInt).Value = escalationWorkflowID;
                    cmd.Parameters.Add("@escalationWorkflowDetailsID", SqlDbType.BigInt).Value = escalationWorkflowDetailsID;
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
        #endregion//GetEscalationWorkFlowDetailsAndAudience

        #region InspectionEscalationMail

        public string InspectionEscalationMail(int ProjectId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand("udp_projectcreationMailEscalation", m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ProjectId", SqlDbType.Int).Value = ProjectId;
                    SqlParameter outputParameter = new SqlParameter();
                    // Size -1 declares the output as nvarchar(max), so text longer than 4,000
                    // characters comes back whole. It is read only after ExecuteNonQuery, and a
                    // DBNull value makes the string cast throw InvalidCastException.
                    cmd.Parameters.Add("@RtnHtml", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                    cmd.ExecuteNonQuery();
                    return (string)cmd.Parameters["@RtnHtml"].Value;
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
        #endregion //InspectionEscalationMail

        #region GetSummarizedEscalationExecutionItem
        /// <summary>
        /// Get summarized Item
        /// </summary>
        /// <returns></returns>
        public DataTable GetSummarizedEscalationExecutionItem(long id)
        {
            try
            {

                if (OpenConnection() == true)
                {
                    // Runs the same procedure with the same @id binding as
                    // GetEscalationExecutionById, so for a given id both methods return the same
                    // table.
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetEscalationExecutionById"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@id", SqlDbType.BigInt).Value = id;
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
        #endregion//GetSummarizedEscalationExecutionItem

        #region UpdateEscalationNotification
        /// <summary>
        /// Reports whether the procedure finds configured notification rules for an activity and a
        /// notification kind, by reading the first column of the first row it returns.
        /// </summary>
        public bool CheckNotificationRulesConfigured(long activityId, string notificationFor)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand("udp_GetCheckNotificationRulesConfigured", m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@activityId", SqlDbType.BigInt).Value = activityId;
                    cmd.Parameters.Add("@notificationFor", SqlDbType.NVarChar).Value = notificationFor;
                    // ExecuteScalar gives null when no row comes back, and Convert.ToInt32(null)
                    // is 0, so no rows means false. A scalar of 3 gives true. A DBNull scalar
                    // makes Convert.ToInt32 throw InvalidCastException.
                    int res = Convert.ToInt32(cmd.ExecuteScalar());
                    return res > 0 ? true : false;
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
        #endregion//UpdateEscalationNotification

        #region GetEnableEscalation
        /// <summary>
        /// check Escalation Enable
        /// </summary>
        /// <returns></returns>
        public DataTable GetEnableEscalation(int projectID, long ActivityID,long EscalationId)
        {
            try
            {
               if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_getInspectionEscalation"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The project id is bound as Int and the activity and escalation ids as
                    // BigInt, matching the argument types, so none of them is narrowed here.
                    cmd.Parameters.Add("@ProjectID", SqlDbType.Int).Value = projectID;
                    cmd.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = ActivityID;
                    cmd.Parameters.Add("@EscalationId", SqlDbType.BigInt).Value = EscalationId;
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
        /// Check activity Escalation is Active or Not
        /// </summary>
        /// <returns></returns>
        public DataTable GetEnableActivityEscalation(long ActivityID)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    // This method and IsActivityEscalationEnable take the same activity id but
                    // call different procedures (udp_CheckActivityStatus here,
                    // udp_ActivityStatusCheck there), so their tables need not match.
                    SqlCommand cmd = new SqlCommand(string.Format("udp_CheckActivityStatus"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = ActivityID;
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
        /// get Escalation Table email id
        /// </summary>
        /// <returns></returns>
        public DataTable getEscalationEmailID(long ActivityID)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_getEmaillist"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The id is bound under the procedure's own parameter name, @ActvityId.
                    // Changing the spelling here without changing the procedure would make the
                    // call fail with an unknown-parameter error.
                    cmd.Parameters.Add("@ActvityId", SqlDbType.BigInt).Value = ActivityID;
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
        /// check activity workflow is Active or not.
        /// </summary>
        /// <param name="ActivityID"></param>
        /// <returns></returns>
        public DataTable IsActivityEscalationEnable(long ActivityID)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand cmd = new SqlCommand(string.Format("udp_ActivityStatusCheck"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The activity id is the only input; the rows from udp_ActivityStatusCheck
                    // come back unchanged, or null when the connection did not open.
                    cmd.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = ActivityID;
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


        public Tuple<string,string> ViewSummarizedReport(int clientId, long activityId, long productId, long entityId, string notificationFor,string SiteUrl,string StoreProcedureName,int? userId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    string procedureName = "";
                    string emailContent = "";
                    string emailSubject = "";
                    // A null or empty StoreProcedureName falls back to
                    // udp_SummarizedEscalationReport. Any other name is run instead, so that
                    // procedure must accept the same seven inputs and two outputs bound below.
                    if (StoreProcedureName == "" || StoreProcedureName == null)
                    {
                        procedureName = string.Format("udp_SummarizedEscalationReport");
                    }
                    else
                    {
                        procedureName = string.Format(StoreProcedureName);
                    }
                    SqlCommand cmd = new SqlCommand(procedureName, m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@activityId", SqlDbType.BigInt).Value = activityId;
                    cmd.Parameters.Add("@productId", SqlDbType.BigInt).Value = productId;
                    cmd.Parameters.Add("@entityId", SqlDbType.BigInt).Value = entityId;
                    cmd.Parameters.Add("@siteURL", SqlDbType.NVarChar, -1).Value = SiteUrl;
                    cmd.Parameters.Add("@notificationFor", SqlDbType.NVarChar).Value = notificationFor;
                    // A null userId is sent as SQL NULL through DBNull.Value; a value such as 15
                    // is sent as 15.
                    cmd.Parameters.Add("@userId", SqlDbType.Int).Value = (object)userId ?? DBNull.Value;
                    SqlParameter outputParameter = new SqlParameter();
                    // Both outputs are nvarchar(max) (size -1), so long generated subjects and
                    // bodies are not cut. Their values are only readable after ExecuteNonQuery
                    // completes.
                    cmd.Parameters.Add("@headers", SqlDbType.NVarChar, -1).Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters.Add("@content", SqlDbType.NVarChar, -1).Direction = System.Data.ParameterDirection.Output;
                    cmd.ExecuteNonQuery();
                    // Casting a DBNull output to string throws InvalidCastException, so the
                    // procedure must set both outputs, even if only to empty text, for this method
                    // to return normally.
                    emailSubject = (string)cmd.Parameters["@headers"].Value;
                    emailContent = (string)cmd.Parameters["@content"].Value;
                    return Tuple.Create<string,string>(emailSubject, emailContent);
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

        #endregion//UpdateEscalationNotification

        #region Gettaskid
        /// <summary>
        /// Get Task id
        /// </summary>
        /// <returns></returns>
        public DataTable GetTaskId(long checklistExecutionDetailId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    DataTable dt;
                    SqlCommand cmd = new SqlCommand(string.Format("udp_GetTaskId"), m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The long id goes into an Int parameter, and SqlClient converts it when the
                    // command runs, so a value outside the Int32 range fails at execution.
                    cmd.Parameters.Add("@ChecklistExecutionDetailId", SqlDbType.Int).Value = checklistExecutionDetailId;
                    dt = Execute(cmd);
                    // When the procedure returns no rows, one blank row is appended so callers can
                    // read Rows[0] without checking the count. That row's fields hold each
                    // column's DefaultValue, which is DBNull unless a default is set.
                    if (dt.Rows.Count == 0)
                    {
                        dt.Rows.Add();
                    }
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
        #endregion//

        #region Record duplicate check
        public bool CheckDuplicateRecords(int ID_PI_TaskType, int ProductID)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    string procedureName = "";
                    procedureName = string.Format("udp_checktasktypeduplicate");

                    // CheckEnterpriceConfiguration is called with the procedure name before the
                    // command is built. Because the string is passed by value, that call cannot
                    // change which procedure this command runs.
                    CheckEnterpriceConfiguration(procedureName);
                    SqlCommand cmd = new SqlCommand(procedureName, m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ID_PI_TaskType", SqlDbType.Int).Value = ID_PI_TaskType;
                    // ProductID is an int but is bound as NVarChar, so it reaches the procedure as
                    // its decimal text; for example, 42 is sent as '42'.
                    cmd.Parameters.Add("@ProductID", SqlDbType.NVarChar).Value = ProductID;
                    SqlParameter outputParameter = new SqlParameter();
                    outputParameter.ParameterName = "@ReturnId";
                    outputParameter.Direction = ParameterDirection.Output;
                    outputParameter.DbType = DbType.Int64;
                    cmd.Parameters.Add(outputParameter);
                    cmd.ExecuteNonQuery();
                    // @ReturnId is declared Int64, so the cast unboxes a long. A DBNull output
                    // makes it throw instead of returning false.
                    if ((long)cmd.Parameters["@ReturnId"].Value > 0)
                    {
                        return true;
                    }
                    return false;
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
        #endregion

        public bool CheckDuplicateRecordTasktype(int ProductID, int? ID_PI_TaskType)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    string procedureName = "";
                    procedureName = string.Format("udp_tasktypeduplicate");

                    CheckEnterpriceConfiguration(procedureName);
                    SqlCommand cmd = new SqlCommand(procedureName, m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ProductID", SqlDbType.NVarChar).Value = ProductID;
                    // A null ID_PI_TaskType becomes SQL NULL; a value such as 5 is sent as the
                    // text '5'.
                    cmd.Parameters.Add("@ID_PI_TaskType", SqlDbType.NVarChar).Value = (object)ID_PI_TaskType ?? DBNull.Value;
                    SqlParameter outputParameter = new SqlParameter();
                    outputParameter.ParameterName = "@ReturnId";
                    outputParameter.Direction = ParameterDirection.Output;
                    outputParameter.DbType = DbType.Int64;
                    cmd.Parameters.Add(outputParameter);
                    cmd.ExecuteNonQuery();
                    if ((long)cmd.Parameters["@ReturnId"].Value > 0)
                    {
                        return true;
                    }
                    return false;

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

        public long SaveallProductWorkflowdetails(int CreatedUserId, DateTime CreatedDate, int ModifiedUserId, DateTime ModifiedDate, long ID, int ID_PI_TaskType, int? ID_PI_TaskWorkFlow, int? ID_PI_EscalationWorkFlow, int ProductID)
        {
            try
            {
                long returnValue = 0;
                if (OpenConnection() == true)
                {
                    string procedureName = "";
                    if (ID == 0)
                    {
                        procedureName = string.Format("Udp_InsertProductTaskTypeMapping");

                        // The procedure name is a local string passed by value, so the command
                        // below always runs Udp_InsertProductTaskTypeMapping on this branch.
                        CheckEnterpriceConfiguration(procedureName);
                        SqlCommand cmd = new SqlCommand(procedureName, m_dbConnection);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@ProductID", ProductID);
                        cmd.Parameters.AddWithValue("@ID_PI_TaskType", ID_PI_TaskType);
                        // A null workflow id is sent as DBNull, so the procedure receives a
                        // null parameter value.
                        cmd.Parameters.AddWithValue("@ID_PI_TaskWorkFlow", (object)ID_PI_TaskWorkFlow ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@ID_PI_EscalationWorkFlow ", (object)ID_PI_EscalationWorkFlow ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@CreatedUserId ", CreatedUserId);
                        cmd.Parameters.AddWithValue("@CreatedDate ", CreatedDate);
                        cmd.Parameters.AddWithValue("@ModifiedUserId", ModifiedUserId);
                        cmd.Parameters.AddWithValue("@ModifiedDate", ModifiedDate);
                        SqlParameter outputParameter = new SqlParameter();
                        outputParameter.ParameterName = "@ReturnId";
                        outputParameter.Direction = ParameterDirection.Output;
                        outputParameter.DbType = DbType.Int64;
                        cmd.Parameters.Add(outputParameter);
                        cmd.ExecuteNonQuery();
                        returnValue = (long)cmd.Parameters["@ReturnId"].Value;
                        // Only a positive id from the first procedure is returned here. A 0 or
                        // negative value leaves this branch and reaches the final return 0, so for
                        // example -1 becomes 0.
                        if (returnValue > 0)
                        {
                            return returnValue;
                        }
                    }
                    else {
                        procedureName = string.Format("Udp_InsertProductWorkflowmappingdetails");

                        CheckEnterpriceConfiguration(procedureName);
                        SqlCommand cmd = new SqlCommand(procedureName, m_dbConnection);
                        cmd.CommandType = CommandType.StoredProcedure;
                        // This branch sends the existing ID along with the same product, task
                        // type, workflow and audit values as the ID == 0 branch.
                        cmd.Parameters.AddWithValue("@ID", ID);
                        cmd.Parameters.AddWithValue("@ProductID", ProductID);
                        cmd.Parameters.AddWithValue("@ID_PI_TaskType", ID_PI_TaskType);
                        cmd.Parameters.AddWithValue("@ID_PI_TaskWorkFlow", (object)ID_PI_TaskWorkFlow ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@ID_PI_EscalationWorkFlow ", (object)ID_PI_EscalationWorkFlow ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@CreatedUserId ", CreatedUserId);
                        cmd.Parameters.AddWithValue("@CreatedDate ", CreatedDate);
                        cmd.Parameters.AddWithValue("@ModifiedUserId", ModifiedUserId);
                        cmd.Parameters.AddWithValue("@ModifiedDate", ModifiedDate);
                        SqlParameter outputParameter = new SqlParameter();
                        outputParameter.ParameterName = "@ReturnId";
                        outputParameter.Direction = ParameterDirection.Output;
                        outputParameter.DbType = DbType.Int64;
                        cmd.Parameters.Add(outputParameter);
                        // A second Int64 output, @LastID, is bound as well; only @ReturnId is read
                        // back after execution.
                        SqlParameter outputParam = new SqlParameter();
                        outputParam.ParameterName = "@LastID";
                        outputParam.Direction = ParameterDirection.Output;
                        outputParam.DbType = DbType.Int64;
                        cmd.Parameters.Add(outputParam);
                        cmd.ExecuteNonQuery();
                        returnValue = (long)cmd.Parameters["@ReturnId"].Value;
                        // Unlike the ID == 0 branch, this value is returned as is, including 0 or
                        // a negative number.
                        return returnValue;
                    }
                    
                }
                // Reached when the connection does not open, or when the ID == 0 branch gets a
                // non-positive @ReturnId.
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
    }

}

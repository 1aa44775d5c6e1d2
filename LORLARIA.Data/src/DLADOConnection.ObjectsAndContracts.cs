/*
 * Runs SQL Server stored procedures for checklist export, work orders, internal table values,
 * import history, object and entity lookups, inspection histories, contacts, contracts, assets,
 * record logs and commission budget plans. Each method opens the instance's shared m_dbConnection
 * through OpenConnection, builds a StoredProcedure SqlCommand on it with typed parameters, runs
 * it, and calls CloseConnection in a finally block, so the connection is closed on success, early
 * return and exception alike. The paged readers add an output @recordCount and copy it into the
 * caller's ref argument after the command has run. When OpenConnection returns false, the readers
 * return null and the save method returns 0 without touching the database.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.ServiceModel.Web;
using System.Data;

using LORLARIA.Entity;
using PI.TranslationLayer;




#endregion
namespace LORLARIA.Data
{
    /// <summary>
    /// The class represents all the functions to retrieve, 
    /// update and remove data from the database
    /// </summary>
    public partial class DLADOConnection:BaseData
    {




   #region Export Checklist

        /// <summary>
        /// Fills a DataSet rather than a DataTable, so each result set the procedure returns
        /// becomes its own table, in the order the procedure emits them, and callers pick the one
        /// they need from Tables. Returns null when the connection could not be opened.
        /// </summary>
        public DataSet ExportAnswerDescritpion(int AgendamentorId, int checklistId, bool IsTemplate, bool IsProInspectorFormate)
        {
            try
            {
                DataSet _ds = null;

                // Everything that touches the database sits inside this check. If OpenConnection
                // returns false, control falls through to return null without building a command.
                if (OpenConnection() == true)
                {
                    string _sqlString = "";
                    // String.Format with no placeholders and no arguments returns its text
                    // unchanged, so the procedure name here is fixed.
                    _sqlString = String.Format("udp_ExportAnswerDescription");
                    // The procedure name is handed to CheckEnterpriceConfiguration before the
                    // command is created. The methods that build their command straight from a
                    // bracketed or literal name do not make this call.
                    CheckEnterpriceConfiguration(_sqlString);

                    SqlCommand _command = new SqlCommand(_sqlString, m_dbConnection);
                    // With CommandType.StoredProcedure, SqlClient treats the text as a procedure
                    // name and binds parameters by name. The @names below must therefore match the
                    // procedure's own parameter names, while their order does not matter.
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.Add("@checklistId", SqlDbType.Int).Value = checklistId;
                    // The AgendamentorId argument is sent under the name @ScheduleId.
                    _command.Parameters.Add("@ScheduleId", SqlDbType.Int).Value = AgendamentorId;
                    _command.Parameters.Add("@IsTemplate", SqlDbType.Int).Value = IsTemplate;
                    // Both flags are bool values placed in Int parameters, so SqlClient converts
                    // them when the command runs, sending 1 for true and 0 for false.
                    _command.Parameters.Add("@IsProInspectorFormate", SqlDbType.Int).Value = IsProInspectorFormate;
                    _ds = new DataSet();
                    _command.Connection = m_dbConnection;
                    // m_daAdapt is an instance field, so each call replaces whatever adapter the
                    // previous call left there. It is disposed right after Fill.
                    m_daAdapt = new SqlDataAdapter(_command);
                    // Fill leaves a connection in the state it found it. Because the connection is
                    // already open, Fill does not close it, and the finally block below is what
                    // closes it.
                    m_daAdapt.Fill(_ds);
                    // If Fill throws, these Dispose calls are skipped. The exception still reaches
                    // the caller, and the finally block still closes the connection.
                    _command.Dispose();
                    m_daAdapt.Dispose();

                    return _ds;
                }



                return null;
            }
            catch (Exception ex)
            {
                // The caught exception is rethrown to the caller, and the finally block runs
                // either way.
                throw ex;
            }
            finally
            {
                // This runs after the return above has captured _ds. The filled DataSet holds its
                // rows in memory, so it stays usable after the connection is closed.
                CloseConnection();
            }
        }


        /// <summary>
        /// Takes a single checklist parameter and goes through Execute, so the caller gets one
        /// DataTable instead of the DataSet the export method returns. Returns null if the
        /// connection does not open.
        /// </summary>
        public DataTable GetAnswerList(int checklistId)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    string _sqlString = "";
                    _sqlString = String.Format("udp_getChecklistAnswers");
                    CheckEnterpriceConfiguration(_sqlString);

                    SqlCommand _command = new SqlCommand(_sqlString, m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.Add("@checklistId", SqlDbType.Int).Value = checklistId;

                    // Execute runs the command on the open connection, and the finally block
                    // closes the connection after the table has been captured for return.
                    return Execute(_command);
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

        #region work order

        public DataTable GetAllWorkOrderList(int clientId, int languageId, int verticalId, string filterCondition, int pageSize, int pageIndex, long EstablishmentID, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {

                    // The brackets quote the procedure name as a SQL Server identifier. This
                    // command is built directly, without the CheckEnterpriceConfiguration step.
                    SqlCommand _command = new SqlCommand(String.Format("[sp_AllWorkOrderListPaging]"), m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    _command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    _command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    // filterCondition travels as a Text parameter value, not as part of the
                    // command text, so its contents are interpreted only by the procedure. A null
                    // string leaves the parameter unsupplied, which SQL Server rejects unless the
                    // procedure declares a default.
                    _command.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    _command.Parameters.Add("@EstablishmentID", SqlDbType.BigInt).Value = EstablishmentID;

                    // The output parameter is built separately so the method keeps a reference to
                    // it and can read its Value after execution. DbType.Int64 maps to a SQL Server
                    // bigint.
                    SqlParameter _param = new SqlParameter();
                    _param.ParameterName = "@recordCount";
                    _param.Direction = ParameterDirection.Output;
                    _param.DbType = DbType.Int64;
                    _command.Parameters.Add(_param);

                    DataTable _dtable = Execute(_command);
                    // SqlClient fills output values only after the command's results have been
                    // consumed, which is why this read follows Execute. If the procedure returns
                    // NULL, Value is DBNull and Convert.ToInt64 throws InvalidCastException. A
                    // Value that is still null converts to 0 instead.
                    recordCount = Convert.ToInt64(_param.Value);

                    return _dtable;

                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // CloseConnection runs after recordCount has been assigned and the table captured,
                // so the caller receives both.
                CloseConnection();
            }
        }


        /// <summary>
        /// Has the same parameters and flow as GetAllWorkOrderList. The two methods differ only in
        /// the procedure they call, sp_WorkOrderListPaging here.
        /// </summary>
        public DataTable GetAllScheduledWorkOrderList(int clientId, int languageId, int verticalId, string filterCondition, int pageSize, int pageIndex, long EstablishmentID, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {

                    SqlCommand _command = new SqlCommand(String.Format("[sp_WorkOrderListPaging]"), m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    _command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    _command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    _command.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    _command.Parameters.Add("@EstablishmentID", SqlDbType.BigInt).Value = EstablishmentID;

                    SqlParameter _param = new SqlParameter();
                    _param.ParameterName = "@recordCount";
                    _param.Direction = ParameterDirection.Output;
                    _param.DbType = DbType.Int64;
                    _command.Parameters.Add(_param);

                    DataTable _dtable = Execute(_command);
                    recordCount = Convert.ToInt64(_param.Value);

                    return _dtable;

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

        #region internal table list
        public DataTable GetAllInternalTableValuesList(int clientId, int languageId, int verticalId,  long InternalID,long ID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {

                    SqlCommand _command = new SqlCommand(String.Format("[sp_InternalTablesValueList]"), m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;
                    _command.Parameters.Add("@ClientID", SqlDbType.Int).Value = clientId;
                    _command.Parameters.Add("@InternalID", SqlDbType.BigInt).Value = InternalID;
                    _command.Parameters.Add("@ValueID", SqlDbType.BigInt).Value = ID;
                    // Here the filter is NVarChar rather than Text. With no size given, SqlClient
                    // infers the parameter size from the string's length on each call.
                    _command.Parameters.Add("@filterCondition", SqlDbType.NVarChar).Value = filterCondition;

                    SqlParameter _param = new SqlParameter();
                    _param.ParameterName = "@recordCount";
                    _param.Direction = ParameterDirection.Output;
                    _param.DbType = DbType.Int64;
                    _command.Parameters.Add(_param);

                    DataTable _dtable = Execute(_command);
                    recordCount = Convert.ToInt64(_param.Value);

                    return _dtable;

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


        #region Import

        /// <summary>
        /// Passes the paging arguments and SiteUrl to udp_getImportHistory after the
        /// CheckEnterpriceConfiguration step. It returns one page, with the procedure's total in
        /// recordCount, or null when the connection does not open.
        /// </summary>
        public DataTable GetImportHistory(int clientId, int verticalId, long AgendamentorId, string SiteUrl, int pageIndex, int pageSize, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {

                    string _sqlString = "";
                    _sqlString = String.Format("udp_getImportHistory");
                    CheckEnterpriceConfiguration(_sqlString);

                    SqlCommand _command = new SqlCommand(_sqlString, m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.Add("@ClientId", SqlDbType.Int).Value = clientId;
                    _command.Parameters.Add("@VerticalId", SqlDbType.Int).Value = verticalId;
                    _command.Parameters.Add("@AgendamentorID", SqlDbType.Int).Value = AgendamentorId;
                    // A size of -1 declares the parameter as nvarchar(max), so a SiteUrl of any
                    // length is sent without truncation.
                    _command.Parameters.Add("@SiteUrl", SqlDbType.NVarChar, -1).Value = SiteUrl;
                    _command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    _command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    SqlParameter _param = new SqlParameter();
                    _param.ParameterName = "@recordCount";
                    _param.Direction = ParameterDirection.Output;
                    _param.DbType = DbType.Int64;
                    _command.Parameters.Add(_param);

                    DataTable _dtable = Execute(_command);
                    recordCount = Convert.ToInt64(_param.Value);

                    return _dtable;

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

        #region Object and Entity Lookup

        /// <summary>
        /// Paged object lookup. The nullable arguments are replaced before sending: a null ObjectId
        /// or entityId becomes 0, and a null isShowParentObject becomes false, so the procedure
        /// never receives NULL for them. ProductId and entityIds are optional and default to empty
        /// strings.
        /// </summary>
        public DataTable GetAllObjectLookup(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, long? ObjectId, int ObjectType, bool? isShowParentObject, long? entityId,string ObjectLookupType , ref long recordCount, string ProductId = "", string entityIds = "")
        {
            try
            {
                if (OpenConnection() == true)
                {

                    // The format string has no placeholders, so clientId and verticalId leave the
                    // name unchanged, and every client calls the same USP_ObjectsLookup procedure.
                    SqlCommand _command = new SqlCommand(String.Format("USP_ObjectsLookup", clientId, verticalId), m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;
                    
                    _command.Parameters.Add("@businessverticalId", SqlDbType.Int).Value = verticalId;
                    _command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    _command.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    _command.Parameters.Add("@languageId", SqlDbType.Int).Value = languageId;
                    _command.Parameters.Add("@parentId", SqlDbType.BigInt).Value = parentId;                    
                    // For example, ObjectId = null sends 0, and ObjectId = 42 sends 42.
                    _command.Parameters.Add("@ObjectId", SqlDbType.BigInt).Value = ObjectId ?? 0;
                    _command.Parameters.Add("@ObjectType", SqlDbType.Int).Value = ObjectType;
                    _command.Parameters.Add("@isShowParentObject", SqlDbType.Bit).Value = isShowParentObject ?? false;
                    _command.Parameters.Add("@filterCondition", SqlDbType.NVarChar).Value = filterCondition;
                    _command.Parameters.Add("@entityIds", SqlDbType.NVarChar).Value = entityIds;
                    _command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    // Here pageIndex is widened into a bigint parameter, whereas the other paged
                    // methods send it as int.
                    _command.Parameters.Add("@pageIndex", SqlDbType.BigInt).Value = pageIndex;
                    _command.Parameters.Add("@entityId", SqlDbType.BigInt).Value = entityId ?? 0;
                     _command.Parameters.Add("@ObjectLookupType", SqlDbType.NVarChar).Value = ObjectLookupType;
                    // ProductId is the one non-Unicode text parameter in this call.
                    _command.Parameters.Add("@ProductID", SqlDbType.VarChar).Value = ProductId;

                    SqlParameter _param = new SqlParameter();
                    _param.ParameterName = "@recordCount";
                    _param.Direction = ParameterDirection.Output;
                    _param.DbType = DbType.Int64;
                    _command.Parameters.Add(_param);

                    DataTable _dtable = Execute(_command);
                    recordCount = Convert.ToInt64(_param.Value);

                    return _dtable;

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
        /// Paged entity lookup using the same output-count pattern. A null EntityId is sent as 0,
        /// and parentId and the filter go through as given.
        /// </summary>
        public DataTable GetAllEntityLookup(int clientId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, long? EntityId, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {

                    SqlCommand _command = new SqlCommand(String.Format("udp_EntityLookup"), m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    _command.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    _command.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    _command.Parameters.Add("@entityId", SqlDbType.BigInt).Value = EntityId ?? 0;
                    _command.Parameters.Add("@filterCondition", SqlDbType.NVarChar).Value = filterCondition;
                    _command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    _command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    _command.Parameters.Add("@parentId", SqlDbType.BigInt).Value = parentId;

                    SqlParameter _param = new SqlParameter();
                    _param.ParameterName = "@recordCount";
                    _param.Direction = ParameterDirection.Output;
                    _param.DbType = DbType.Int64;
                    _command.Parameters.Add(_param);

                    DataTable _dtable = Execute(_command);
                    recordCount = Convert.ToInt64(_param.Value);

                    return _dtable;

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

        #region Object Inspection History



        /// <summary>
        /// Reads one page of an object's inspection history from a procedure whose name includes
        /// the client and the vertical. A client and vertical pair with no matching procedure in
        /// the database makes the call fail with a SqlException, which is rethrown after the
        /// connection is closed.
        /// </summary>
        public DataTable GetAllObjectInspectionHistory(int clientId, int languageId, int verticalId, int userId, long objectId, string startDate, string endDate, string filterCondition, int pageSize, int pageIndex, long ID_BusinessVerticals, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    DataTable _dtable;
                    string _sqlString = "";
                    // For example, clientId 12 and verticalId 3 give
                    // udp_OBJECTINSPECTIONHISTORY_12_3_sel_paging.
                    _sqlString = String.Format("udp_OBJECTINSPECTIONHISTORY_{0}_{1}_sel_paging", clientId, verticalId);
                    CheckEnterpriceConfiguration(_sqlString);

                    SqlCommand _command = new SqlCommand(_sqlString, m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;                    
                    _command.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    _command.Parameters.Add("@objectId", SqlDbType.BigInt).Value = objectId;
                    // Both dates are passed as strings exactly as received. Nothing here parses or
                    // checks them, so their format is whatever the procedure accepts.
                    _command.Parameters.Add("@startDate", SqlDbType.NVarChar).Value = startDate;
                    _command.Parameters.Add("@endDate", SqlDbType.NVarChar).Value = endDate;
                    _command.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    _command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    _command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    // ID_BusinessVerticals is sent as a separate parameter, apart from the
                    // verticalId that only shapes the procedure name.
                    _command.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = ID_BusinessVerticals;

                    SqlParameter _param = new SqlParameter();
                    _param.ParameterName = "@recordCount";
                    _param.Direction = ParameterDirection.Output;
                    _param.DbType = DbType.Int64;
                    _command.Parameters.Add(_param);

                    _dtable = Execute(_command);
                    recordCount = Convert.ToInt64(_param.Value);

                    // An empty page is padded with one new row whose fields hold the column
                    // defaults, which is DBNull unless a column defines one, so callers always get
                    // at least one row. recordCount was read before this padding, so recordCount,
                    // not Rows.Count, tells an empty result apart.
                    if (_dtable.Rows.Count == 0)
                    {
                        _dtable.Rows.Add();
                    }

                    return _dtable;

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

        #region Inspection NonConformities History

        /// <summary>
        /// Uses the same per-client procedure naming, output count and one-row padding as the
        /// inspection history. Rows are selected by executionId instead of by an object and date
        /// range.
        /// </summary>
        public DataTable GetAllInspectionNonConformitiesHistory(int clientId, int languageId, int verticalId, int userId, long executionId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    DataTable _dtable;
                    string _sqlString = "";
                    // clientId appears twice: once in the procedure name and again as the
                    // @clientId parameter. verticalId appears only in the name.
                    _sqlString = String.Format("udp_INSPECTIONNONCONFORMITIESHISTORY_{0}_{1}_sel_paging", clientId, verticalId);
                    CheckEnterpriceConfiguration(_sqlString);

                    SqlCommand _command = new SqlCommand(_sqlString, m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    _command.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    _command.Parameters.Add("@executionId", SqlDbType.BigInt).Value = executionId;
                    _command.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    _command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    _command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    SqlParameter _param = new SqlParameter();
                    _param.ParameterName = "@recordCount";
                    _param.Direction = ParameterDirection.Output;
                    _param.DbType = DbType.Int64;
                    _command.Parameters.Add(_param);

                    _dtable = Execute(_command);
                    recordCount = Convert.ToInt64(_param.Value);

                    // When the procedure returns nothing, callers that count rows see 1, with
                    // every field at its default.
                    if (_dtable.Rows.Count == 0)
                    {
                        _dtable.Rows.Add();
                    }

                    return _dtable;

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

        #region Object Contacts

        /// <summary>
        /// Lists an object's contacts one page at a time through the per-client udp_OBJECTCONTACTS
        /// procedure, with the same empty-page padding.
        /// </summary>
        public DataTable GetAllObjectContacts(int clientId, int languageId, int verticalId, int userId, long objectId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    DataTable _dtable;
                    string _sqlString = "";
                    _sqlString = String.Format("udp_OBJECTCONTACTS_{0}_{1}_sel_paging", clientId, verticalId);
                    CheckEnterpriceConfiguration(_sqlString);

                    SqlCommand _command = new SqlCommand(_sqlString, m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    _command.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    _command.Parameters.Add("@objectId", SqlDbType.BigInt).Value = objectId;                    
                    _command.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    _command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    _command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    SqlParameter _param = new SqlParameter();
                    _param.ParameterName = "@recordCount";
                    _param.Direction = ParameterDirection.Output;
                    _param.DbType = DbType.Int64;
                    _command.Parameters.Add(_param);

                    _dtable = Execute(_command);
                    recordCount = Convert.ToInt64(_param.Value);

                    if (_dtable.Rows.Count == 0)
                    {
                        _dtable.Rows.Add();
                    }

                    return _dtable;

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
        #region User Group Inspections List

        public DataTable GetUserGroupInspectionsList(int clientId, int verticalId, int userID, string startDate, string endDate, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    DataTable _dtable;
                    string _sqlString = "";
                    _sqlString = String.Format("udp_UG_INSPECTIONSLIST_{0}_{1}_sel_paging", clientId, verticalId);
                    CheckEnterpriceConfiguration(_sqlString);

                    SqlCommand _command = new SqlCommand(_sqlString, m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    _command.Parameters.Add("@UserID", SqlDbType.Int).Value = userID;

                    _command.Parameters.Add("@StartDate", SqlDbType.NVarChar).Value = startDate;
                    _command.Parameters.Add("@EndDate", SqlDbType.NVarChar).Value = endDate;
                    _command.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    _command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    _command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    SqlParameter _param = new SqlParameter();
                    _param.ParameterName = "@recordCount";
                    _param.Direction = ParameterDirection.Output;
                    _param.DbType = DbType.Int64;
                    _command.Parameters.Add(_param);

                    _dtable = Execute(_command);
                    recordCount = Convert.ToInt64(_param.Value);

                    if (_dtable.Rows.Count == 0)
                    {
                        _dtable.Rows.Add();
                    }

                    return _dtable;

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

        #region Contract
        /// <summary>
        /// Pages contracts filtered by contract type, entity, status and entity type through
        /// udp_CONTRACT_{client}_{vertical}_sel_paging. Here clientId shapes only the name, and
        /// businessVerticalId goes to the procedure as its own parameter.
        /// </summary>
        public DataTable GetAllContractsPaging(int clientId, int languageId, int verticalId, long businessVerticalId, int UserID, long contractTypeId, long entityId, long contractStatusId, string entityType,
                string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    DataTable _dtable;
                    string _sqlString = "";
                    _sqlString = String.Format("udp_CONTRACT_{0}_{1}_sel_paging", clientId, verticalId);
                    CheckEnterpriceConfiguration(_sqlString);

                    SqlCommand _command = new SqlCommand(_sqlString, m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.Add("@businessVerticalId", SqlDbType.Int).Value = businessVerticalId;
                    _command.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    _command.Parameters.Add("@ContractTypeID", SqlDbType.Int).Value = contractTypeId;
                    _command.Parameters.Add("@EntityId", SqlDbType.Int).Value = entityId;
                    _command.Parameters.Add("@ContractStatusId", SqlDbType.Int).Value = contractStatusId;
                    // entityType is sent as fixed-length Char. Since no size is declared, the size
                    // is inferred from the string's length.
                    _command.Parameters.Add("@EntityType", SqlDbType.Char).Value = entityType;
                    _command.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    _command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    _command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    SqlParameter _param = new SqlParameter();
                    _param.ParameterName = "@recordCount";
                    _param.Direction = ParameterDirection.Output;
                    _param.DbType = DbType.Int64;
                    _command.Parameters.Add(_param);

                    _dtable = Execute(_command);
                    recordCount = Convert.ToInt64(_param.Value);

                    if (_dtable.Rows.Count == 0)
                    {
                        // One blank row is added when no contract matches, so an empty page still
                        // reaches the caller with a row count of 1.
                        _dtable.Rows.Add();
                    }

                    return _dtable;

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

        #region Assets
        /// <summary>
        /// Pages assets under parentId through a per-client procedure. Unlike the lookup methods,
        /// parentId here is an int.
        /// </summary>
        public DataTable GetAllAssetsPaging(int clientId, int languageId, int verticalId, long businessVerticalId, int UserID, int parentId,
                string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    DataTable _dtable;
                    string _sqlString = "";
                    _sqlString = String.Format("udp_ASSET_{0}_{1}_sel_paging", clientId, verticalId);
                    CheckEnterpriceConfiguration(_sqlString);
                    SqlCommand _command = new SqlCommand(_sqlString, m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.Add("@businessVerticalId", SqlDbType.Int).Value = businessVerticalId;
                    _command.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    _command.Parameters.Add("@ParentID", SqlDbType.Int).Value = parentId;
                    _command.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    _command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    _command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    SqlParameter _param = new SqlParameter();
                    _param.ParameterName = "@recordCount";
                    _param.Direction = ParameterDirection.Output;
                    _param.DbType = DbType.Int64;
                    _command.Parameters.Add(_param);

                    _dtable = Execute(_command);
                    recordCount = Convert.ToInt64(_param.Value);

                    if (_dtable.Rows.Count == 0)
                    {
                        _dtable.Rows.Add();
                    }

                    return _dtable;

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

        #region Contract Assets and Services
        /// <summary>
        /// Pages the assets linked to a contract type and entity through a per-client procedure,
        /// and pads an empty page with one blank row like the other per-client listings.
        /// </summary>
        public DataTable GetAllContractAssetsPaging(int clientId, int languageId, int verticalId, int UserID, long contractTypeId, long entityId,
                string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    DataTable _dtable;
                    string _sqlString = "";
                    _sqlString = String.Format("udp_CONTRACTASSET_{0}_{1}_sel_paging", clientId, verticalId);
                    CheckEnterpriceConfiguration(_sqlString);

                    SqlCommand _command = new SqlCommand(_sqlString, m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    _command.Parameters.Add("@ContractTypeID", SqlDbType.Int).Value = contractTypeId;
                    _command.Parameters.Add("@EntityId", SqlDbType.Int).Value = entityId;
                    _command.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    _command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    _command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    SqlParameter _param = new SqlParameter();
                    _param.ParameterName = "@recordCount";
                    _param.Direction = ParameterDirection.Output;
                    _param.DbType = DbType.Int64;
                    _command.Parameters.Add(_param);

                    _dtable = Execute(_command);
                    recordCount = Convert.ToInt64(_param.Value);

                    if (_dtable.Rows.Count == 0)
                    {
                        _dtable.Rows.Add();
                    }

                    return _dtable;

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


        #region User Log List

        /// <summary>
        /// Reads the log entries for one record by sending TableName and ID as strings to
        /// sp_GetRecordLogbyID. It has no paging and no padding, so an empty result stays empty.
        /// </summary>
        public DataTable GetRecordLogByID(string TableName,string  ID)
        {
            try
            {
                if (OpenConnection() == true)
                {

                    SqlCommand _command = new SqlCommand(String.Format("[sp_GetRecordLogbyID]"), m_dbConnection);
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.Add("@TableName", SqlDbType.VarChar).Value = TableName;
                    _command.Parameters.Add("@ID", SqlDbType.VarChar).Value = ID;


                    // Execute's table is returned as produced, with no row added.
                    DataTable _dtable = Execute(_command);


                    return _dtable;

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



        #region Commission Budget Plan Implementation

        /// <summary>
        /// Saves one monthly commission budget plan by passing each field of objData to
        /// udp_InsertMonthlyCommissionPIBudgetPlan. Returns the first column of the first row the
        /// procedure selects, converted to int, or 0 when the connection does not open.
        /// </summary>
        public int SaveMonthlyCommissionBudgetPlans(BudgetPlans objData)
        {
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand _command = new SqlCommand("udp_InsertMonthlyCommissionPIBudgetPlan", m_dbConnection)
                    {
                        CommandType = CommandType.StoredProcedure
                    };

                    // objData is first dereferenced here, so a null argument throws
                    // NullReferenceException inside the try. The exception is rethrown, and the
                    // connection still closes.
                    _command.Parameters.Add("@ID", SqlDbType.Int).Value = objData.ID;
                    _command.Parameters.Add("@PIServiceTypeId_PI_TblMasterServiceType", SqlDbType.BigInt).Value = objData.PIServiceTypeId_PI_TblMasterServiceType;
                    _command.Parameters.Add("@ServiceTypeId_CH_tblMastServiceType", SqlDbType.BigInt).Value = objData.ServiceTypeId_CH_tblMastServiceType;
                    _command.Parameters.Add("@ID_PI_Establishment", SqlDbType.Int).Value = objData.ID_PI_Establishment;
                    _command.Parameters.Add("@ID_PI_Cluster", SqlDbType.Int).Value = objData.ID_PI_Cluster;
                    _command.Parameters.Add("@Month", SqlDbType.Int).Value = objData.Month;
                    _command.Parameters.Add("@Year", SqlDbType.Int).Value = objData.Year;
                    _command.Parameters.Add("@Quarter", SqlDbType.NVarChar).Value = objData.Quarter;
                    _command.Parameters.Add("@CommisionPlan", SqlDbType.NVarChar).Value = objData.CommisionPlan;
                    _command.Parameters.Add("@CreationDate", SqlDbType.DateTime).Value = objData.CreationDate;
                    _command.Parameters.Add("@CreatedUserId", SqlDbType.Int).Value = objData.CreatedUserId;
                    _command.Parameters.Add("@ModifiedDate", SqlDbType.DateTime).Value = objData.ModifiedDate;
                    _command.Parameters.Add("@ModifiedUserId", SqlDbType.Int).Value = objData.ModifiedUserId;

                    // ExecuteScalar yields null when the procedure returns no rows, and
                    // Convert.ToInt32 turns null into 0, the same value as the no-connection case.
                    // A NULL in that cell comes back as DBNull and makes Convert.ToInt32 throw
                    // InvalidCastException.
                    return Convert.ToInt32(_command.ExecuteScalar());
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



        #endregion
    }
}

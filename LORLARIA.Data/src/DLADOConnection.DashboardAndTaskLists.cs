/*
 * Each method runs one named stored procedure on the class's shared connection and hands back the
 * rows for task lists, inspection and activity listings, dashboards, lookups, bulk schedules and
 * workflow definitions. Every call follows the same pattern: it opens the connection, builds a
 * procedure command with typed parameters, runs it, and closes the connection in a finally block
 * whether the call returns or throws. The paged methods add a bigint output parameter named
 * @recordCount and copy its value into the caller's ref argument after the rows are read. Several
 * methods build a client- and vertical-specific procedure name and fall back to a shared name when
 * CheckEnterpriceSPExits reports the specific one absent. Because the connection and the adapter
 * are instance fields, calls on one instance must run one at a time, or one call's finally block
 * can close the connection another is still using.
 */
using PI.BusinessEntities;
using PI.FileService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;

namespace LORLARIA.Data
{
    public partial class DLADOConnection : BaseData
    {

        #region public Methods



        public DataTable GetInspectionReviewallActivityDetails(int clientId, long id_BusinessVertical, long projectID, string filterCondition, int pageSize, int pageIndex, long ActivityID)
        {
            try
            {
                // When OpenConnection returns false the method returns null rather than an empty
                // table. Callers must check for null before reading rows, and the finally block
                // still runs CloseConnection.
                if (this.OpenConnection())
                {
                    // The format string has no placeholders, so string.Format returns the
                    // procedure name unchanged.
                    string spName = string.Format("udp_ReviewAllInputs");

                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = ActivityID;
                    // Both id_BusinessVertical and projectID are long but are sent as 32-bit Int
                    // parameters. Their values must fit in an int, because a larger value cannot
                    // be converted to the parameter type when the command runs.
                    command.Parameters.Add("@businessverticalId", SqlDbType.Int).Value = id_BusinessVertical;
                    command.Parameters.Add("@ProjectID", SqlDbType.Int).Value = projectID;
                    command.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = filterCondition;
                    // This method has no arguments for the extra where and sort clauses, so fixed
                    // empty strings are sent for @strWhere and @strSort.
                    command.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = "";
                    command.Parameters.Add("@strSort", SqlDbType.NVarChar).Value = "";
                    command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    // The int page index is sent as BigInt, which widens it without any loss.
                    command.Parameters.Add("@pageIndex", SqlDbType.BigInt).Value = pageIndex;


                    DataTable dTable = Execute(command);

                    return dTable;
                }
                return null;
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller unchanged in type, and the finally
                // block below still runs.
                throw ex;
            }
            finally
            {
                // Runs after the return in the try block as well as after a rethrow, so the
                // connection is closed on every path, including the one where opening failed.
                this.CloseConnection();
            }

        }


        /// <summary>
        /// Returns the employee ids linked to one activity from udp_getEmployeeIds. The call is
        /// unpaged and has no output count, and it returns null when the connection cannot be
        /// opened.
        /// </summary>
        public DataTable GetAllEmployeeIds(long ActivityID)
        {
            try
            {
                if (this.OpenConnection())
                {
                    string spName = string.Format("udp_getEmployeeIds");

                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ActivityID", SqlDbType.BigInt).Value = ActivityID;

                    return Execute(command);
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
        /// This method returns task List based on given filters.
        /// </summary>
        /// <param name="clientId">clientId</param>
        /// <param name="languageId">languageId</param>
        /// <param name="verticalId">verticalId</param>
        /// <param name="UserID">UserID</param>
        /// <param name="strWhere">strWhere</param>
        /// <param name="commonFilter">commonFilter</param>
        /// <param name="strSort">strSort</param>
        /// <param name="strGroupBy">strGroupBy</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <returns>Datatable</returns>
        public DataSet GetTaskListByProjectId(int clientId, int languageId, int verticalId, int UserID, string strWhere, string commonFilter, string strSort, string strGroupBy, int pageSize, int pageIndex,long ID_BusinessVerticals,
            ref long recordCount)
        {
            // Unlike the other paged methods, this one returns a DataSet, so every result set the
            // procedure produces is kept as its own table instead of being reduced to one
            // DataTable.
            try
            {
                if (this.OpenConnection())
                {
                    string spName = "";
                    // The name carries the client and vertical ids. For example, clientId 12 and
                    // verticalId 3 give udp_GetTaskListByProjectId_12_3_sel_paging. There is no
                    // fallback to a shared name here, so a procedure with that exact name must be
                    // reachable.
                    spName = string.Format("udp_GetTaskListByProjectId_{0}_{1}_sel_paging", clientId, verticalId);
                    CheckEnterpriceConfiguration(spName);               
                    
                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    // Stored procedure parameters are bound by name, so the order of these Add
                    // calls does not have to match the order the procedure declares them in.
                    command.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = ID_BusinessVerticals;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@userId", SqlDbType.Int).Value = UserID;
                    command.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = commonFilter;
                    command.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = strWhere;
                    command.Parameters.Add("@strSort", SqlDbType.NVarChar).Value = strSort;
                    command.Parameters.Add("@strGroupBy", SqlDbType.NVarChar).Value = strGroupBy;
                    command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    // @recordCount is an output parameter with DbType.Int64, which maps to bigint.
                    // The procedure writes the total number of matching rows into it, not just the
                    // rows on this page.
                    SqlParameter oParam = new SqlParameter();
                    oParam.ParameterName = "@recordCount";

                    oParam.DbType = DbType.Int64;
                    oParam.Direction = ParameterDirection.Output;
                    command.Parameters.Add(oParam);

                    // This method fills its own adapter instead of calling Execute. The new
                    // adapter replaces whatever the shared m_daAdapt field held before, and it is
                    // disposed a few lines below.
                    DataSet dataSet = new DataSet();
                    command.Connection = this.m_dbConnection;
                    this.m_daAdapt = new SqlDataAdapter(command);
                    this.m_daAdapt.Fill(dataSet);
                    // Disposing the command and adapter does not clear the SqlParameter object, so
                    // the output value can still be read from oParam afterwards.
                    command.Dispose();
                    this.m_daAdapt.Dispose();
                    // The output value is read only after Fill has consumed every result set,
                    // because SQL Server sends output parameters after the rows. If the procedure
                    // leaves @recordCount unset, the value is DBNull and Convert.ToInt64 throws.
                    recordCount = Convert.ToInt64(oParam.Value);
                    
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
        /// Returns one page of bulk schedule rows from the fixed procedure udp_GetBulkSchdule.
        /// IsClosedBulkSchedule is sent as a bit, so it selects between open and closed schedules
        /// inside the procedure, and the total count comes back through recordCount.
        /// </summary>
        public DataTable GetBulkSchedule(int clientId, int languageId, int verticalId, int UserID, string strWhere, string commonFilter, int pageSize, int pageIndex, long ID_BusinessVerticals,
            bool IsClosedBulkSchedule, ref long recordCount)
        {
            try
            {
                if (this.OpenConnection())
                {
                    string spName = "";
                    spName = string.Format("udp_GetBulkSchdule");
                    // CheckEnterpriceConfiguration is called with the fixed name before the
                    // command is built, which is the same order every configured method in this
                    // class uses.
                    CheckEnterpriceConfiguration(spName);

                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    command.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = commonFilter;
                    command.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = strWhere;
                    command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    command.Parameters.Add("@IsClosedBulkSchedule", SqlDbType.Bit).Value = IsClosedBulkSchedule;
                    command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    command.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = ID_BusinessVerticals;

                    SqlParameter oParam = new SqlParameter();
                    oParam.ParameterName = "@recordCount";

                    oParam.DbType = DbType.Int64;
                    oParam.Direction = ParameterDirection.Output;
                    command.Parameters.Add(oParam);

                    // Execute runs the command before recordCount is read, so the output value the
                    // procedure set is available by the time it is converted below.
                    DataTable dTable = Execute(command);
                    recordCount = Convert.ToInt64(oParam.Value);

                    return dTable;
                }
                // Like the other paged methods, a failed open returns null and leaves the caller's
                // recordCount untouched.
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
        /// This method returns Inspection List based on given filters.
        /// </summary>
        public DataTable GetMyInspectionDetails(int clientId, int languageId, int verticalId, int UserID, int InspectorID, bool myInspections, string strWhere,
            string commonFilter, string strSort, string strGroupBy, string status, bool IsShowClosedInspection, bool ShowDownloadedInspection, int pageSize, int pageIndex, long ID_BusinessVerticals, ref long recordCount, bool ISBO = false)
        {
            // The procedure name is chosen in two steps: first the back-office or normal family,
            // then the client-specific or shared variant.
            try
            {
                if (this.OpenConnection())
                {
                    string spName = "";
                    // ISBO defaults to false, so callers that omit it get the normal listing. For
                    // example, clientId 7, verticalId 2 and ISBO true give
                    // udp_GetMyInspections_BO_7_2_sel_paging.
                    if (ISBO)
                    {
                        spName = string.Format("udp_GetMyInspections_BO_{0}_{1}_sel_paging", clientId, verticalId);
                    }
                    else
                    {
                        spName = string.Format("udp_GetMyInspections_{0}_{1}_sel_paging", clientId, verticalId);
                    }
                    // When the client-specific procedure is reported absent, the shared procedure
                    // of the same family is used instead. In the example above that is
                    // udp_GetMyInspections_BO_sel_paging.
                    if (!CheckEnterpriceSPExits(spName))
                    {
                        if (ISBO)
                        {
                            // This format string has no placeholders, so the clientId and
                            // verticalId arguments are ignored and the shared name comes out
                            // unchanged.
                            spName = string.Format("udp_GetMyInspections_BO_sel_paging", clientId, verticalId);
                        }
                        else
                        {
                            spName = string.Format("udp_GetMyInspections_sel_paging", clientId, verticalId);
                        }
                        // Only the fallback path calls CheckEnterpriceConfiguration. When the
                        // client-specific procedure exists, the command is built straight from its
                        // name.
                        CheckEnterpriceConfiguration(spName);
                    }
                    
                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    command.Parameters.Add("@InspectorID", SqlDbType.Int).Value = InspectorID;
                    command.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = commonFilter;
                    command.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = strWhere;
                    command.Parameters.Add("@strSort", SqlDbType.NVarChar).Value = strSort;
                    command.Parameters.Add("@strGroupBy", SqlDbType.NVarChar).Value = strGroupBy;
                    command.Parameters.Add("@status", SqlDbType.NVarChar).Value = status;
                    command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    // The two bool flags are sent as Int-typed parameters, so the procedure
                    // receives them as integers rather than as bit values.
                    command.Parameters.Add("@IsShowClosedInspection", SqlDbType.Int).Value = IsShowClosedInspection;
                    command.Parameters.Add("@ShowDownloadedInspection", SqlDbType.Int).Value = ShowDownloadedInspection;
                    // @recordCount is added after this line, so it is the last parameter in the
                    // collection, though binding is by name either way.
                    command.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = ID_BusinessVerticals;

                    SqlParameter oParam = new SqlParameter();
                    oParam.ParameterName = "@recordCount";

                    oParam.DbType = DbType.Int64;
                    oParam.Direction = ParameterDirection.Output;
                    command.Parameters.Add(oParam);

                    DataTable dTable = Execute(command);
                    // The total count of matching inspections, not the size of this page, is
                    // copied into the caller's ref argument.
                    recordCount = Convert.ToInt64(oParam.Value);

                    return dTable;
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
        /// This method returns Inspection list for given user based on different filters in IPAD.
        /// </summary>
        /// <param name="clientId">clientId</param>
        /// <param name="languageId">languageId</param>
        /// <param name="verticalId">verticalId</param>
        /// <param name="userId">userId</param>
        /// <param name="strWhere">strWhere</param>
        /// <param name="commonFilter">commonFilter</param>
        /// <param name="strSort">strSort</param>
        /// <param name="strGroupBy">strGroupBy</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <returns>datatable</returns>
        public DataTable GetAllInspectionActivityList(int clientId, int languageId, int verticalId, int userId, int inspectorId, string strWhere,
            string commonFilter, string strSort, string strGroupBy, string status, bool isShowClosedActivity, int pageSize, int pageIndex, long id_BusinessVerticals, ref long recordCount)
        {
            // This method follows the same two-step naming as the inspection listing, but it has
            // only one family of names.
            try
            {
                if (this.OpenConnection())
                {
                    string spName = "";
                    // For example, clientId 5 and verticalId 1 give
                    // udp_GetAllInspectionActivityListing_5_1_sel_paging.
                    spName = string.Format("udp_GetAllInspectionActivityListing_{0}_{1}_sel_paging", clientId, verticalId);

                    if (!CheckEnterpriceSPExits(spName))                    
                    {
                        // The shared fallback name carries an _IPAD part that the client-specific
                        // pattern does not have, so the two names differ by more than the id
                        // suffix.
                        spName = "udp_GetAllInspectionActivityListing_IPAD_sel_paging";
                       
                        CheckEnterpriceConfiguration(spName);
                    }
                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                  
                    command.CommandType = CommandType.StoredProcedure;                  
                    command.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = id_BusinessVerticals;                   
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    command.Parameters.Add("@inspectorId", SqlDbType.Int).Value = inspectorId;
                    command.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = commonFilter;
                    command.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = strWhere;
                    command.Parameters.Add("@strSort", SqlDbType.NVarChar).Value = strSort;
                    command.Parameters.Add("@strGroupBy", SqlDbType.NVarChar).Value = strGroupBy;
                    command.Parameters.Add("@status", SqlDbType.NVarChar).Value = status;
                    command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    // The closed-activity flag is sent as an Int parameter, like the flags in the
                    // inspection listing.
                    command.Parameters.Add("@isShowClosedActivity", SqlDbType.Int).Value = isShowClosedActivity;

                    SqlParameter oParam = new SqlParameter();                                            
                    oParam.ParameterName = "@recordCount";
                    
                    oParam.DbType = DbType.Int64;
                    oParam.Direction = ParameterDirection.Output;
                    command.Parameters.Add(oParam);

                    DataTable dTable = Execute(command);
                    // The total count of matching activities is copied out only after Execute has
                    // returned the page of rows.
                    recordCount = Convert.ToInt64(oParam.Value);

                    return dTable;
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
        /// Returns the checklist lookup rows for one user and client from
        /// udp_GetUserChecklistLookUp. The call is unpaged and returns null when the connection
        /// cannot be opened.
        /// </summary>
        public DataTable GetUserChecklistLookUp(int clientId, int userId)
        {
            try
            {
                if (this.OpenConnection())
                {
                    string spName = "";
                    spName = string.Format("udp_GetUserChecklistLookUp");
                    CheckEnterpriceConfiguration(spName);

                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@clientID", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@UserID", SqlDbType.Int).Value = userId;
                    return Execute(command);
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
        /// This method returns Inspection list for given user based on different filters in IPAD.
        /// </summary>
        /// <param name="clientId">clientId</param>
        /// <param name="languageId">languageId</param>
        /// <param name="verticalId">verticalId</param>
        /// <param name="strWhere">strWhere</param>
        /// <param name="commonFilter">commonFilter</param>
        /// <param name="strSort">strSort</param>
        /// <param name="strGroupBy">strGroupBy</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <returns>datatable</returns>
        public DataTable GetDashboardDetails(int clientId, int languageId, int verticalId, int UserID, int InspectorID, bool myInspections, string strWhere,
            string commonFilter, string strSort, string strGroupBy, string status, bool IsShowClosedInspection, bool ShowDownloadedInspection, int pageSize, int pageIndex, long ID_BusinessVerticals, long attributesFamilyId, ref long recordCount)
        {
            // The dashboard inspection list takes the same filter and paging arguments as
            // GetMyInspectionDetails but uses a different pair of procedures.
            try
            {
                if (this.OpenConnection())
                {
                    string spName = "";
                    // This client-specific name has no _sel_paging suffix. For example, clientId 4
                    // and verticalId 9 give udp_Dashboard_InspectionsList_IPAD_4_9.
                    spName = string.Format("udp_Dashboard_InspectionsList_IPAD_{0}_{1}",clientId,verticalId);

                    if (!CheckEnterpriceSPExits(spName))
                    {
                        // Used when CheckEnterpriceSPExits reports the client-specific dashboard
                        // procedure absent, and only then checked with
                        // CheckEnterpriceConfiguration.
                        spName = "udp_Dashboard_InspectionsList_IPAD";
                        CheckEnterpriceConfiguration(spName);
                    }

                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    command.Parameters.Add("@InspectorID", SqlDbType.Int).Value = InspectorID;
                    command.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = commonFilter;
                    command.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = strWhere;
                    command.Parameters.Add("@strSort", SqlDbType.NVarChar).Value = strSort;
                    command.Parameters.Add("@strGroupBy", SqlDbType.NVarChar).Value = strGroupBy;
                    command.Parameters.Add("@status", SqlDbType.NVarChar).Value = status;
                    command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    command.Parameters.Add("@IsShowClosedInspection", SqlDbType.Int).Value = IsShowClosedInspection;
                    command.Parameters.Add("@ShowDownloadedInspection", SqlDbType.Int).Value = ShowDownloadedInspection;
                    command.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = ID_BusinessVerticals;

                    SqlParameter oParam = new SqlParameter();
                    oParam.ParameterName = "@recordCount";

                    oParam.DbType = DbType.Int64;
                    oParam.Direction = ParameterDirection.Output;
                    command.Parameters.Add(oParam);
                  
                    DataTable dTable = Execute(command);                    
                    // recordCount receives the total matching count from the procedure, so a
                    // caller can compute the number of pages from it and pageSize.
                    recordCount = Convert.ToInt64(oParam.Value);

                    return dTable;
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
        /// Builds the activity dashboard from udp_Dashboard_ActivityList_IPAD_{client}_{vertical},
        /// falling back to the shared udp_Dashboard_ActivityList_IPAD when the client-specific
        /// procedure is reported absent.
        /// </summary>
        public DataTable GetActivityDashboardDetails(int clientId, int languageId, int verticalId, int UserID, int InspectorID, bool myInspections, string strWhere,
            string commonFilter, string strSort, string strGroupBy, string status, bool IsShowClosedInspection, bool ShowDownloadedInspection, int pageSize,
            int pageIndex, long ID_BusinessVerticals, ref long recordCount)
        {
            try
            {
                if (this.OpenConnection())
                {
                    string spName = "";
                    spName = string.Format("udp_Dashboard_ActivityList_IPAD_{0}_{1}", clientId, verticalId);

                    if (!CheckEnterpriceSPExits(spName))
                    {
                        spName = "udp_Dashboard_ActivityList_IPAD";
                        CheckEnterpriceConfiguration(spName);
                    }

                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = ID_BusinessVerticals;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    command.Parameters.Add("@InspectorID", SqlDbType.Int).Value = InspectorID;
                    command.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = commonFilter;
                    command.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = strWhere;
                    command.Parameters.Add("@strSort", SqlDbType.NVarChar).Value = strSort;
                    command.Parameters.Add("@strGroupBy", SqlDbType.NVarChar).Value = strGroupBy;
                    command.Parameters.Add("@status", SqlDbType.NVarChar).Value = status;
                    command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    // The argument named IsShowClosedInspection is the one sent as
                    // @isShowClosedActivity, so it controls closed activities in this procedure.
                    command.Parameters.Add("@isShowClosedActivity", SqlDbType.Int).Value = IsShowClosedInspection;
                    

                    SqlParameter oParam = new SqlParameter();
                    oParam.ParameterName = "@recordCount";

                    oParam.DbType = DbType.Int64;
                    oParam.Direction = ParameterDirection.Output;
                    command.Parameters.Add(oParam);

                    DataTable dTable = Execute(command);
                    // As in the other dashboards, the count comes from the output parameter once
                    // Execute has returned.
                    recordCount = Convert.ToInt64(oParam.Value);

                    return dTable;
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
        /// This method returns entity product lookup for given client.
        /// </summary>
        /// <param name="clientId">clientId</param>
        /// <returns>datatable</returns>
        public DataTable GetUserEntityProductLookUp(int clientId)
        {
            // The lookup is scoped only by clientId, so every user of one client receives the same
            // entity product rows.
            try
            {
                if (this.OpenConnection())
                {
                    string spName = "";
                    spName = string.Format("udp_GetUserEntityProductLookUp");
                    CheckEnterpriceConfiguration(spName);

                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@clientID", SqlDbType.Int).Value = clientId;

                    // Returns whatever Execute produces directly, with no post-processing of the
                    // rows.
                    return Execute(command);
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
        /// This method returns list of lookup tables with filter condition
        /// </summary>
        /// <param name="clientId">clientId</param>
        /// <param name="verticalId">verticalId</param>
        /// <param name="userId">userId</param>
        /// <param name="tableCode">tableCode</param>
        /// <returns>datatable</returns>
        public DataTable GetSyncListByTableCode(int clientId, int verticalId, int userId, string tableCode)
        {
            // One fixed procedure serves every lookup table, and tableCode tells it which table's
            // rows to return for the client, vertical and user.
            try
            {
                if (this.OpenConnection())
                {
                    string spName = "";
                    spName = string.Format("udp_GetSyncReferenceByTableCode");
                    CheckEnterpriceConfiguration(spName);

                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@clientID", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@UserID", SqlDbType.Int).Value = userId;
                    command.Parameters.Add("@verticalID", SqlDbType.Int).Value = verticalId;
                    // No size is set on this NVarChar parameter, so SqlClient infers the size from
                    // the length of the tableCode value.
                    command.Parameters.Add("@tableCode", SqlDbType.NVarChar).Value = tableCode;

                    return Execute(command);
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
        /// Returns only a count, never rows. A failed open, a zero count or a negative count all
        /// come back as 0.
        /// </summary>
        public Int64 GetMyInspectionDetailsCount(int clientId, int languageId, int verticalId, int UserID, long businessverticalId, string strWhere)
        {
            try
            {

                if (this.OpenConnection())
                {
                    string spName = string.Format("udp_GetMyInspectionsListCount");
                    CheckEnterpriceConfiguration(spName);

                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);

                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    command.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = businessverticalId;
                    command.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = strWhere;

                    SqlParameter recordCount = new SqlParameter();
                    recordCount.ParameterName = "@recordCount";

                    recordCount.DbType = DbType.Int64;
                    recordCount.Direction = ParameterDirection.Output;
                    command.Parameters.Add(recordCount);

                    // The rows Execute returns are discarded, because only the @recordCount output
                    // value is used.
                    Execute(command);
                    Int64 iCount = Convert.ToInt64(recordCount.Value);
                    // For example, an output value of 25 is returned as is, while 0 or any
                    // negative value falls through to the final return 0.
                    if (iCount > 0)
                    {
                        return iCount;
                    }
                }
                // Reached both when the count is not positive and when OpenConnection returned
                // false.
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
        /// Returns one page of entity lookup rows from udp_EntityLookup, filtered by a single
        /// filter string rather than separate where and sort clauses.
        /// </summary>
        public DataTable GetEntityListPaging(int clientId, int languageId, int verticalId, int userId, long entityId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (this.OpenConnection())
                {
                    string spName = "";
                    spName = string.Format("udp_EntityLookup");
                    CheckEnterpriceConfiguration(spName);

                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@userId ", SqlDbType.Int).Value = userId;
                    command.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    // entityId is long but is sent as a 32-bit Int, so its value must fit in an
                    // int for the command to run.
                    command.Parameters.Add("@entityId", SqlDbType.Int).Value = entityId;
                    command.Parameters.Add("@filterCondition", SqlDbType.NVarChar).Value = filterCondition;
                    command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    SqlParameter oParam = new SqlParameter();    
                    oParam.ParameterName = "@recordCount";
                    
                    oParam.DbType = DbType.Int64;
                    oParam.Direction = ParameterDirection.Output;
                    command.Parameters.Add(oParam);

                    DataTable dTable = Execute(command);
                    // The total count of matching entities is copied out after the page has been
                    // read.
                    recordCount = Convert.ToInt64(oParam.Value);

                    return dTable;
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
        /// Returns the task types available for one product from udp_GetTaskTypeByProductId, with
        /// no paging or count.
        /// </summary>
        public DataTable GetTaskTypeByProductId(int userId, long productId)
        {
            try
            {
                if (this.OpenConnection())
                {
                    string spName = "";
                    spName = string.Format("udp_GetTaskTypeByProductId");
                    CheckEnterpriceConfiguration(spName);

                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    // The int userId is sent as BigInt, which widens it without any loss.
                    command.Parameters.Add("@userId", SqlDbType.BigInt).Value = userId;
                    command.Parameters.Add("@productId", SqlDbType.BigInt).Value = productId;
                    return Execute(command);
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
        /// Serves the mobile task list, reading from a client- and vertical-specific procedure with
        /// no shared fallback.
        /// </summary>
        public DataTable GetTaskListPaging(long ID_BusinessVerticals, int clientId, int languageId, int verticalId, int UserID, string strWhere,
            string commonFilter, string strSort, string strGroupBy, bool myInspections, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (this.OpenConnection())
                {
                    // For example, clientId 3 and verticalId 8 give
                    // udp_GetAllTaskList_MOB_3_8_sel_paging.
                    string spName = string.Format("udp_GetAllTaskList_MOB_{0}_{1}_sel_paging", clientId, verticalId);
                    CheckEnterpriceConfiguration(spName);


                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@userId", SqlDbType.Int).Value = UserID;
                    command.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = commonFilter;
                    command.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = strWhere;
                    command.Parameters.Add("@strSort", SqlDbType.NVarChar).Value = strSort;
                    command.Parameters.Add("@strGroupBy", SqlDbType.NVarChar).Value = strGroupBy;
                    command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    // This method always sends 0 for @isExternalUser, so callers cannot choose the
                    // external-user variant through it.
                    command.Parameters.Add("@isExternalUser", SqlDbType.Int).Value = 0;
                    command.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = ID_BusinessVerticals;

                    SqlParameter oParam = new SqlParameter();
                    oParam.ParameterName = "@recordCount";

                    oParam.DbType = DbType.Int64;
                    oParam.Direction = ParameterDirection.Output;
                    command.Parameters.Add(oParam);

                    DataTable dTable = Execute(command);
                    // The total count of matching tasks is copied into recordCount after Execute
                    // returns.
                    recordCount = Convert.ToInt64(oParam.Value);

                    return dTable;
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
        /// Returns one page of the sub-tasks under one task from the fixed procedure
        /// udp_GetAllSubTaskList_sel_Paging.
        /// </summary>
        public DataTable GetSubTaskListPaging(long ID_BusinessVerticals, int taskID, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                if (this.OpenConnection())
                {
                 
                    string spName = "udp_GetAllSubTaskList_sel_Paging";
                    CheckEnterpriceConfiguration(spName);


                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    // ID_BusinessVerticals is long but is sent as a 32-bit Int, so its value must
                    // fit in an int.
                    command.Parameters.Add("@BusinessVerticalId", SqlDbType.Int).Value = ID_BusinessVerticals;
                    command.Parameters.Add("@TaskId", SqlDbType.Int).Value = taskID;
                    command.Parameters.Add("@filterCondition", SqlDbType.NVarChar).Value = filterCondition;
                    command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                                       
                    SqlParameter oParam = new SqlParameter();
                    oParam.ParameterName = "@recordCount";

                    oParam.DbType = DbType.Int64;
                    oParam.Direction = ParameterDirection.Output;
                    command.Parameters.Add(oParam);

                    DataTable dTable = Execute(command);
                    // The total count of matching sub-tasks is copied into recordCount after the
                    // page is read.
                    recordCount = Convert.ToInt64(oParam.Value);

                    return dTable;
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
        /// Returns one page of workflow definitions for a product from udp_bpmDefintion_sel_paging.
        /// The command is built straight from the fixed name, with no existence or configuration
        /// check.
        /// </summary>
        public DataTable GetAllBPMDefintion(int clientId, int languageId, int verticalId, int UserID,string FilterCondition, int pageSize, int pageIndex, 
            int ProductID,ref long recordCount)
        {
            try
            {
                if (this.OpenConnection())
                {
                    string spName = string.Format("udp_bpmDefintion_sel_paging");
                    SqlCommand command = new SqlCommand(spName, this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    // Unlike the listing methods above, this one sends languageId and verticalId
                    // to the procedure as parameters.
                    command.Parameters.Add("@languageId", SqlDbType.Int).Value = languageId;
                    command.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    command.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;                   
                    // The filter is sent with SqlDbType.Text rather than NVarChar, so it travels
                    // as a non-Unicode large text value.
                    command.Parameters.Add("@filterCondition", SqlDbType.Text).Value = FilterCondition;
                    command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    command.Parameters.Add("@ProductID", SqlDbType.Int).Value = ProductID;

                    SqlParameter oParam = new SqlParameter();
                    oParam.ParameterName = "@recordCount";

                    oParam.DbType = DbType.Int64;
                    oParam.Direction = ParameterDirection.Output;
                    command.Parameters.Add(oParam);

                    DataTable dTable = Execute(command);
                    // The total count of matching definitions is copied into the caller's ref
                    // argument after the page has been read.
                    recordCount = Convert.ToInt64(oParam.Value);

                    return dTable;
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
        #endregion
    }
}

/*
 * Reads report, chart, lookup and dashboard data from SQL Server for the DLADOConnection partial
 * class. Every public method follows the same pattern: open the instance connection m_dbConnection
 * through OpenConnection, build a SqlCommand, bind parameters, run it through Execute or a
 * SqlDataAdapter, and close the connection in a finally block. Most commands are stored
 * procedures, and several procedure names are composed from clientId and verticalId and passed to
 * CheckEnterpriceConfiguration first. When OpenConnection returns false, the methods return null,
 * or 0 for the count methods. Paged lookups also copy a total from the @recordCount output
 * parameter into a ref argument, and some grid methods add a blank row when the result is empty.
 */
#region "NameSpaces"

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using LORLARIA.Entity;

#endregion

namespace LORLARIA.Data
{
    /// <summary>
    /// This class provides common Database methods
    /// </summary>
    public partial class DLADOConnection: BaseData
    {
        /// <summary>
        ///  Get data for plan parameters chart for PI budget plan executions
        /// </summary>
        /// <returns></returns>
        public DataTable GetPIBudgetPlanValuesByID(int userId, int ID_PI_BudgetPlan)
        {
            // Runs udp_GetPIBudgetPlanValues for one budget plan and user and hands back the table
            // Execute builds. A null result means OpenConnection reported failure. An exception
            // from any step propagates after the finally block has closed the connection.
            try
            {
                DataTable dtGrid;

                if (this.OpenConnection())
                {
                    // string.Format with no placeholders returns its argument unchanged, so the
                    // command text is just the bracketed procedure name, which SQL Server reads as
                    // a quoted identifier.
                    SqlCommand cmd = new SqlCommand(string.Format("[udp_GetPIBudgetPlanValues]"), this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;

                    // The integer plan id is bound to a VarChar parameter, so the procedure
                    // receives its text form; for example, 15 arrives as '15'.
                    cmd.Parameters.Add("@ID_PI_BUDGETPLAN", SqlDbType.VarChar).Value = ID_PI_BudgetPlan;
                    cmd.Parameters.Add("@userId", SqlDbType.Int).Value = userId;

                    // The table from Execute is returned without padding, unlike the grid methods
                    // further down, so a plan with no values gives a table with zero rows.
                    dtGrid = Execute(cmd);

                    return dtGrid;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on every exit path, including after the return inside the if block and
                // after a rethrow, so the connection is not left open between calls.
                this.CloseConnection();
            }
        }


        /// <summary>
        ///  Get data for plan parameters chart for PI budget plan executions
        /// </summary>
        /// <returns></returns>
        public DataTable GetMonthlyCommissionPIBudgetPlanValues(int Year, int Month)
        {
            // Same shape as the budget plan lookup, but it filters by calendar period rather than
            // by plan and is not tied to a user.
            try
            {
                DataTable dtGrid;

                if (this.OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand(string.Format("[udp_GetMothlyCommissionPIBudgetPlanValues]"), this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@Year", SqlDbType.Int).Value = Year;
                    // Month is sent as given with no range check on this side, so values such as 0
                    // or 13 reach the procedure unchanged.
                    cmd.Parameters.Add("@Month", SqlDbType.Int).Value = Month;

                    dtGrid = Execute(cmd);

                    return dtGrid;
                }
                else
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

        #region Get Object By Dynamic ReferenceId

        /// <summary>
        /// This method retrieves the object based on ReferenceID.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="languageId"></param>
        /// <param name="verticalId"></param>
        /// <param name="UserID"></param>
        /// <param name="referenceId"></param>
        /// <returns>Returns the object data matching current parameters</returns>
        public DataTable GetObjectByDynamicReferenceId(int clientId, int languageId, int verticalId, int UserID, string referenceId)
        {
            // Builds a procedure name specific to the client and vertical, then fetches the object
            // rows that match referenceId for the given user.
            try
            {
                DataTable dtGrid;
                string procedureName = "";
                if (this.OpenConnection())
                {
                    // For example, clientId 4 and verticalId 2 give
                    // udp_OBJECT_4_2_sel_ReferenceId, so each client and vertical pair needs its
                    // own procedure of that shape in the database.
                    procedureName = String.Format("udp_OBJECT_{0}_{1}_sel_ReferenceId", clientId, verticalId);
                    // The composed name goes through CheckEnterpriceConfiguration before the
                    // SqlCommand is created, so whatever that call does with the name happens
                    // ahead of execution.
                    this.CheckEnterpriceConfiguration(procedureName);

                    SqlCommand cmd = new SqlCommand(procedureName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    // referenceId is bound as a parameter value, so its text reaches the procedure
                    // as data and is not spliced into the command.
                    cmd.Parameters.Add("@referenceId", SqlDbType.VarChar).Value = referenceId;

                    dtGrid = Execute(cmd);

                    //Add an empty row so that the DataReader's HasRows property returns a true value. Otherwise GridView will not show an empty row
                    if (dtGrid.Rows.Count == 0)
                    {
                        dtGrid.Rows.Add();
                    }
                    // When the procedure returned nothing, the caller gets a table with one row
                    // whose columns are all DBNull, so a Rows.Count of 1 does not by itself mean a
                    // match was found.
                    return dtGrid;
                }
                else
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

        #region Get Data for Data Source Control Query
        /// <summary>
        /// This method retrieves the Coutnries/ Cities / Requests / Sites / Stores data 
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="languageId"></param>
        /// <param name="verticalId"></param>
        /// <param name="UserId"></param>
        /// <param name="filtercondition"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <param name="recordCount"></param>
        /// <returns>Returns Countries/ Cities / Requests / Sites / Stores</returns>
        public DataTable GetCustomEntityLookupPaging(int clientId, int languageId, int verticalId, int UserId, string filtercondition, int pagesize, int pageindex, ref long recordCount)
        {
            // Pages through the custom entity lookup for one client and vertical. The procedure
            // receives a filter string, page size and page index and returns one page of rows. It
            // reports a count through @recordCount, which is copied into the caller's ref
            // argument.
            try
            {
                DataTable dtLookup;
                if (this.OpenConnection())
                {
                    string procedureName = "";
                    // For example, clientId 4 and verticalId 2 resolve to
                    // sp_CustomEntityLookup_4_2.
                    procedureName = String.Format("sp_CustomEntityLookup_{0}_{1}", clientId, verticalId);
                    this.CheckEnterpriceConfiguration(procedureName);
                    SqlCommand cmd = new SqlCommand(procedureName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@userId", SqlDbType.Int).Value = UserId;
                    cmd.Parameters.Add("@filterCondition", SqlDbType.VarChar).Value = filtercondition;
                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pagesize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageindex;
                    // The output parameter is built by hand so its Direction can be set to Output;
                    // DbType.Int64 maps to SQL Server bigint, which matches the long ref argument.
                    SqlParameter param = new SqlParameter();
                    param.ParameterName = "@recordCount";
                    param.Direction = ParameterDirection.Output;
                    param.DbType = DbType.Int64;
                    cmd.Parameters.Add(param);
                    dtLookup = Execute(cmd);
                    // Output parameter values are readable only after the command has run, so this
                    // line must follow Execute. A DBNull left in the parameter makes
                    // Convert.ToInt64 throw, and that exception leaves through the catch block
                    // with the connection still closed in finally.
                    recordCount = Convert.ToInt64(param.Value);
                    return dtLookup;
                }
                else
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
        /// This method retrieves Projects client / Clients/ Users / Roles data 
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="languageId"></param>
        /// <param name="verticalId"></param>
        /// <param name="UserId"></param>
        /// <param name="filtercondition"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <param name="recordCount"></param>
        /// <returns>Returns Projects client / Clients/ Users / Roles</returns>
        public DataTable GetCustomObjectLookupPaging(int clientId, int languageId, int verticalId, int UserId, int entityId, int projectId, string filtercondition, int pagesize, int pageindex, ref long recordCount)
        {
            // Same paging pattern as the entity lookup, with entityId and projectId narrowing the
            // object lookup. The procedure name is sp_CustomObjectLookup followed by clientId and
            // verticalId, and recordCount is filled from @recordCount after the page has been
            // read.
            try
            {
                DataTable dtLookup;
                if (this.OpenConnection())
                {
                    string procedureName = "";
                    procedureName = String.Format("sp_CustomObjectLookup_{0}_{1}", clientId, verticalId);
                    this.CheckEnterpriceConfiguration(procedureName);
                    SqlCommand cmd = new SqlCommand(procedureName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@userId", SqlDbType.Int).Value = UserId;
                    cmd.Parameters.Add("@entityId", SqlDbType.Int).Value = entityId;
                    cmd.Parameters.Add("@projectId", SqlDbType.Int).Value = projectId;
                    // filtercondition is only the value of @filterCondition; any reading of it as
                    // a condition happens inside the procedure.
                    cmd.Parameters.Add("@filterCondition", SqlDbType.VarChar).Value = filtercondition;
                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pagesize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageindex;
                    SqlParameter param = new SqlParameter();
                    param.ParameterName = "@recordCount";
                    param.Direction = ParameterDirection.Output;
                    param.DbType = DbType.Int64;
                    cmd.Parameters.Add(param);
                    dtLookup = Execute(cmd);
                    // recordCount is assigned only on the success path. When OpenConnection fails,
                    // the method returns null and the caller's ref value keeps whatever it held
                    // before the call.
                    recordCount = Convert.ToInt64(param.Value);
                    return dtLookup;
                }
                else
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

        #region Checklist Execution Report Details

        /// <summary>
        /// This method retrieves the Checklist execution details
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="executionID"></param>
        /// <param name="checklistID"></param>
        /// <returns>Returns Projects executions details</returns>
        public DataTable GetChecklistExecutionDetailsLog(int projectID, long executionID, int checklistID)
        {
            // Returns the execution log rows for one checklist execution inside a project, using a
            // fixed procedure name rather than one specific to a client.
            try
            {
                DataTable dtLookup;
                if (this.OpenConnection())
                {
                    string procedureName = "";
                    procedureName = "udp_GetExecutionDetailsLog";
                    // Even with a fixed name, the name goes through CheckEnterpriceConfiguration
                    // before the command is built, like the composed names elsewhere in this
                    // class.
                    this.CheckEnterpriceConfiguration(procedureName);
                    SqlCommand cmd = new SqlCommand(procedureName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@ProjectID_CH_tblProjectBasics", SqlDbType.Int).Value = projectID;
                    // executionID is a long bound as BigInt, so the full 64-bit range passes
                    // through, while projectID and checklistID stay 32-bit.
                    cmd.Parameters.Add("@ID_PI_ChecklistExecution", SqlDbType.BigInt).Value = executionID;
                    cmd.Parameters.Add("@ChecklistID", SqlDbType.Int).Value = checklistID;
                    dtLookup = Execute(cmd);

                    return dtLookup;
                }
                else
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

        #region Get Recent Inspection List In Client Portal

        public DataTable GetInspectionsListForClientPortal(int clientId, int languageId, int verticalId, int UserID, string entityId, string objectId, int statusId, string StartDate, string EndDate, string filterCondition, int pageSize, int pageIndex, int checklistId, int myInspections, long ID_BusinessVerticals, ref long recordCount)
        {
            // Fetches one page of client-portal inspections for a client and vertical. The filters
            // are entity, object, status, date range, checklist, a my-inspections flag and a
            // business vertical. The page comes back as a table and the count comes back through
            // recordCount.
            try
            {
                DataTable dtGrid;

                if (this.OpenConnection())
                {
                    string procedureName = "";
                    # region Inspection divisionby procedurename
                    // For example, clientId 4 and verticalId 2 give
                    // udp_CP_INSPECTIONSLIST_4_2_sel_paging.
                    procedureName = String.Format("udp_CP_INSPECTIONSLIST_{0}_{1}_sel_paging", clientId, verticalId);

                    # endregion 

                    this.CheckEnterpriceConfiguration(procedureName);

                    SqlCommand cmd = new SqlCommand(procedureName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    // entityId, objectId and both dates arrive as strings and are bound as
                    // NVarChar, so any parsing of them happens inside the procedure, not here.
                    cmd.Parameters.Add("@entityId", SqlDbType.NVarChar).Value = entityId;
                    cmd.Parameters.Add("@objectId", SqlDbType.NVarChar).Value = objectId;
                    cmd.Parameters.Add("@statusId", SqlDbType.Int).Value = statusId;
                    cmd.Parameters.Add("@StartDate", SqlDbType.NVarChar).Value = StartDate;
                    cmd.Parameters.Add("@EndDate", SqlDbType.NVarChar).Value = EndDate;
                    // The filter is bound as Text, so no explicit parameter size limits its
                    // length.
                    cmd.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    cmd.Parameters.Add("@ChecklistID", SqlDbType.Int).Value = checklistId;
                    cmd.Parameters.Add("@MyInspections", SqlDbType.Bit).Value = myInspections;
                    cmd.Parameters.Add("@businessverticalId", SqlDbType.BigInt).Value = ID_BusinessVerticals;

                    SqlParameter param = new SqlParameter();
                    param.ParameterName = "@recordCount";
                    param.Direction = ParameterDirection.Output;
                    param.DbType = DbType.Int64;
                    cmd.Parameters.Add(param);

                    dtGrid = Execute(cmd);
                    // The count is read before the blank row is added. An empty result therefore
                    // gives recordCount 0 while the returned table holds one DBNull row, so paging
                    // has to rely on recordCount rather than on Rows.Count.
                    recordCount = Convert.ToInt64(param.Value);

                    //Add an empty row so that the DataReader's HasRows property returns a true value. Otherwise GridView will not show an empty row
                    if (dtGrid.Rows.Count == 0)
                    {
                        dtGrid.Rows.Add();
                    }
                    return dtGrid;
                }
                else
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

        #region Get Report Mapping FIelds

        /// <summary>
        /// This method will get mapping fields for the report
        /// </summary>
        public List<TemplateMappingGrids> GetReportMappingFields(int clientId, int languageId, int verticalId, int userId, int productId)
        {
            // Derives the list of report mapping columns from the shape of a report data source.
            // It picks a procedure by client, vertical and the product's attribute family, runs it
            // with an empty project and execution list, and turns each visible column name into a
            // TemplateMappingGrids entry.
            try
            {
                if (this.OpenConnection())
                {
                    DLPIServiceTypes dlPiServicetype = new DLPIServiceTypes();
                    // The product's attribute family id decides the procedure suffix below; the
                    // lookup runs through a separate DLPIServiceTypes instance.
                    long attributeFamilyId = dlPiServicetype.GetAttributeFamilyIdByProductId(productId);

                    string procedureName;

                    // For example, clientId 4, verticalId 2 and family 9 give
                    // udp_GetReportMappingDataSource_4_2_9, while a family id of 0 or below gives
                    // udp_GetReportMappingDataSource_4_2.
                    if (attributeFamilyId > 0)
                        procedureName = "udp_GetReportMappingDataSource_" + Convert.ToString(clientId) + "_" + Convert.ToString(verticalId) + "_" + Convert.ToString(attributeFamilyId);
                    else
                        procedureName = "udp_GetReportMappingDataSource_" + Convert.ToString(clientId) + "_" + Convert.ToString(verticalId);

                    SqlCommand cmd = new SqlCommand(procedureName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;

                    // ProjectId 0 and an empty ExecutionIds string are passed because only the
                    // column layout of the result is used; any rows that come back are ignored.
                    cmd.Parameters.Add("@ProjectId", SqlDbType.Int).Value = 0;
                    cmd.Parameters.Add("@ExecutionIds", SqlDbType.VarChar).Value = "";

                    DataTable dtGrid = Execute(cmd);
                    List<TemplateMappingGrids> templateMappingGrids = new List<TemplateMappingGrids>();

                    // Columns are walked in result order, so the returned list keeps the
                    // procedure's column order.
                    foreach (DataColumn column in dtGrid.Columns)
                    {
                        // StartsWith is case-sensitive here, so a column named hdnKey is skipped
                        // while one named HdnKey is kept; a column needs the lowercase hdn prefix
                        // to stay out of the list.
                        if (!column.ColumnName.StartsWith("hdn"))
                        {
                            templateMappingGrids.Add(new TemplateMappingGrids { ColumnName = column.ColumnName });
                        }
                    }

                    // An empty list, not null, comes back when every column has the hdn prefix.
                    return templateMappingGrids;
                }
                else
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
        /// This method will get mapping fields for the master report
        /// </summary>
        public List<TemplateMappingGrids> GetAllServiceTemplateList()
        {
            // Produces the mapping column list for the master report from the columns of the view
            // PI_vwContractColumns rather than from a stored procedure.
            try
            {
                if (this.OpenConnection())
                {
                    // SELECT * makes the returned list follow the view's definition, so adding or
                    // renaming a view column changes the mapping fields without any change here.
                    // The whole view is read even though only its columns are used.
                    SqlCommand cmd = new SqlCommand("SELECT * FROM PI_vwContractColumns", this.m_dbConnection);
                    cmd.CommandType = CommandType.Text;

                    DataTable dtGrid = Execute(cmd);
                    List<TemplateMappingGrids> templateMappingGrids = new List<TemplateMappingGrids>();

                    foreach (DataColumn column in dtGrid.Columns)
                    {
                        // Applies the same hdn prefix rule as GetReportMappingFields, so both
                        // lists exclude columns named the same way.
                        if (!column.ColumnName.StartsWith("hdn"))
                        {
                            templateMappingGrids.Add(new TemplateMappingGrids { ColumnName = column.ColumnName });
                        }
                    }

                    return templateMappingGrids;
                }
                else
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

        public DataTable GetAllExportContractAssetsPaging(int clientId, int languageId, int verticalId, int UserID, long contractTypeId, long entityId, long contractStatusId, string entityType, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            // Pages through contract assets for export, filtered by contract type, entity,
            // contract status and entity type, and returns the page together with the count from
            // @recordCount.
            try
            {
                DataTable dtGrid;

                if (this.OpenConnection())
                {
                    string procedureName = "";

                    // For example, clientId 4 and verticalId 2 give
                    // udp_CONTRACTASSET_4_2_sel_paging.
                    procedureName = String.Format("udp_CONTRACTASSET_{0}_{1}_sel_paging", clientId, verticalId);

                    this.CheckEnterpriceConfiguration(procedureName);

                    SqlCommand cmd = new SqlCommand(procedureName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = UserID;
                    // The long ids are bound to Int parameters, so their values must lie within
                    // the 32-bit range to be sent.
                    cmd.Parameters.Add("@ContractTypeID", SqlDbType.Int).Value = contractTypeId;
                    cmd.Parameters.Add("@EntityId", SqlDbType.Int).Value = entityId;
                    cmd.Parameters.Add("@ContractStatusId", SqlDbType.Int).Value = contractStatusId;
                    // entityType is bound as Char; with no explicit size, the parameter takes its
                    // length from the string supplied.
                    cmd.Parameters.Add("@EntityType", SqlDbType.Char).Value = entityType;
                    cmd.Parameters.Add("@filterCondition", SqlDbType.Text).Value = filterCondition;
                    cmd.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    cmd.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;

                    SqlParameter param = new SqlParameter();
                    param.ParameterName = "@recordCount";
                    param.Direction = ParameterDirection.Output;
                    param.DbType = DbType.Int64;
                    cmd.Parameters.Add(param);

                    dtGrid = Execute(cmd);

                    // The count is copied only after Execute returns. Unlike the inspection list,
                    // no blank row is added, so an empty page comes back as a table with zero
                    // rows.
                    recordCount = Convert.ToInt64(param.Value);

                    return dtGrid;
                }
                else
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

        #region Project Bar Chart Report

        public DataTable GetProjectBarChartReportData(int clientId, int languageId, int verticalId, long projectId)
        {
            // Returns the bar chart rows for one project from the procedure
            // udp_ProjectBarChartReport_{clientId}_{verticalId}, which is specific to the client
            // and vertical.
            try
            {
                DataTable bindBarChartReport;
                if (this.OpenConnection())
                {
                    string procedureName = "";
                    procedureName = String.Format("udp_ProjectBarChartReport_{0}_{1}", clientId, verticalId);
                    this.CheckEnterpriceConfiguration(procedureName);
                    SqlCommand cmd = new SqlCommand(procedureName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // projectId is a long bound as Int, so it must fit in 32 bits; the bubble
                    // chart, execution and task reports bind it the same way.
                    cmd.Parameters.Add("@ProjectId", SqlDbType.Int).Value = projectId;
                    bindBarChartReport = Execute(cmd);
                    return bindBarChartReport;
                }
                else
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

        #region Bubble Chart Report

        /// <summary>
        /// Mirrors the bar chart method, and only the procedure prefix differs; for clientId 4 and
        /// verticalId 2 it calls udp_ProjectBubbleChartReport_4_2.
        /// </summary>
        public DataTable GetProjectBubbleChartReportData(int clientId, int languageId, int verticalId, long projectId)
        {
            try
            {
                DataTable bindBubbleChartReport;
                if (this.OpenConnection())
                {
                    string procedureName = "";
                    procedureName = String.Format("udp_ProjectBubbleChartReport_{0}_{1}", clientId, verticalId);
                    this.CheckEnterpriceConfiguration(procedureName);
                    SqlCommand cmd = new SqlCommand(procedureName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ProjectId", SqlDbType.Int).Value = projectId;
                    bindBubbleChartReport = Execute(cmd);
                    return bindBubbleChartReport;
                }
                else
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

        #region Project Execution Report
        /// <summary>
        ///  Get project execution report data
        /// </summary>
        /// <returns></returns>
        public DataSet GetProjectExecutionReportData(int clientId, int languageId, int verticalId, long projectId)
        {
            // Returns every result set of the execution report procedure rather than a single
            // table, so the caller receives a DataSet with one table per result set.
            try
            {
                if (this.OpenConnection())
                {
                    string procedureName = "";
                    // For example, clientId 4 and verticalId 2 give
                    // udp_ProjectExecutionReport_4_2.
                    procedureName = String.Format("udp_ProjectExecutionReport_{0}_{1}", clientId, verticalId);
                    this.CheckEnterpriceConfiguration(procedureName);
                    SqlCommand cmd = new SqlCommand(procedureName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ProjectId", SqlDbType.Int).Value = projectId;
                    DataSet bindExecutionReport = new DataSet();
                    cmd.Connection = m_dbConnection;
                    // A SqlDataAdapter is used instead of Execute because Fill with a DataSet
                    // creates one table per result set, named Table, Table1 and so on. The adapter
                    // is kept in the instance field m_daAdapt, which the dashboard methods below
                    // also overwrite.
                    m_daAdapt = new SqlDataAdapter(cmd);
                    // Fill leaves an already open connection open, so the CloseConnection call in
                    // finally is still what releases it.
                    m_daAdapt.Fill(bindExecutionReport);
                    // Disposing the command and adapter here does not close the connection, and
                    // the filled DataSet stays usable after both are disposed.
                    cmd.Dispose();
                    m_daAdapt.Dispose();
                    return bindExecutionReport;
                }
                else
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

        #region Project Task Report
        /// <summary>
        ///  Get project task report
        /// </summary>
        /// <returns></returns>
        public DataTable GetProjectTaskReportData(int clientId, int languageId, int verticalId, long projectId, long businessVerticalId)
        {
            // Returns the task report rows for one project, narrowed by business vertical, through
            // the udp_ProjectTaskReport procedure specific to the client and vertical.
            try
            {
                if (this.OpenConnection())
                {
                    string procedureName = "";
                    procedureName = String.Format("udp_ProjectTaskReport_{0}_{1}", clientId, verticalId);
                    this.CheckEnterpriceConfiguration(procedureName);
                    SqlCommand cmd = new SqlCommand(procedureName, this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ProjectId", SqlDbType.Int).Value = projectId;
                    // Unlike projectId, the business vertical id is bound as BigInt, so its full
                    // long range is accepted.
                    cmd.Parameters.Add("@BusinessVerticalId", SqlDbType.BigInt).Value = businessVerticalId;
                    DataTable bindExecutionReport;
                    bindExecutionReport = Execute(cmd);
                    return bindExecutionReport;
                }
                else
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

        #region get level by search

        /// <summary>
        /// This method retrieves the checklist by search
        /// </summary>
        /// <param name="pTemplateID"></param>
        /// <param name="SearchType"></param>
        /// <param name="SearchText"></param>
        /// <param name="ParentID"></param>
        /// <returns></returns>
        public ChecklistConfigurationlist GetlevelbySearchText(int pTemplateID, string SearchType, string SearchText, int ParentID)
        {
            // Searches the checklist configuration of a template, maps each returned row to a
            // ChecklistConfiguration and wraps the list in a ChecklistConfigurationlist.
            try
            {
                List<ChecklistConfiguration> ChecklistConfigs = new List<ChecklistConfiguration>();
                if (this.OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand("sp_SearchFilterChecklistConfiguration", this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@TemplateId", SqlDbType.Int).Value = pTemplateID;
                    // SearchType is bound as Char and SearchText as NVarChar, so the search text
                    // keeps non-ASCII characters; how the two interact is decided inside
                    // sp_SearchFilterChecklistConfiguration.
                    cmd.Parameters.Add("@SearchType", SqlDbType.Char).Value = SearchType;
                    cmd.Parameters.Add("@SearchText", SqlDbType.NVarChar).Value = SearchText;
                    cmd.Parameters.Add("@ParentID", SqlDbType.Int).Value = ParentID;

                    // Each column is checked for DBNull before conversion, so a missing value gets
                    // a fixed default: -1 for the configuration and checklist ids, an empty string
                    // for the text fields, 0 for the four sequence numbers and false for
                    // IsSubSectionParent. For example, a row with Phase NULL and PhaseSequenceID 3
                    // becomes Phase "" and PhaseSequenceID 3. A column absent from the result
                    // makes the row indexer throw ArgumentException.
                    ChecklistConfigs = Execute(cmd).AsEnumerable().Select(dgr => new ChecklistConfiguration
                    {
                        ID = dgr["ID_PI_ChecklistConfiguration"] != DBNull.Value ? Convert.ToInt64(dgr["ID_PI_ChecklistConfiguration"]) : -1,
                        Phase = dgr["Phase"] != DBNull.Value ? Convert.ToString(dgr["Phase"]) : string.Empty,
                        Section = dgr["Section"] != DBNull.Value ? Convert.ToString(dgr["Section"]) : string.Empty,
                        SubSection = dgr["SubSection"] != DBNull.Value ? Convert.ToString(dgr["SubSection"]) : string.Empty,
                        Question = dgr["Question"] != DBNull.Value ? Convert.ToString(dgr["Question"]) : string.Empty,
                        CheckListID = dgr["ID_PI_Checklist"] != DBNull.Value ? Convert.ToInt32(dgr["ID_PI_Checklist"]) : -1,
                        PhaseSequenceID = dgr["PhaseSequenceID"] != DBNull.Value ? Convert.ToInt32(dgr["PhaseSequenceID"]) : 0,
                        SectionSequenceID = dgr["SectionSequenceID"] != DBNull.Value ? Convert.ToInt32(dgr["SectionSequenceID"]) : 0,
                        SubSectionSequenceID = dgr["SubSectionSequenceID"] != DBNull.Value ? Convert.ToInt32(dgr["SubSectionSequenceID"]) : 0,
                        QuestionSequenceID = dgr["QuestionSequenceID"] != DBNull.Value ? Convert.ToInt32(dgr["QuestionSequenceID"]) : 0,
                        IsSubSectionParent = dgr["IsSubSectionParent"] != DBNull.Value ? Convert.ToBoolean(dgr["IsSubSectionParent"]) : false,
                    }).ToList();
                    // An empty result gives a wrapper around an empty list, while a failed
                    // OpenConnection gives null, so callers can tell the two apart.
                    return new ChecklistConfigurationlist { ChecklistConfiguration = ChecklistConfigs };
                }
                else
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

        #region Get Project Data for Dashboard

        /// <summary>
        /// This method retrieves the Entity based Projects for Engineer Dashboard
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="verticalId"></param>
        /// <param name="tableName"></param>
        /// <returns>Returns Projects Data</returns>
        public DataTable GetPIData(int clientId, int verticalId, string tableName)
        {
            // Loads dashboard project data through SP_GETPIDATAFROMDASHBOARD for a client and
            // vertical, with tableName passed as an ordinary VarChar parameter value.
            try
            {
                DataTable dtGrid;

                if (this.OpenConnection())
                {
                    SqlCommand cmd = new SqlCommand("SP_GETPIDATAFROMDASHBOARD", this.m_dbConnection);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    cmd.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    cmd.Parameters.Add("@tableName", SqlDbType.VarChar).Value = tableName;
                    dtGrid = Execute(cmd);

                    //Add an empty row so that the DataReader's HasRows property returns a true value. Otherwise GridView will not show an empty row
                    if (dtGrid.Rows.Count == 0)
                    {
                        // As in the other grid methods, an empty result is padded with one
                        // all-DBNull row, so a table with a single empty row can mean no data.
                        dtGrid.Rows.Add();
                    }

                    return dtGrid;
                }
                else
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

        #region Dashboard

        public long GetTotalExecutedInspectionCount(int UserId, int clientId, int verticalId, long objectId, DateTime fromDate, DateTime toDate)
        {
            // Returns a single number, taken from the Count column of the first row of
            // USP_GetTotalExecutedInspectionCount, for a user, client, vertical, object and date
            // range.
            try
            {
                if (this.OpenConnection())
                {
                    SqlCommand command = new SqlCommand("USP_GetTotalExecutedInspectionCount", this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;

                    // Parameters are added in a different order from the method signature; with
                    // CommandType.StoredProcedure, SqlClient matches them by name, so the order
                    // does not matter.
                    command.Parameters.Add("@userId", SqlDbType.Int).Value = UserId;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    // Dates are bound as SQL Server DateTime, so a value below that type's range,
                    // such as DateTime.MinValue, fails when sent.
                    command.Parameters.Add("@fromDate", SqlDbType.DateTime).Value = fromDate;
                    command.Parameters.Add("@toDate", SqlDbType.DateTime).Value = toDate;
                    command.Parameters.Add("@objectId", SqlDbType.BigInt).Value = objectId;
                    DataTable dataTable = this.Execute(command);
                    // Zero is returned in three cases: OpenConnection fails, the result has no
                    // rows, or the first row's Count is DBNull. For example, a first row with
                    // Count 42 returns 42, and later rows are never read.
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        if (dataTable.Rows[0]["Count"] != DBNull.Value)
                        {
                            return Convert.ToInt64(dataTable.Rows[0]["Count"]);
                        }
                    }
                }
                return 0;
            }
            catch (SqlException sqlEx)
            {
                throw sqlEx;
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

        #region Response Report Dash Board
        #region Get Total Exceuted Responce Count
        public long GetTotalExecutedResponseCount(int UserId, int clientId, int verticalId, long objectId, DateTime fromDate, DateTime toDate)
        {
            // Follows the same single-value pattern as the inspection count, reading Count from
            // the first row of USP_GetTotalExecutedResponseCount.
            try
            {
                if (this.OpenConnection())
                {
                    SqlCommand command = new SqlCommand("USP_GetTotalExecutedResponseCount", this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add("@userId", SqlDbType.Int).Value = UserId;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    command.Parameters.Add("@fromDate", SqlDbType.DateTime).Value = fromDate;
                    command.Parameters.Add("@toDate", SqlDbType.DateTime).Value = toDate;
                    command.Parameters.Add("@objectId", SqlDbType.BigInt).Value = objectId;
                    DataTable dataTable = this.Execute(command);
                    // Only the first row counts. Because an empty or NULL result also returns 0, a
                    // caller cannot tell a true zero from no data.
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        if (dataTable.Rows[0]["Count"] != DBNull.Value)
                        {
                            return Convert.ToInt64(dataTable.Rows[0]["Count"]);
                        }
                    }
                }
                return 0;
            }
            catch (SqlException sqlEx)
            {
                throw sqlEx;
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

        #region Get Total Exceuted NegativeResponce Count
        public long GetTotalExecutedNegativeResponseCount(int UserId, int clientId, int verticalId, long objectId, DateTime fromDate, DateTime toDate)
        {
            // Reads the negative response count for the same filters from
            // USP_GetTotalExecutedNRCount, with the same fallback to 0.
            try
            {
                if (this.OpenConnection())
                {
                    SqlCommand command = new SqlCommand("USP_GetTotalExecutedNRCount", this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add("@userId", SqlDbType.Int).Value = UserId;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    command.Parameters.Add("@fromDate", SqlDbType.DateTime).Value = fromDate;
                    command.Parameters.Add("@toDate", SqlDbType.DateTime).Value = toDate;
                    command.Parameters.Add("@objectId", SqlDbType.BigInt).Value = objectId;
                    DataTable dataTable = this.Execute(command);
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        // The column is indexed by the name Count, so the procedure must return a
                        // column with exactly that name; otherwise the row indexer throws
                        // ArgumentException, which leaves through the catch blocks.
                        if (dataTable.Rows[0]["Count"] != DBNull.Value)
                        {
                            return Convert.ToInt64(dataTable.Rows[0]["Count"]);
                        }
                    }
                }
                return 0;
            }
            catch (SqlException sqlEx)
            {
                throw sqlEx;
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

        #region Get Executed Response Details
        public DataSet GetExecutedResponseDetails(int UserId, int clientId, int verticalId, long objectId, DateTime fromDate, DateTime toDate)
        {
            // Returns all result sets of USP_GetExecutedResponseDetails for the same filters as
            // the count methods as a DataSet, or null when OpenConnection fails.
            try
            {
                if (this.OpenConnection())
                {
                    SqlCommand command = new SqlCommand("USP_GetExecutedResponseDetails", this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add("@userId", SqlDbType.Int).Value = UserId;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    command.Parameters.Add("@fromDate", SqlDbType.DateTime).Value = fromDate;
                    command.Parameters.Add("@toDate", SqlDbType.DateTime).Value = toDate;
                    command.Parameters.Add("@objectId", SqlDbType.BigInt).Value = objectId;
                    DataSet dsrep = new DataSet();
                    command.Connection = m_dbConnection;
                    // Replaces m_daAdapt with a new adapter for this command. That field and
                    // m_dbConnection belong to the instance, so a call in progress shares both
                    // with any other call made on the same object.
                    m_daAdapt = new SqlDataAdapter(command);
                    m_daAdapt.Fill(dsrep);
                    command.Dispose();
                    m_daAdapt.Dispose();
                    return dsrep;
                }

                return null;
            }
            catch (SqlException sqlEx)
            {
                throw sqlEx;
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

        #region Get Average Inspection Duration

        public DataSet GetAverageInspectionDuration(int UserId, int clientId, int verticalId, string startdate, string endDate, int objectId)
        {
            // Reads average inspection durations into a DataSet. Unlike the count methods, the
            // date range arrives as strings bound as VarChar, so the procedure does its own date
            // conversion.
            try
            {
                if (this.OpenConnection())
                {
                    SqlCommand command = new SqlCommand("USP_GetInspectionAverageDuration", this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add("@userId", SqlDbType.Int).Value = UserId;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    command.Parameters.Add("@startDate", SqlDbType.VarChar).Value = startdate;
                    command.Parameters.Add("@endDate", SqlDbType.VarChar).Value = endDate;
                    // objectId is an int here but a long in the count methods; both are sent as
                    // BigInt.
                    command.Parameters.Add("@objectId", SqlDbType.BigInt).Value = objectId;
                    DataSet dsrep = new DataSet();
                    command.Connection = m_dbConnection;
                    m_daAdapt = new SqlDataAdapter(command);
                    m_daAdapt.Fill(dsrep);
                    command.Dispose();
                    m_daAdapt.Dispose();
                    return dsrep;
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

        #region  InspectionverificationSummary
        /// <summary>
        /// Inspection verification summary 
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="clientId"></param>
        /// <param name="verticalId"></param>
        /// <param name="startdate"></param>
        /// <param name="endDate"></param>
        /// <param name="objectId"></param>
        /// <returns></returns>
        public DataSet InspectionverificationSummary(int UserId, int clientId, int verticalId, string startdate, string endDate, int objectId)
        {
            // Returns the verification summary DataSet from
            // USP_GetInspectionverificationSummary_Dashboard for a user, client, vertical, object
            // and string date range.
            try
            {
                if (this.OpenConnection())
                {
                    SqlCommand command = new SqlCommand("USP_GetInspectionverificationSummary_Dashboard", this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add("@userId", SqlDbType.Int).Value = UserId;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    // startdate and endDate are sent under the procedure's names @fromDate and
                    // @toDate, so renaming either side means keeping this mapping in step.
                    command.Parameters.Add("@fromDate", SqlDbType.VarChar).Value = startdate;
                    command.Parameters.Add("@toDate", SqlDbType.VarChar).Value = endDate;
                    command.Parameters.Add("@objectId", SqlDbType.BigInt).Value = objectId;
                    DataSet dsrep = new DataSet();
                    command.Connection = m_dbConnection;
                    m_daAdapt = new SqlDataAdapter(command);
                    // As in the other DataSet methods, Fill leaves the connection open, and the
                    // finally block closes it.
                    m_daAdapt.Fill(dsrep);
                    command.Dispose();
                    m_daAdapt.Dispose();
                    return dsrep;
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

        #endregion

        #region Quantitative Analysis
        /// <summary>
        ///  Get Quantitative Analysis
        /// </summary>
        /// <returns></returns>
        public DataTable GetQuantitativeAnalysis(int UserId, int clientId, int verticalId, string startdate, string endDate, int objectId)
        {
            // Returns the quantitative analysis table for a user, client, vertical, object and
            // string date range through the table-returning Execute helper.
            try
            {
                DataTable bindQuantREport;
                if (this.OpenConnection())
                {
                    SqlCommand command = new SqlCommand("USP_GetQuantitativeAnalysis", this.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add("@userId", SqlDbType.Int).Value = UserId;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    // The date bounds go over as VarChar text, as in the average duration method,
                    // so their format must be one the procedure can convert.
                    command.Parameters.Add("@startDate", SqlDbType.VarChar).Value = startdate;
                    command.Parameters.Add("@endDate", SqlDbType.VarChar).Value = endDate;
                    command.Parameters.Add("@objectId", SqlDbType.BigInt).Value = objectId;

                    bindQuantREport = Execute(command);
                    return bindQuantREport;
                }

                // Returning null, not an empty table, signals that OpenConnection failed.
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

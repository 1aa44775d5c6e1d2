/*
 * Runs inspection dashboard queries whose stored procedure name and optional parameter names are
 * looked up in the database for a client and list code. Each of the four result methods opens the
 * shared connection and calls GetStoredProcedureParametersbyListCode, which returns one table of
 * parameter names and one table holding the procedure name. The method then builds a command with
 * user, client, vertical and paging values, plus only those optional values whose names the
 * metadata lists. It runs the command through the connection wrapper's Execute, and some variants
 * then copy output parameters into ref arguments.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace LORLARIA.Data.DashBoard
{
    /// <summary>
    /// Data Access Layer to Fetch Inspection Dashboard Results
    /// </summary>
    public class DLInspectionDashboard
    {
        /// <summary>
        /// One connection wrapper is shared by every method here, and every method closes it in its
        /// finally block, so calls on one instance must not overlap.
        /// </summary>
        DLADOConnection objADOConnection = new DLADOConnection();


        /// <summary>
        /// Method to Fetch Dashboard results based on list Code
        /// </summary>
        /// <param name="listCode">Dashboard Report List Code</param>
        /// <returns>Inspection Results</returns>
        public DataTable GetDashboardResultsByListCode(long userID, long clientID, int verticalID,
                                                       string listCode, string startDate, string endDate,
                                                       string branchId, string ResultFor, string status, int Pagesize, int Pageindex,
                                                       long ID_PI_Entity, int productId,
                                                       bool? isNonConfirmity = false, int? Rangefrom = 0, int? Rangeto = 0)
        {
            // Any exception from the lookup, the parameter building or the execution reaches the
            // caller, and the finally block below runs first.
            try
            {
                DataTable dtResults = new DataTable();
                // When the connection cannot be opened, an empty table is returned rather than an
                // error.
                if (objADOConnection.OpenConnection())
                {
                    // This empty DataSet is replaced at once by the lookup's result, which is null
                    // whenever the lookup could not open the connection.
                    DataSet dsStaticData = new DataSet();
                    // This nested call opens and closes the same shared connection, so the
                    // connection is closed again once it returns and the command below runs on the
                    // closed connection unless Execute opens it.
                    dsStaticData = this.GetStoredProcedureParametersbyListCode(clientID, listCode);

                    // Holds the optional names in metadata row order; the order does not matter
                    // for binding, because stored procedure parameters are sent by name.
                    List<string> fParameters = new List<string>();
                    string sSqlCommand = string.Empty;
                    // The first result set lists the optional parameter names, one per row in
                    // ColumnName; with no rows only the fixed parameters are sent.
                    if (dsStaticData.Tables[0] != null && dsStaticData.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow Dr in dsStaticData.Tables[0].Rows)
                        {
                            // Convert.ToString turns a DBNull cell into an empty string, which
                            // matches none of the names tested below and so adds no parameter.
                            fParameters.Add(Convert.ToString(Dr["ColumnName"]));
                        }
                    }
                    // The second result set holds the procedure name in its first row; the check
                    // is only for a null table, so an empty second set throws on Rows[0].
                    if (dsStaticData.Tables[1] != null)
                    {
                        // Only the first row of the second table is read, and its text is used as
                        // the procedure name as it stands; any further rows are ignored.
                        sSqlCommand = dsStaticData.Tables[1].Rows[0]["StoredProcedure"].ToString();
                    }
                    SqlCommand SqlCMD = new SqlCommand(sSqlCommand, objADOConnection.m_dbConnection);
                    // With CommandType.StoredProcedure the text is treated as a procedure name,
                    // and the parameters below are passed to it by name rather than placed into
                    // SQL text.
                    SqlCMD.CommandType = CommandType.StoredProcedure;
                    
                    // These five parameters are always sent whatever the list code, so every
                    // procedure reached this way must declare them.
                    SqlCMD.Parameters.Add("@userID", SqlDbType.BigInt).Value = userID;
                    // clientID is a long but is typed Int here, so its value must fit in an int;
                    // the lookup procedure receives the same ID as BigInt.
                    SqlCMD.Parameters.Add("@clientID", SqlDbType.Int).Value = clientID;
                    SqlCMD.Parameters.Add("@verticalID", SqlDbType.Int).Value = verticalID;
                    // Pageindex and PageSize are passed as received; this method does no paging
                    // arithmetic of its own, so how a page is cut is up to the procedure.
                    SqlCMD.Parameters.Add("@Pageindex", SqlDbType.Int).Value = Pageindex;
                    SqlCMD.Parameters.Add("@PageSize", SqlDbType.Int).Value = Pagesize;

                    // The total row count comes back here for paging, but this method never reads
                    // it back to the caller.
                    SqlParameter recordCount = new SqlParameter();
                    // An output parameter needs only a name, a direction and a type here;
                    // DbType.Int64 maps to bigint, and the Value is filled in only after
                    // execution.
                    recordCount.ParameterName = "@recordCount";
                    recordCount.Direction = ParameterDirection.Output;
                    recordCount.DbType = DbType.Int64;
                    SqlCMD.Parameters.Add(recordCount);

                    // Names are matched with ordinal, case-sensitive Equals, so metadata must
                    // spell them exactly as written here; unknown names are skipped.
                    foreach (string Parameter in fParameters)
                    {
                        // Each recognised name adds one input taken from the matching argument;
                        // for example, a metadata row EntityID sends ID_PI_Entity as @EntityID.
                        if (Parameter.Equals("EntityID"))
                        {
                            SqlCMD.Parameters.Add("@EntityID", SqlDbType.BigInt).Value = ID_PI_Entity;
                        }
                        else if (Parameter.Equals("ProductID"))
                        {
                            // ProductID is typed Int to match the int argument, so any productId
                            // value fits.
                            SqlCMD.Parameters.Add("@ProductID", SqlDbType.Int).Value = productId;
                        }
                        else if (Parameter.Equals("ID_PI_OrgHierarchy"))
                        {
                            // The branch ID is passed as an nvarchar string with no size set, so
                            // SqlClient sizes the parameter from the value it is given.
                            SqlCMD.Parameters.Add("@ID_PI_OrgHierarchy", SqlDbType.NVarChar).Value = branchId;
                        }
                        else if (Parameter.Equals("StartDate"))
                        {
                            // Input dates are parsed with the current culture and resent as
                            // dd/MM/yyyy text, e.g. "2024-03-05" becomes "05/03/2024"; an
                            // unparsable string throws FormatException, and a null string becomes
                            // DateTime.MinValue.
                            SqlCMD.Parameters.Add("@StartDate", SqlDbType.VarChar).Value = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(startDate));
                        }
                        else if (Parameter.Equals("EndDate"))
                        {
                            // The format drops the time part, so "2024-03-05 18:30" is sent as
                            // "05/03/2024" as well; whether that end day is included is up to the
                            // procedure.
                            SqlCMD.Parameters.Add("@EndDate", SqlDbType.VarChar).Value = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(endDate)); ;
                        }
                        else if (Parameter.Equals("isNonConfirmity"))
                        {
                            // The nullable flag is sent as a bit; left at its default of false,
                            // @isNonConfirmity goes out as 0.
                            SqlCMD.Parameters.Add("@isNonConfirmity", SqlDbType.Bit).Value = isNonConfirmity;
                        }
                        else if (Parameter.Equals("ResultFor"))
                        {
                            // ResultFor and status are sent exactly as the caller gave them, with
                            // no trimming or checks.
                            SqlCMD.Parameters.Add("@ResultFor", SqlDbType.VarChar).Value = ResultFor;
                        }
                        else if (Parameter.Equals("status"))
                        {
                            SqlCMD.Parameters.Add("@status", SqlDbType.VarChar).Value = status;
                        }
                        else if (Parameter.Equals("Rangefrom"))
                        {
                            // The range values are nullable ints sent under a VarChar type, so the
                            // procedure receives them as text.
                            SqlCMD.Parameters.Add("@Rangefrom", SqlDbType.VarChar).Value = Rangefrom;
                        }
                        else if (Parameter.Equals("Rangeto"))
                        {
                            // With the defaults both range ends are 0, so a caller that passes
                            // nothing still sends 0 for each range name the metadata lists.
                            SqlCMD.Parameters.Add("@Rangeto", SqlDbType.VarChar).Value = Rangeto;
                        }
                    }
                    // Execute receives the fully built command, and the table it returns replaces
                    // the empty one; any error it raises leaves through the catch below.
                    dtResults = objADOConnection.Execute(SqlCMD);
                }
                // When the open failed, this is the empty table made at the start, which has no
                // columns.
                return dtResults;
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex resets the stack trace to this line.
                throw ex;
            }
            finally
            {
                // The close runs after the return value has been computed and also after an
                // exception, so this method does not leave the connection open.
                objADOConnection.CloseConnection();
            }
        }
    
        /// <summary>
        /// Drill-down variant: adds checklist name, status ID and chart value filters and returns
        /// the total row count through RecordCount.
        /// </summary>
        public DataTable GetDashboardResultsByListCodeTrillDown(int PageSize, int Pageindex, string ResultFor, string status,
                                                                string checklistname, 
                                                                long userID, long clientID, int verticalID,
                                                               string listCode, string startDate, string endDate,
                                                               string branchId, ref long RecordCount,
                                                               long ID_PI_Entity, int productId,
                                                               bool? isNonConfirmity = false, int? Rangefrom = 0, int? Rangeto = 0, string chartValue="")
        {
            try
            {
                DataTable dtResults = new DataTable();
                if (objADOConnection.OpenConnection())
                {
                    DataSet dsStaticData = new DataSet();
                    // The procedure and its optional names are looked up exactly as in the plain
                    // method, so the drill-down filters are sent only when this metadata lists
                    // them.
                    dsStaticData = this.GetStoredProcedureParametersbyListCode(clientID, listCode);

                    List<string> fParameters = new List<string>();
                    string sSqlCommand = string.Empty;
                    if (dsStaticData.Tables[0] != null && dsStaticData.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow Dr in dsStaticData.Tables[0].Rows)
                        {
                            fParameters.Add(Convert.ToString(Dr["ColumnName"]));
                        }
                    }
                    if (dsStaticData.Tables[1] != null)
                    {
                        sSqlCommand = dsStaticData.Tables[1].Rows[0]["StoredProcedure"].ToString();
                    }
                    SqlCommand SqlCMD = new SqlCommand(sSqlCommand, objADOConnection.m_dbConnection);
                    SqlCMD.CommandType = CommandType.StoredProcedure;

                    // The fixed inputs are built as in the plain method; page size and index come
                    // first in this argument list, but they are bound by name, so the order has no
                    // effect.
                    SqlCMD.Parameters.Add("@userID", SqlDbType.BigInt).Value = userID;
                    SqlCMD.Parameters.Add("@clientID", SqlDbType.Int).Value = clientID;
                    SqlCMD.Parameters.Add("@verticalID", SqlDbType.Int).Value = verticalID;
                    SqlCMD.Parameters.Add("@Pageindex", SqlDbType.Int).Value = Pageindex;
                    SqlCMD.Parameters.Add("@PageSize", SqlDbType.Int).Value = PageSize;

                    // Unlike in the plain method, this output is read back into RecordCount after
                    // execution.
                    SqlParameter recordCount = new SqlParameter();
                    recordCount.ParameterName = "@recordCount";
                    recordCount.Direction = ParameterDirection.Output;
                    recordCount.DbType = DbType.Int64;
                    SqlCMD.Parameters.Add(recordCount);
                    
                    foreach (string Parameter in fParameters)
                    {
                        // EntityID is tested on its own before the chain below; because EntityID
                        // matches none of the names in that chain, it still adds exactly one
                        // parameter.
                        if (Parameter.Equals("EntityID"))
                        {
                            SqlCMD.Parameters.Add("@EntityID", SqlDbType.BigInt).Value = ID_PI_Entity;
                        }
                        // This if is not chained to the EntityID test before it, so the else-if
                        // chain starting here runs for every name, including EntityID.
                        if (Parameter.Equals("statusID"))
                        {
                            // The same status string feeds both @statusID and @status, whichever
                            // the procedure declares.
                            SqlCMD.Parameters.Add("@statusID", SqlDbType.VarChar).Value = status;
                        }
                        else if (Parameter.Equals("ProductID"))
                        {
                            SqlCMD.Parameters.Add("@ProductID", SqlDbType.Int).Value = productId;
                        }
                        else if (Parameter.Equals("ID_PI_OrgHierarchy"))
                        {
                            SqlCMD.Parameters.Add("@ID_PI_OrgHierarchy", SqlDbType.NVarChar).Value = branchId;
                        }
                        else if (Parameter.Equals("StartDate"))
                        {
                            // Dates are converted the same way as in the plain method, so the same
                            // culture, time-dropping and FormatException rules apply.
                            SqlCMD.Parameters.Add("@StartDate", SqlDbType.VarChar).Value = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(startDate));
                        }
                        else if (Parameter.Equals("EndDate"))
                        {
                            SqlCMD.Parameters.Add("@EndDate", SqlDbType.VarChar).Value = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(endDate)); ;
                        }
                        else if (Parameter.Equals("isNonConfirmity"))
                        {
                            SqlCMD.Parameters.Add("@isNonConfirmity", SqlDbType.Bit).Value = isNonConfirmity;
                        }
                        else if (Parameter.Equals("status"))
                        {
                            // If the metadata lists both statusID and status, the same status text
                            // is sent twice, once under each name.
                            SqlCMD.Parameters.Add("@status", SqlDbType.VarChar).Value = status;
                        }
                        else if (Parameter.Equals("checklistName"))
                        {
                            // The metadata name must be checklistName with a capital N; the value
                            // comes from the checklistname argument and is sent as given.
                            SqlCMD.Parameters.Add("@checklistName", SqlDbType.VarChar).Value = checklistname;
                        }
                        else if (Parameter.Equals("Rangefrom"))
                        {
                            SqlCMD.Parameters.Add("@Rangefrom", SqlDbType.VarChar).Value = Rangefrom;
                        }
                        else if (Parameter.Equals("Rangeto"))
                        {
                            SqlCMD.Parameters.Add("@Rangeto", SqlDbType.VarChar).Value = Rangeto;
                        }
                        else if (Parameter.Equals("ResultFor"))
                        {
                            SqlCMD.Parameters.Add("@ResultFor", SqlDbType.VarChar).Value = ResultFor;
                        }
                        else if (Parameter.Equals("ChartValue"))
                        {
                            // chartValue defaults to an empty string, so when the metadata lists
                            // ChartValue and the caller omits it, an empty string is sent rather
                            // than null.
                            SqlCMD.Parameters.Add("@ChartValue", SqlDbType.VarChar).Value = chartValue;
                        }
                    }
                    // The output value exists only after Execute has run the command, which is why
                    // RecordCount is read after this call.
                    dtResults = objADOConnection.Execute(SqlCMD);
                    // Convert.ToInt64 throws if the procedure leaves @recordCount as DBNull.
                    RecordCount = Convert.ToInt64(recordCount.Value);
                }
                // If the open failed, RecordCount keeps the value the caller passed in, because
                // the ref is assigned only inside the if.
                return dtResults;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objADOConnection.CloseConnection();
            }
        }

        /// <summary>
        /// Returns the parameter names in table 0 and the procedure name in table 1 for a client
        /// and list code, or null when the connection cannot be opened.
        /// </summary>
        public DataSet GetStoredProcedureParametersbyListCode(long clientID, string listCode)
        {
            try
            {
                // This opens the same shared connection that a calling method may already have
                // opened; the finally below closes it on every return path.
                if (objADOConnection.OpenConnection())
                {
                    // This metadata procedure name is fixed, while the dashboard procedures are
                    // chosen from its results.
                    SqlCommand objCommand = new SqlCommand(string.Format("udp_GetSPParametersByListCode"), objADOConnection.m_dbConnection);
                    objCommand.CommandType = CommandType.StoredProcedure;
                    // clientID is sent as bigint here, so the full long range reaches the lookup,
                    // whereas the result methods type it as Int.
                    objCommand.Parameters.Add("@clientID", System.Data.SqlDbType.BigInt).Value = clientID;
                    // The list code selects which dashboard procedure and which parameter names
                    // come back; its size is taken from the value.
                    objCommand.Parameters.Add("@listCode", System.Data.SqlDbType.VarChar).Value = listCode;

                    DataSet dtStaticData = new DataSet();
                    objCommand.Connection = objADOConnection.m_dbConnection;
                    // The adapter is stored in the wrapper's m_daAdapt field, replacing any
                    // adapter that an earlier call left there.
                    objADOConnection.m_daAdapt = new SqlDataAdapter(objCommand);
                    // Fill adds one DataTable per result set in the order the procedure returns
                    // them, so callers read the parameter names at index 0 and the procedure name
                    // at index 1.
                    objADOConnection.m_daAdapt.Fill(dtStaticData);
                    // The filled DataSet stays usable after the command and the adapter are
                    // disposed, because its tables hold their own copies of the rows.
                    objCommand.Dispose();
                    objADOConnection.m_daAdapt.Dispose();
                    // The finally block still closes the connection after this return.
                    return dtStaticData;
                }
                else
                {
                    // A failed open reaches callers as a null DataSet rather than an empty one.
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objADOConnection.CloseConnection();
            }
        }

        /// <summary>
        /// Customer feedback variant: besides the page of rows, the totals of inspections and
        /// questions and the average feedback come back through ref arguments.
        /// </summary>
        public DataTable GetDashboardResultsByListCodeCutsomerFeedbackRating(long userID, long clientID, int verticalID,
                                                       string listCode, string startDate, string endDate,
                                                       string branchId, string ResultFor, string status, int Pagesize, int Pageindex,
                                                       ref  long TotalInspCount, ref long TotalQuestion, ref decimal AverageFeedback,
                                                       long ID_PI_Entity, int productId,
                                                       bool? isNonConfirmity = false, int? Rangefrom = 0, int? Rangeto = 0)
        {
            try
            {
                DataTable dtResults = new DataTable();
                if (objADOConnection.OpenConnection())
                {
                    DataSet dsStaticData = new DataSet();
                    // The lookup and the fixed inputs follow the plain method; what this variant
                    // adds is the three feedback outputs, which are read back after execution.
                    dsStaticData = this.GetStoredProcedureParametersbyListCode(clientID, listCode);

                    List<string> fParameters = new List<string>();
                    string sSqlCommand = string.Empty;
                    if (dsStaticData.Tables[0] != null && dsStaticData.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow Dr in dsStaticData.Tables[0].Rows)
                        {
                            fParameters.Add(Convert.ToString(Dr["ColumnName"]));
                        }
                    }
                    if (dsStaticData.Tables[1] != null)
                    {
                        sSqlCommand = dsStaticData.Tables[1].Rows[0]["StoredProcedure"].ToString();
                    }
                    SqlCommand SqlCMD = new SqlCommand(sSqlCommand, objADOConnection.m_dbConnection);
                    SqlCMD.CommandType = CommandType.StoredProcedure;

                    SqlCMD.Parameters.Add("@userID", SqlDbType.BigInt).Value = userID;
                    SqlCMD.Parameters.Add("@clientID", SqlDbType.Int).Value = clientID;
                    SqlCMD.Parameters.Add("@verticalID", SqlDbType.Int).Value = verticalID;
                    SqlCMD.Parameters.Add("@Pageindex", SqlDbType.Int).Value = Pageindex;
                    SqlCMD.Parameters.Add("@PageSize", SqlDbType.Int).Value = Pagesize;

                    SqlParameter recordCount = new SqlParameter();
                    recordCount.ParameterName = "@recordCount";
                    recordCount.Direction = ParameterDirection.Output;
                    recordCount.DbType = DbType.Int64;
                    SqlCMD.Parameters.Add(recordCount);

                    // These output parameters are added to the command only when the metadata
                    // names them; unadded ones keep a null Value.
                    SqlParameter TotalInspCountout = new SqlParameter();
                    SqlParameter TotalQuestionout = new SqlParameter();
                    SqlParameter AverageFeedbackout = new SqlParameter();

                    // The names recognised here are the plain method's inputs except status and
                    // the two range names, plus TotalInspCount, TotalQuestion and AverageFeedback.
                    foreach (string Parameter in fParameters)
                    {
                        if (Parameter.Equals("EntityID"))
                        {
                            SqlCMD.Parameters.Add("@EntityID", SqlDbType.BigInt).Value = ID_PI_Entity;
                        }
                        else if (Parameter.Equals("ProductID"))
                        {
                            SqlCMD.Parameters.Add("@ProductID", SqlDbType.Int).Value = productId;
                        }
                        else if (Parameter.Equals("ID_PI_OrgHierarchy"))
                        {
                            SqlCMD.Parameters.Add("@ID_PI_OrgHierarchy", SqlDbType.NVarChar).Value = branchId;
                        }
                        else if (Parameter.Equals("StartDate"))
                        {
                            SqlCMD.Parameters.Add("@StartDate", SqlDbType.VarChar).Value = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(startDate));
                        }
                        else if (Parameter.Equals("EndDate"))
                        {
                            SqlCMD.Parameters.Add("@EndDate", SqlDbType.VarChar).Value = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(endDate)); ;
                        }
                        else if (Parameter.Equals("isNonConfirmity"))
                        {
                            SqlCMD.Parameters.Add("@isNonConfirmity", SqlDbType.Bit).Value = isNonConfirmity;
                        }
                        else if (Parameter.Equals("ResultFor"))
                        {
                            SqlCMD.Parameters.Add("@ResultFor", SqlDbType.VarChar).Value = ResultFor;
                        }
                        else if (Parameter.Equals("TotalInspCount"))
                        {
                            // The parameter object created above is named and added only here, so
                            // after execution its Value holds whatever the procedure set.
                            TotalInspCountout.ParameterName = "@TotalInspCount";
                            TotalInspCountout.Direction = ParameterDirection.Output;
                            TotalInspCountout.DbType = DbType.Int64;
                            SqlCMD.Parameters.Add(TotalInspCountout);
                            
                        }
                        else if (Parameter.Equals("TotalQuestion"))
                        {
                            TotalQuestionout.ParameterName = "@TotalQuestion";
                            TotalQuestionout.Direction = ParameterDirection.Output;
                            TotalQuestionout.DbType = DbType.Int64;
                            SqlCMD.Parameters.Add(TotalQuestionout);
                        }
                        else if (Parameter.Equals("AverageFeedback"))
                        {
                            // The average is typed decimal so that fractions are kept; the
                            // precision and scale below fix its size.
                            AverageFeedbackout.ParameterName = "@AverageFeedback";
                            AverageFeedbackout.Direction = ParameterDirection.Output;
                            AverageFeedbackout.DbType = DbType.Decimal;
                            // Precision 5 and scale 1 hold averages such as 4.3 up to 9999.9; more
                            // decimal places are rounded to one.
                            AverageFeedbackout.Precision = 5;
                            AverageFeedbackout.Scale = 1;
                            SqlCMD.Parameters.Add(AverageFeedbackout);
                        }
                    }
                    // The outputs are read only after Execute, because their values are set when
                    // the command runs.
                    dtResults = objADOConnection.Execute(SqlCMD);
                    // If the metadata did not list TotalInspCount or TotalQuestion, their Value is
                    // null and Convert.ToInt64 gives 0; a DBNull output would throw instead.
                    TotalInspCount = Convert.ToInt64(TotalInspCountout.Value);
                    // As with the inspection count, an unlisted TotalQuestion gives 0 here.
                    TotalQuestion = Convert.ToInt64(TotalQuestionout.Value);
                    // A DBNull average, as with no feedback rows, is reported as 0.
                    if (AverageFeedbackout.Value != System.DBNull.Value)
                    {
                        // For example, an output of 4.3 is passed back to the caller as 4.3m.
                        AverageFeedback = Convert.ToDecimal(AverageFeedbackout.Value);
                    }
                    else 
                    {
                        AverageFeedback = 0;
                    }                    
                    
                }
                // If the open failed, the empty table is returned and all three ref totals keep
                // the caller's values.
                return dtResults;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objADOConnection.CloseConnection();
            }
        }

        /// <summary>
        /// Drill-down feedback variant: like the drill-down method it returns RecordCount, and it
        /// also has the feedback total outputs.
        /// </summary>
        public DataTable GetDashboardResultsByListCodeTrillDownCustomerFeebackRating(int PageSize, int Pageindex, string ResultFor,
                                                                string status,
                                                                string checklistname,
                                                                long userID, long clientID, int verticalID,
                                                               string listCode, string startDate, string endDate,
                                                               string branchId, ref long RecordCount,
                                                               ref long TotalInspCount, ref long TotalQuestion, ref decimal AverageFeedback,
                                                               long ID_PI_Entity, int productId,
                                                               bool? isNonConfirmity = false, int? Rangefrom = 0, int? Rangeto = 0, string chartValue = "")
        {
            try
            {
                DataTable dtResults = new DataTable();
                if (objADOConnection.OpenConnection())
                {
                    DataSet dsStaticData = new DataSet();
                    // This variant combines the drill-down inputs, including statusID,
                    // checklistName and ChartValue, with the three feedback outputs of the
                    // previous method.
                    dsStaticData = this.GetStoredProcedureParametersbyListCode(clientID, listCode);

                    List<string> fParameters = new List<string>();
                    string sSqlCommand = string.Empty;
                    if (dsStaticData.Tables[0] != null && dsStaticData.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow Dr in dsStaticData.Tables[0].Rows)
                        {
                            fParameters.Add(Convert.ToString(Dr["ColumnName"]));
                        }
                    }
                    if (dsStaticData.Tables[1] != null)
                    {
                        sSqlCommand = dsStaticData.Tables[1].Rows[0]["StoredProcedure"].ToString();
                    }
                    SqlCommand SqlCMD = new SqlCommand(sSqlCommand, objADOConnection.m_dbConnection);
                    SqlCMD.CommandType = CommandType.StoredProcedure;

                    SqlCMD.Parameters.Add("@userID", SqlDbType.BigInt).Value = userID;
                    SqlCMD.Parameters.Add("@clientID", SqlDbType.Int).Value = clientID;
                    SqlCMD.Parameters.Add("@verticalID", SqlDbType.Int).Value = verticalID;
                    SqlCMD.Parameters.Add("@Pageindex", SqlDbType.Int).Value = Pageindex;
                    SqlCMD.Parameters.Add("@PageSize", SqlDbType.Int).Value = PageSize;

                    SqlParameter recordCount = new SqlParameter();
                    recordCount.ParameterName = "@recordCount";
                    recordCount.Direction = ParameterDirection.Output;
                    recordCount.DbType = DbType.Int64;
                    SqlCMD.Parameters.Add(recordCount);


                    // These three objects exist even when the metadata does not list them, so
                    // reading their Value after execution never meets a null reference.
                    SqlParameter TotalInspCountout = new SqlParameter();
                    SqlParameter TotalQuestionout = new SqlParameter();
                    SqlParameter AverageFeedbackout = new SqlParameter();

                    foreach (string Parameter in fParameters)
                    {
                        if (Parameter.Equals("EntityID"))
                        {
                            SqlCMD.Parameters.Add("@EntityID", SqlDbType.BigInt).Value = ID_PI_Entity;
                        }
                        // As in the plain drill-down, this test starts a new chain, so EntityID is
                        // also checked against all later names.
                        if (Parameter.Equals("statusID"))
                        {
                            SqlCMD.Parameters.Add("@statusID", SqlDbType.VarChar).Value = status;
                        }
                        else if (Parameter.Equals("ProductID"))
                        {
                            SqlCMD.Parameters.Add("@ProductID", SqlDbType.Int).Value = productId;
                        }
                        else if (Parameter.Equals("ID_PI_OrgHierarchy"))
                        {
                            SqlCMD.Parameters.Add("@ID_PI_OrgHierarchy", SqlDbType.NVarChar).Value = branchId;
                        }
                        else if (Parameter.Equals("StartDate"))
                        {
                            SqlCMD.Parameters.Add("@StartDate", SqlDbType.VarChar).Value = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(startDate));
                        }
                        else if (Parameter.Equals("EndDate"))
                        {
                            SqlCMD.Parameters.Add("@EndDate", SqlDbType.VarChar).Value = string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(endDate)); ;
                        }
                        else if (Parameter.Equals("isNonConfirmity"))
                        {
                            SqlCMD.Parameters.Add("@isNonConfirmity", SqlDbType.Bit).Value = isNonConfirmity;
                        }
                        else if (Parameter.Equals("status"))
                        {
                            SqlCMD.Parameters.Add("@status", SqlDbType.VarChar).Value = status;
                        }
                        else if (Parameter.Equals("checklistName"))
                        {
                            SqlCMD.Parameters.Add("@checklistName", SqlDbType.VarChar).Value = checklistname;
                        }
                        else if (Parameter.Equals("Rangefrom"))
                        {
                            SqlCMD.Parameters.Add("@Rangefrom", SqlDbType.VarChar).Value = Rangefrom;
                        }
                        else if (Parameter.Equals("Rangeto"))
                        {
                            SqlCMD.Parameters.Add("@Rangeto", SqlDbType.VarChar).Value = Rangeto;
                        }
                        else if (Parameter.Equals("ResultFor"))
                        {
                            SqlCMD.Parameters.Add("@ResultFor", SqlDbType.VarChar).Value = ResultFor;
                        }
                        else if (Parameter.Equals("ChartValue"))
                        {
                            SqlCMD.Parameters.Add("@ChartValue", SqlDbType.VarChar).Value = chartValue;
                        }
                        else if (Parameter.Equals("TotalInspCount"))
                        {
                            // ChartValue and the feedback names share one else-if chain, so each
                            // metadata name adds at most one parameter from it.
                            TotalInspCountout.ParameterName = "@TotalInspCount";
                            TotalInspCountout.Direction = ParameterDirection.Output;
                            TotalInspCountout.DbType = DbType.Int64;
                            SqlCMD.Parameters.Add(TotalInspCountout);

                        }
                        else if (Parameter.Equals("TotalQuestion"))
                        {
                            TotalQuestionout.ParameterName = "@TotalQuestion";
                            TotalQuestionout.Direction = ParameterDirection.Output;
                            TotalQuestionout.DbType = DbType.Int64;
                            SqlCMD.Parameters.Add(TotalQuestionout);
                        }
                        else if (Parameter.Equals("AverageFeedback"))
                        {
                            AverageFeedbackout.ParameterName = "@AverageFeedback";
                            AverageFeedbackout.Direction = ParameterDirection.Output;
                            AverageFeedbackout.DbType = DbType.Decimal;
                            AverageFeedbackout.Precision = 5;
                            AverageFeedbackout.Scale = 1;
                            SqlCMD.Parameters.Add(AverageFeedbackout);
                        }
                    }
                    dtResults = objADOConnection.Execute(SqlCMD);
                    // The two totals are read as in the previous method, under the same rules for
                    // unlisted names and DBNull outputs.
                    TotalInspCount = Convert.ToInt64(TotalInspCountout.Value);
                    TotalQuestion = Convert.ToInt64(TotalQuestionout.Value);
                    // When AverageFeedback is not listed, its Value is null rather than DBNull, so
                    // Convert.ToDecimal(null) also yields 0.
                    AverageFeedback = AverageFeedbackout.Value != System.DBNull.Value ? Convert.ToDecimal(AverageFeedbackout.Value) : 0;
                    // A DBNull row count becomes 0 instead of throwing.
                    if (recordCount.Value != System.DBNull.Value)
                    {
                        // For example, a procedure that sets @recordCount to 250 makes RecordCount
                        // 250, which the caller can use to work out its page count.
                        RecordCount = Convert.ToInt64(recordCount.Value);
                    }
                    else
                    {
                        RecordCount = 0;
                    }
                }
                // If the open failed, all four ref outputs keep the values the caller passed in.
                return dtResults;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objADOConnection.CloseConnection();
            }
        }
    }
}

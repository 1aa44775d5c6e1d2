/*
 * Runs reporting stored procedures on SQL Server and hands back their results, either as one
 * DataTable through Execute or, for the detail reports that return several result sets, as a
 * DataSet through ExecuteCmd. Each public method calls the private OpenConnection, which builds a
 * new connection from app settings into the m_dbConnection field, then creates and fills its
 * command's parameters, runs it, and closes the connection in a finally block. The private helpers
 * take the open connection from that field, so they only work between OpenConnection and
 * CloseConnection. No procedure name is checked against the database beforehand, so a wrong name
 * fails only when the command executes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace LORLARIA.Data
{
    public class DLReports : BaseData
    {
        /// <summary>
        /// Holds the connection of the current call; each OpenConnection replaces it and every
        /// public method closes it in finally.
        /// </summary>
        private SqlConnection m_dbConnection;
        /// <summary>
        /// Overwritten by each Execute or ExecuteCmd call and disposed before that call returns.
        /// </summary>
        private SqlDataAdapter m_daAdapt;

        /// <summary>
        /// Returns the first result set of BHAInspection_1_1 for one project and object.
        /// </summary>
        public DataTable InspectionMaster(int projectid, long ObjectID)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand("BHAInspection_1_1", m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@Projectid", SqlDbType.Int).Value = projectid;
                    dbCommand.Parameters.Add("@ObjectID", SqlDbType.BigInt).Value = ObjectID;
                    return Execute(dbCommand);
                }
                return null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                this.CloseConnection();
            }
        }



        /// <summary>
        /// Returns every result set of BHAInspectionDetail for a project and tag as the tables of
        /// one DataSet, which the adapter names Table, Table1 and so on in result order.
        /// </summary>
        public DataSet BHAInspectionReportDetail(int projectid, string TagId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand("BHAInspectionDetail", m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@projectid", SqlDbType.Int).Value = projectid;
                    // The tag goes as varchar with no size set, so SqlClient sizes the parameter
                    // from the value.
                    dbCommand.Parameters.Add("@TagId", SqlDbType.VarChar).Value = TagId;
                    return ExecuteCmd(dbCommand);

                }
                return null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Same shape as BHAInspectionReportDetail, run against DrillInspectionDetail; all result
        /// sets come back in the DataSet.
        /// </summary>
        public DataSet DrillInspectionReportDetail(int projectid, string TagId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand("DrillInspectionDetail", m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@projectid", SqlDbType.Int).Value = projectid;
                    dbCommand.Parameters.Add("@TagId", SqlDbType.VarChar).Value = TagId;
                    return ExecuteCmd(dbCommand); ;

                }
                return null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                this.CloseConnection();
            }
        }


        /// <summary>
        /// Same shape as BHAInspectionReportDetail, run against DrillToolInspectionDetail.
        /// </summary>
        public DataSet DrillToolDetail(int projectid, string TagId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand("DrillToolInspectionDetail", m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@projectid", SqlDbType.Int).Value = projectid;
                    dbCommand.Parameters.Add("@TagId", SqlDbType.VarChar).Value = TagId;
                    return ExecuteCmd(dbCommand); ;

                }
                return null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                this.CloseConnection();
            }
        }


        /// <summary>
        /// Same shape as BHAInspectionReportDetail, run against HeavyWeightDetail.
        /// </summary>
        public DataSet HeavyWeightDetail(int projectid, string TagId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand("HeavyWeightDetail", m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@projectid", SqlDbType.Int).Value = projectid;
                    dbCommand.Parameters.Add("@TagId", SqlDbType.VarChar).Value = TagId;
                    return ExecuteCmd(dbCommand);

                }
                return null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                this.CloseConnection();
            }
        }
        /// <summary>
        /// Takes only the project id and returns the first result set of TestReportGartetoDetail.
        /// </summary>
        public DataTable TestReportGarteto(int projectid)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand("TestReportGartetoDetail", m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@projectid", SqlDbType.Int).Value = projectid;
                    return Execute(dbCommand);
                }
                return null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                this.CloseConnection();
            }
        }
        /// <summary>
        /// Returns the first result set of GetPipeStauts for the given entity id and object type
        /// id.
        /// </summary>
        public DataTable ObjectStatusReport(int entityId, int objectTypeId)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand("GetPipeStauts", m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@EntityId", SqlDbType.Int).Value = entityId;
                    dbCommand.Parameters.Add("@objectTypeId", SqlDbType.Int).Value = objectTypeId;
                    return Execute(dbCommand);
                }
                return null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Runs sp_LVClientReport with a user, a date range, several id filters and a filter
        /// string, returning its first result set.
        /// </summary>
        public DataTable GetLVClientReport(int userId, DateTime StartDate, DateTime EndDate, long entityId, long objectId, long TechnicoID, long ProductID, long RegionID, long ChecklistID, string ChecklistFilterids)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand("sp_LVClientReport", m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    // Both dates are sent as nvarchar text from DateTime.ToString(), which formats
                    // by the current thread culture, so the procedure receives whatever that
                    // culture produces and must accept it.
                    dbCommand.Parameters.Add("@StartDate", SqlDbType.NVarChar).Value = StartDate.ToString();
                    dbCommand.Parameters.Add("@EndDate", SqlDbType.NVarChar).Value = EndDate.ToString();
                    dbCommand.Parameters.Add("@entityId ", SqlDbType.BigInt).Value = entityId;
                    dbCommand.Parameters.Add("@objectId", SqlDbType.BigInt).Value = objectId;
                    dbCommand.Parameters.Add("@TechnicoID", SqlDbType.BigInt).Value = TechnicoID;
                    dbCommand.Parameters.Add("@productid", SqlDbType.BigInt).Value = ProductID; ;
                    dbCommand.Parameters.Add("@regionid", SqlDbType.BigInt).Value = RegionID;
                    dbCommand.Parameters.Add("@Checklistid", SqlDbType.BigInt).Value = ChecklistID;
                    // The filter ids are handed over as one nvarchar string, without any parsing
                    // here.
                    dbCommand.Parameters.Add("@ChecklistFilterids", SqlDbType.NVarChar).Value = ChecklistFilterids;
                    return Execute(dbCommand);
                }
                return null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Runs sp_BudgetPlan for a year, quarter and cluster with object, product and checklist
        /// filters and a plan name, passing calculate and insertRecord as bits, and returns the
        /// first result set.
        /// </summary>
        public DataTable GetCommissionReport(int userid,int year, int quarter,long clusterId,int objectid,int productId,int checklistId,string budgetPlanName, bool calculate, bool insertRecord)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand("sp_BudgetPlan", m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@userId", SqlDbType.Int).Value = userid;
                    dbCommand.Parameters.Add("@year", SqlDbType.Int).Value = year;
                    dbCommand.Parameters.Add("@quarter",SqlDbType.Int).Value = quarter;
                    dbCommand.Parameters.Add("@clusterId", SqlDbType.BigInt).Value = clusterId;
                    // The int arguments objectid, productId and checklistId are widened into
                    // bigint parameters.
                    dbCommand.Parameters.Add("@objectId", SqlDbType.BigInt).Value = objectid;
                    dbCommand.Parameters.Add("@productid", SqlDbType.BigInt).Value = productId;
                    dbCommand.Parameters.Add("@Checklistid", SqlDbType.BigInt).Value = checklistId;
                    dbCommand.Parameters.Add("@budgetPlanName", SqlDbType.NVarChar).Value = budgetPlanName;
                    dbCommand.Parameters.Add("@calculate", SqlDbType.Bit).Value = calculate;
                    dbCommand.Parameters.Add("@insertRecord", SqlDbType.Bit).Value = insertRecord;
                    return Execute(dbCommand);
                }
                return null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Runs sp_CommissionPlan and returns its first result set, also copying the procedure's
        /// output parameter into id for the caller.
        /// </summary>
        public DataTable GetMonthlyCommissionReport(int userid,long budgetPlanId, int year, int month, long clusterId, int objectid, int quarter, string commissionPlan, bool isExport, ref long id)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand("sp_CommissionPlan", m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@userId", SqlDbType.Int).Value = userid;
                    dbCommand.Parameters.Add("@budgetPlanId", SqlDbType.BigInt).Value = budgetPlanId;
                    dbCommand.Parameters.Add("@year", SqlDbType.Int).Value = year;
                    dbCommand.Parameters.Add("@month", SqlDbType.Int).Value = month;
                    dbCommand.Parameters.Add("@clusterId", SqlDbType.BigInt).Value = clusterId;
                    dbCommand.Parameters.Add("@objectId", SqlDbType.BigInt).Value = objectid;
                    // quarter is an int but is sent as varchar, so the procedure receives its
                    // digits as text; for example 3 arrives as '3'.
                    dbCommand.Parameters.Add("@quarter", SqlDbType.VarChar).Value = quarter;
                    dbCommand.Parameters.Add("@commisionPlan", SqlDbType.NVarChar).Value = commissionPlan;
                    dbCommand.Parameters.Add("@isExport", SqlDbType.Bit).Value = isExport;

                    // Added as an output parameter with DbType.Int64, which maps to bigint; it
                    // holds no value until the procedure has run.
                    SqlParameter param = new SqlParameter();
                    param.ParameterName = "@commissionPlanId ";
                    param.Direction = ParameterDirection.Output;
                    param.DbType = DbType.Int64;
                    dbCommand.Parameters.Add(param);

                   var table= Execute(dbCommand);
                    // Read only after Execute, because SQL Server sends output parameter values
                    // after the result sets, which Fill has by then read to the end.
                    id = Convert.ToInt64(param.Value);
                    return table;
                }
                return null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                this.CloseConnection();
            }
        }



        /// <summary>
        /// Builds a connection string from the SQLUSERNAME, SQLPASSWORD, SQLDATABASENAME and
        /// SQLMACHINENAME app settings, opens a fresh connection into m_dbConnection and returns
        /// true; any failure is rethrown to the caller.
        /// </summary>
        private bool OpenConnection()
        {
            try
            {
                string userName = Convert.ToString(ConfigurationManager.AppSettings["SQLUSERNAME"]);
                string pwd = Convert.ToString(ConfigurationManager.AppSettings["SQLPASSWORD"]);
                string database = Convert.ToString(ConfigurationManager.AppSettings["SQLDATABASENAME"]);
                string datasource = Convert.ToString(ConfigurationManager.AppSettings["SQLMACHINENAME"]);
                string strSQLConStr = string.Format("user id={0};password={1};initial catalog={2};data source={3}", userName, pwd, database, datasource);
                m_dbConnection = new SqlConnection(strSQLConStr);
                if (m_dbConnection.State != ConnectionState.Open)
                {
                    m_dbConnection.Open();
                }
                return true;
            }
            catch (Exception exc)
            {
                throw exc;
            }

        }

        /// <summary>
        /// Called from each public method's finally block; it skips Close when the connection is
        /// already closed.
        /// </summary>
        private void CloseConnection()
        {
            if (m_dbConnection.State != ConnectionState.Closed)
            {
                m_dbConnection.Close();
            }
        }

        /// <summary>
        /// Fills only the first result set into a DataTable, then disposes the command and the
        /// adapter; since the connection was opened beforehand, Fill leaves it open for the finally
        /// block.
        /// </summary>
        private DataTable Execute(SqlCommand dbCommand)
        {
            try
            {
                DataTable dbTable = new DataTable();
                dbCommand.Connection = m_dbConnection;
                m_daAdapt = new SqlDataAdapter(dbCommand);
                m_daAdapt.Fill(dbTable);
                dbCommand.Dispose();
                m_daAdapt.Dispose();
                return dbTable;
            }
            catch (Exception exc)
            {
                throw exc;
            }

        }

        /// <summary>
        /// Like Execute but fills a DataSet, adding one table per result set, which the detail
        /// reports need for their several result sets.
        /// </summary>
        private DataSet ExecuteCmd(SqlCommand dbCommand)
        {
            try
            {
                DataSet ds = new DataSet();
                dbCommand.Connection = m_dbConnection;
                m_daAdapt = new SqlDataAdapter(dbCommand);
                m_daAdapt.Fill(ds);
                dbCommand.Dispose();
                m_daAdapt.Dispose();
                return ds;
            }
            catch (Exception exc)
            {
                throw exc;
            }

        }
    }
}

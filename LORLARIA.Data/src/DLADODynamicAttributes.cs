/*
 * Reads, saves, deletes and checks for duplicates among stored attribute values for an object
 * identified by client, vertical and object id, each through a stored procedure on SQL Server.
 * Every public data method follows the same order: OpenConnection builds a new connection from
 * four app settings into the shared m_dbConnection field and opens it,
 * CheckEnterpriceConfiguration confirms the procedure exists, the command runs, and the finally
 * block calls CloseConnection. The helpers read m_dbConnection instead of taking a connection
 * argument, so OpenConnection must run first, and one instance holds only one live connection at a
 * time.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace LORLARIA.Data
{
    public class DLADODynamicAttributes : BaseData
    {
        /// <summary>
        /// Replaced with a new SqlConnection on every OpenConnection call and closed in each data
        /// method's finally block; CheckEnterpriceConfiguration, Execute and CloseConnection all
        /// read it.
        /// </summary>
        public SqlConnection m_dbConnection;
        private SqlDataAdapter m_daAdapt;

        /// <summary>
        /// Returns the first result set of udp_GetDynamicAttributeValues for the given client,
        /// vertical and object, filled into one DataTable by Execute.
        /// </summary>
        public DataTable GetDynamicAttributes(int clientId, int verticalId, long ObjectId)
        {
            try
            {
                if (OpenConnection())
                {
                    string Procedurestr = "";

                    Procedurestr = "udp_GetDynamicAttributeValues";
                    // Throws before the command is built if no stored procedure with this name
                    // exists, so a missing procedure surfaces as the configuration message.
                    CheckEnterpriceConfiguration(Procedurestr);
                    SqlCommand dbCommand = new SqlCommand(Procedurestr,m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@ClientId", SqlDbType.Int).Value = clientId;                    
                    dbCommand.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    dbCommand.Parameters.Add("@ObjectId", SqlDbType.BigInt).Value = ObjectId;
                    // Execute disposes dbCommand after filling the table; the connection stays
                    // open until the finally block closes it.
                    return Execute(dbCommand);
                }
                return  null;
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
        /// Saves one attribute value for an object and returns the first column of the first row
        /// the procedure yields, converted to long.
        /// </summary>
        public long SaveDynamicAttributes(int clientId, int verticalId, long ObjectId, long DynamicAttributeId, string AttributeValue, long CreatedBy)
        {
            try
            {
                if (OpenConnection())
                {
                    string Procedurestr = "";

                    Procedurestr = "udp_SaveDynamicAttributeValues";
                    CheckEnterpriceConfiguration(Procedurestr);
                    SqlCommand dbCommand = new SqlCommand(Procedurestr, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@ClientId", SqlDbType.Int).Value = clientId;
                    dbCommand.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    dbCommand.Parameters.Add("@ObjectId", SqlDbType.BigInt).Value = ObjectId;
                    dbCommand.Parameters.Add("@DynamicAttributeId", SqlDbType.BigInt).Value = DynamicAttributeId;
                    dbCommand.Parameters.Add("@AttributeValue", SqlDbType.NVarChar).Value = AttributeValue;
                    dbCommand.Parameters.Add("@CreatedBy", SqlDbType.BigInt).Value = CreatedBy;

                    // ExecuteScalar reads only the first column of the first row; when the
                    // procedure returns no rows it yields null, which Convert.ToInt64 turns into
                    // 0.
                    var stackId = Convert.ToInt64(dbCommand.ExecuteScalar());
                    return stackId;
                }
                return 0;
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
        /// Removes the values for one client, vertical and object, and returns true once the
        /// procedure has run without an exception, whatever it affected.
        /// </summary>
        public bool DeleteDynamicAttributes(int clientId, int verticalId, long ObjectId)
        {
            try
            {
                if (OpenConnection())
                {
                    string Procedurestr = "";

                    Procedurestr = "udp_DynamicAttributeValues_del";
                    CheckEnterpriceConfiguration(Procedurestr);
                    SqlCommand dbCommand = new SqlCommand(Procedurestr, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@ClientId", SqlDbType.Int).Value = clientId;
                    dbCommand.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    dbCommand.Parameters.Add("@ObjectId", SqlDbType.BigInt).Value = ObjectId;                   

                     // The scalar result is discarded; ExecuteScalar serves only to run the
                     // procedure.
                     dbCommand.ExecuteScalar();
                    return true;
                }
                return false;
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
        /// Runs udp_CheckUniqueDynamicAttributeValues for one attribute value of an object and
        /// returns the bit it yields.
        /// </summary>
        public bool CheckDupliateDynamicAttributes(int clientId, int verticalId, long ObjectId, long DynamicAttributeId, string AttributeValue)
        {
            try
            {
                if (OpenConnection())
                {
                    string Procedurestr = "";

                    Procedurestr = "udp_CheckUniqueDynamicAttributeValues";
                    CheckEnterpriceConfiguration(Procedurestr);
                    SqlCommand dbCommand = new SqlCommand(Procedurestr, m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@ClientId", SqlDbType.Int).Value = clientId;
                    dbCommand.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    dbCommand.Parameters.Add("@ObjectId", SqlDbType.BigInt).Value = ObjectId;
                    dbCommand.Parameters.Add("@DynamicAttributeId", SqlDbType.BigInt).Value = DynamicAttributeId;
                    dbCommand.Parameters.Add("@AttributeValue", SqlDbType.NVarChar).Value = AttributeValue;


                    // The cast needs the first column of the first row to be a bit; when there is
                    // no row ExecuteScalar returns null and the method returns false.
                    return  ((bool?)dbCommand.ExecuteScalar()) ?? false;
                   
                }
                return false;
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
        /// Each call drops the previous connection reference and creates a new one from the
        /// SQLUSERNAME, SQLPASSWORD, SQLDATABASENAME and SQLMACHINENAME app settings; it returns
        /// true or rethrows the failure.
        /// </summary>
        public bool OpenConnection()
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
        /// Closes m_dbConnection unless it is already closed, so a second call does nothing.
        /// </summary>
        public void CloseConnection()
        {
            if (m_dbConnection.State != ConnectionState.Closed)
            {
                m_dbConnection.Close();
            }
        }

        /// <summary>
        /// Fills a new DataTable with only the first result set of dbCommand over m_dbConnection,
        /// then disposes both the command and the adapter, so a caller must not reuse the command
        /// afterwards.
        /// </summary>
        public DataTable Execute(SqlCommand dbCommand)
        {
            try
            {
                DataTable dbTable = new DataTable();
                dbCommand.Connection = m_dbConnection;
                m_daAdapt = new SqlDataAdapter(dbCommand);
                // The connection is already open, so Fill leaves it open for the caller's finally
                // block to close.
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
        /// Checks that the stored procedure exists in the database
        /// </summary>
        private bool CheckEnterpriceConfiguration(string strProceture)
        {
            try
            {
               
                bool status = false;
                // SYSOBJECTS rows of TYPE 'P' are stored procedures, so a match means the named
                // procedure exists in the connected database.
                string strInputType = "SELECT * FROM SYSOBJECTS WHERE TYPE='P' AND NAME = @ProcedureName ";
                using (SqlCommand dbCommand = new SqlCommand (strInputType,m_dbConnection))
                {
                    dbCommand.Parameters.Add("@ProcedureName", SqlDbType.NVarChar, 128).Value = (object)strProceture ?? string.Empty;
                    using (SqlDataReader dr = dbCommand.ExecuteReader())
                    {
                        // Only whether a first row exists matters; the loop stops after it.
                        while (dr.Read())
                        {
                            status = true;
                            break;
                        }
                    }
                } 
                // With no matching row the exception carries the configuration message from
                // Constants, and the bare rethrow below passes it on unchanged.
                if (!status)
                {
                    throw new Exception(Constants.CommonConstants.MsgEnterpriceConfigurationIssue);
                }
                return status;
            }
            catch
            {
                throw;
            }
        }
    }
}

/*
 * Writes and updates scheduled job records through stored procedures and looks up the e-mail
 * addresses of matching contacts. InsertScheduleJobs creates a schedule row and returns the id the
 * procedure writes to an output parameter, getActiveJobschedule returns the rows of
 * udp_getActiveJobs, and the two update methods act on a job identified by id, reference and
 * four-character type. These methods share one order around the m_dbConnection field: open, run
 * the command, close in finally. GetEmailIds queries through a pidevEntities context instead of
 * that connection.
 */
using LORLARIA.Data;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Linq;

namespace LORLARIA.Job.Data
{
    public class DLJobProcess : BaseData
    {
        /// <summary>
        /// Reassigned by every OpenConnection call and read by Execute and Executes, so those
        /// helpers need OpenConnection to have run first.
        /// </summary>
        public SqlConnection m_dbConnection;
        private SqlDataAdapter m_daAdapt;

        public long InsertScheduleJobs(string JobType, long JobReference)
        {
            try
            {
                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand(string.Format("InsertJobSchedule"), m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                      // Char with size 4 sends the type as a fixed four-character value.
                      dbCommand.Parameters.Add("@Jobtype", SqlDbType.Char, 4).Value = JobType;
                    dbCommand.Parameters.Add("@JobReference", SqlDbType.BigInt).Value = JobReference;
                    SqlParameter param = new SqlParameter();
                    param.ParameterName = "@JobId";
                    param.Direction = ParameterDirection.Output;
                    param.DbType = DbType.Int64;
                    dbCommand.Parameters.Add(param);                   
                   
                    // ExecuteNonQuery is enough because the result comes back in the output
                    // parameter, which is filled once the call completes.
                    dbCommand.ExecuteNonQuery();
                    // The direct cast unboxes a long, so the procedure must assign @JobId; a
                    // DBNull value would make the cast throw InvalidCastException.
                    var val = (long)dbCommand.Parameters["@JobId"].Value;
                    return val;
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
        /// Returns the first result set of udp_getActiveJobs, which takes no parameters.
        /// </summary>
        public DataTable getActiveJobschedule()
        {
            DataTable dtdetails=new DataTable();
            try
            {
                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand(string.Format("udp_getActiveJobs"), m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;                   
                   return Execute(dbCommand);                 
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
        /// Passes the new next action date with the job id, reference and type to
        /// updateJobShceduling, and returns true once the procedure has run without an exception.
        /// </summary>
        public bool UpdateNextActionDate(DateTime NextActionDate, long Id, long jobReference,string JobType)
        {
            try
            {
                bool status = true;
                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand(string.Format("updateJobShceduling"), m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@NextactionDate", SqlDbType.DateTime).Value = NextActionDate;
                    dbCommand.Parameters.Add("@Id", SqlDbType.BigInt).Value = Id;
                    dbCommand.Parameters.Add("@ReferenceID", SqlDbType.BigInt).Value = jobReference;
                    dbCommand.Parameters.Add("@JobType", SqlDbType.Char, 4).Value = JobType;
                      // Execute only runs the procedure here; the filled table is discarded.
                      Execute(dbCommand);
                      return status;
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
        /// Same pattern as UpdateNextActionDate but against updateActiveJobStatus and without a
        /// date.
        /// </summary>
        public bool UpdateActiveJobStatus(long Id, long jobReference,string JobType)
        {
            try
            {
                bool status = true;
                if (OpenConnection())
                {
                    SqlCommand dbCommand = new SqlCommand(string.Format("updateActiveJobStatus"), m_dbConnection);
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    dbCommand.Parameters.Add("@Id", SqlDbType.BigInt).Value = Id;
                    dbCommand.Parameters.Add("@ReferenceID", SqlDbType.BigInt).Value = jobReference;
                    dbCommand.Parameters.Add("@JobType", SqlDbType.Char, 4).Value = JobType;
                    Execute(dbCommand);
                    return status;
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
        /// Returns the EMail values of PI_Contacts whose ParentID, Type and SendReportTo all match,
        /// joined with commas, or an empty string when none match; two matches a and b give a,b.
        /// </summary>
        public string GetEmailIds(long ID,string Type,string emailSenderType)
        {
            string emailis = string.Empty;
            using (pidevEntities context = new pidevEntities())
            {
               // string.Join enumerates the query here, inside the using block, so the rows are
               // read before the context is disposed.
               emailis= string.Join(",",context.PI_Contacts.Where(p => p.ParentID == ID && p.Type == Type && p.SendReportTo==emailSenderType).Select(p => p.EMail.ToString()));
            }
            return emailis;
        }

        /// <summary>
        /// Creates a fresh connection from the four SQL app settings, opens it and returns true, or
        /// rethrows the failure.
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
        /// Skips Close when the connection is already closed; called from every job method's
        /// finally block.
        /// </summary>
        public void CloseConnection()
        {
            if (m_dbConnection.State != ConnectionState.Closed)
            {
                m_dbConnection.Close();
            }
        }

        /// <summary>
        /// Fills the first result set into a DataTable over the open connection, then disposes the
        /// command and the adapter.
        /// </summary>
        public DataTable Execute(SqlCommand dbCommand)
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
        /// Same as Execute but fills a DataSet with one table per result set.
        /// </summary>
        public DataSet Executes(SqlCommand dbCommand)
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

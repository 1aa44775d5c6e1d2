namespace DBHelper
{
    using System.Data;
    using System.Data.SqlClient;
    using LORLARIA.Data;

    /// <summary>
    /// Runs a command on the application's database through DLADOConnection and hands back the
    /// rows it returns.
    /// </summary>
    public class DBHelper
    {
        /// <summary>
        /// Runs commandText as the given command type; dataTable is empty when the connection
        /// cannot be opened.
        /// </summary>
        public void GetDataTable(out DataTable dataTable, CommandType commandType, string commandText)
        {
            dataTable = new DataTable();
            DLADOConnection connection = new DLADOConnection();
            try
            {
                if (connection.OpenConnection() == true)
                {
                    SqlCommand command = new SqlCommand(commandText, connection.m_dbConnection);
                    command.CommandType = commandType;
                    dataTable = connection.Execute(command);
                }
            }
            finally
            {
                connection.CloseConnection();
            }
        }
    }
}

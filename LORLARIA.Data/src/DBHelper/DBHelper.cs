using System.Data;
using System.Data.SqlClient;

namespace LORLARIA.Data.DBHelper
{
    /// <summary>
    /// Runs a command over the application's SQL connection (the one DLADOConnection opens) and
    /// returns its rows as a table.
    /// </summary>
    public class DBHelper
    {
        public void GetDataTable(out DataTable dataTable, CommandType commandType, string commandText)
        {
            dataTable = new DataTable();
            DLADOConnection connection = new DLADOConnection();
            if (connection.OpenConnection())
            {
                try
                {
                    SqlCommand command = new SqlCommand(commandText);
                    command.CommandType = commandType;
                    dataTable = connection.Execute(command);
                }
                finally
                {
                    connection.CloseConnection();
                }
            }
        }
    }
}

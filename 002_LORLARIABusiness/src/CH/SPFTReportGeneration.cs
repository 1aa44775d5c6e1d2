using System.Data;
using System.Data.SqlClient;
using LORLARIA.Data;

namespace CH.Business
{
    /// <summary>
    /// Data for the SPFT reports and letters.
    /// </summary>
    public class SPFTReportGeneration
    {
        /// <summary>
        /// The file types a report can be produced as.
        /// </summary>
        public enum ReportOutputType
        {
            PDF,
            DOCX,
            HTML
        }

        /// <summary>
        /// The contract, asset, seal and producer details of every contract asset
        /// (PI_vwContractColumns), one row per contract asset keyed by hdnContractAssetID; the
        /// other columns are the fields the contract letter templates map.
        /// </summary>
        public DataTable GetContractPlaceHolderValues()
        {
            DLADOConnection connection = new DLADOConnection();
            try
            {
                if (connection.OpenConnection())
                {
                    SqlCommand command = new SqlCommand("SELECT * FROM PI_vwContractColumns", connection.m_dbConnection);
                    command.CommandType = CommandType.Text;
                    return connection.Execute(command);
                }
                return new DataTable();
            }
            finally
            {
                connection.CloseConnection();
            }
        }
    }
}

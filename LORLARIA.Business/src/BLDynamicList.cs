using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using CH.Business;
using LORLARIA.Data;
using Translation = PI.TranslationLayer.Translation;
using static LORLARIA.Data.BaseData.Constants;

namespace LORLARIA.Business
{
    /// <summary>
    /// One filter of a dynamic list. With DataType "X" the ColumnValue holds the whole condition
    /// on ColumnName, built by the caller.
    /// </summary>
    public class BLListFilterColumns
    {
        public string DataType { get; set; }
        public string ColumnName { get; set; }
        public string ColumnValue { get; set; }
        public int FilterCondition { get; set; }

        /// <summary>
        /// The id of the list that listCode names for the client and vertical; 0 when none.
        /// </summary>
        public int GetListCode(int clientId, int verticalId, string listCode)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return (int)db.PI_Lists.Where(a => a.ListCode == listCode && a.ClientID_CH_tblClientBasic == clientId && a.ID_Verticals == verticalId)
                    .Select(a => a.ID).FirstOrDefault();
            }
        }
    }

    /// <summary>
    /// Dynamic lists: each list code names, per client and vertical, the stored procedure
    /// (PI_Lists.StoredProcedure) that returns its page of rows, and the columns it shows
    /// (ListSettings).
    /// </summary>
    public class BLDynamicList
    {
        /// <summary>
        /// Runs the list's procedure with the filters joined by AND as its where clause. The last
        /// five arguments are accepted for the callers' form and not passed on. Throws
        /// "msg_EnterpriceConfigurationIssue" when the list or its procedure is not configured.
        /// </summary>
        public DataSet GetDynamicListPagingData(int clientId, int languageId, int verticalId, int userId, string listCode, string commonFilter,
            List<BLListFilterColumns> lstFilter, string sorting, string groupBy, int pageIndex, int pageSize, ref int recordCount,
            long option1 = 0, bool flag1 = false, long option2 = 0, bool flag2 = false, long option3 = 0)
        {
            string strWhere = string.Join(" AND ", (lstFilter ?? new List<BLListFilterColumns>())
                .Where(a => !string.IsNullOrWhiteSpace(a.ColumnValue)).Select(a => "(" + a.ColumnValue + ")"));

            using (pidevEntities db = new pidevEntities())
            {
                string procedure = db.PI_Lists.Where(a => a.ListCode == listCode && a.ClientID_CH_tblClientBasic == clientId && a.ID_Verticals == verticalId)
                    .Select(a => a.StoredProcedure).FirstOrDefault();
                if (string.IsNullOrEmpty(procedure))
                {
                    throw new Exception(CommonConstants.MsgEnterpriceConfigurationIssue);
                }

                SqlConnection connection = (SqlConnection)db.Database.Connection;
                connection.Open();
                using (SqlCommand command = new SqlCommand(procedure, connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@clientId", SqlDbType.Int).Value = clientId;
                    command.Parameters.Add("@languageId", SqlDbType.Int).Value = languageId;
                    command.Parameters.Add("@verticalId", SqlDbType.Int).Value = verticalId;
                    command.Parameters.Add("@userId", SqlDbType.Int).Value = userId;
                    command.Parameters.Add("@commonFilter", SqlDbType.NVarChar).Value = (object)commonFilter ?? DBNull.Value;
                    command.Parameters.Add("@strWhere", SqlDbType.NVarChar).Value = strWhere;
                    command.Parameters.Add("@strSort", SqlDbType.NVarChar).Value = (object)sorting ?? DBNull.Value;
                    command.Parameters.Add("@strGroupBy", SqlDbType.NVarChar).Value = (object)groupBy ?? DBNull.Value;
                    command.Parameters.Add("@pageSize", SqlDbType.Int).Value = pageSize;
                    command.Parameters.Add("@pageIndex", SqlDbType.Int).Value = pageIndex;
                    SqlParameter count = command.Parameters.Add("@recordCount", SqlDbType.BigInt);
                    count.Direction = ParameterDirection.Output;

                    DataSet dataSet = new DataSet();
                    using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    {
                        adapter.Fill(dataSet);
                    }
                    // The output value arrives after the last result set.
                    recordCount = count.Value == DBNull.Value ? 0 : Convert.ToInt32(count.Value);
                    return dataSet;
                }
            }
        }

        /// <summary>
        /// The whole list as HTML for the PDF export: Item1 the page header (title), Item2 the
        /// table of rows with the list's column headers; Item2 is null when the list has no rows.
        /// Columns named hdn_... are not shown.
        /// </summary>
        public Tuple<string, string> GetGenericReportExportToPDF(int clientId, int languageId, int verticalId, int userId, string listCode,
            string strCommonFilter, List<BLListFilterColumns> lstFilter, string sorting, string groupBy)
        {
            int recordCount = 0;
            DataSet dataSet = GetDynamicListPagingData(clientId, languageId, verticalId, userId, listCode, strCommonFilter, lstFilter, sorting, groupBy, 1, int.MaxValue, ref recordCount);
            string title;
            using (pidevEntities db = new pidevEntities())
            {
                title = db.PI_Lists.Where(a => a.ListCode == listCode && a.ClientID_CH_tblClientBasic == clientId && a.ID_Verticals == verticalId)
                    .Select(a => a.Description).FirstOrDefault() ?? listCode;
            }
            string header = "<html><head><meta charset=\"utf-8\" /></head><body><h3>"
                + HttpUtility.HtmlEncode(Translation.GetString(clientId, verticalId, languageId, title, title)) + "</h3>";
            if (dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
            {
                return new Tuple<string, string>(header, null);
            }

            DataTable table = dataSet.Tables[0];
            var settings = new DLListSettings().GetListSettings(clientId, languageId, verticalId, listCode);
            List<DataColumn> columns = table.Columns.Cast<DataColumn>().Where(c => !c.ColumnName.StartsWith("hdn_", StringComparison.OrdinalIgnoreCase)).ToList();

            StringBuilder body = new StringBuilder("<table border=\"1\" cellspacing=\"0\" cellpadding=\"2\" style=\"width:100%;\"><tr>");
            foreach (DataColumn column in columns)
            {
                var setting = settings.FirstOrDefault(a => a.ColumnName == column.ColumnName);
                string text = setting != null && !string.IsNullOrEmpty(setting.ColumnHeader_Key)
                    ? Translation.GetString(clientId, verticalId, languageId, setting.ColumnHeader_Key, column.ColumnName)
                    : column.ColumnName;
                body.Append("<th>").Append(HttpUtility.HtmlEncode(text)).Append("</th>");
            }
            body.Append("</tr>");
            foreach (DataRow row in table.Rows)
            {
                body.Append("<tr>");
                foreach (DataColumn column in columns)
                {
                    body.Append("<td>").Append(HttpUtility.HtmlEncode(Convert.ToString(row[column]))).Append("</td>");
                }
                body.Append("</tr>");
            }
            body.Append("</table></body></html>");
            return new Tuple<string, string>(header, body.ToString());
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using LORLARIA.Data;
using Translation = LORLARIA.TranslationLayer.Translation;

namespace LORLARIA.Business
{
    /// <summary>
    /// The tasks of a schedule (or of a project) as the inspection reports print them, read for a
    /// TaskManager.Task.
    /// </summary>
    public static class TaskReport
    {
        /// <summary>
        /// The tasks of the schedule from udp_GetAllTaskList_Report (first table: task, question,
        /// answer, severity, due date and status, with translated column names), and any further
        /// table the procedure returns.
        /// </summary>
        public static DataSet GetAllTaskforReport(this TaskManager.Task task, int scheduleId, long businessVerticalId, int clientId, int verticalId, int languageId)
        {
            DataSet result = Procedure("udp_GetAllTaskList_Report", scheduleId, businessVerticalId, null);
            DataTable tasks = result.Tables[0];
            Rename(tasks, "TaskDescription", Translation.GetString(clientId, verticalId, languageId, "lbl_Task", "Task"));
            Rename(tasks, "Question", Translation.GetString(clientId, verticalId, languageId, "lbl_Question", "Question"));
            Rename(tasks, "Answer", Translation.GetString(clientId, verticalId, languageId, "lbl_Answer", "Answer"));
            Rename(tasks, "Severity", Translation.GetString(clientId, verticalId, languageId, "lbl_Severity", "Severity"));
            Rename(tasks, "DueDate", Translation.GetString(clientId, verticalId, languageId, "lbl_DueDate", "Due Date"));
            Rename(tasks, "Status", Translation.GetString(clientId, verticalId, languageId, "lbl_Status", "Status"));
            return result;
        }

        /// <summary>
        /// The tasks from udp_GetAllTaskList_Report2 (due date, status and assignee), for the
        /// schedule, or for the whole project when scheduleId is 0; a task with images gets their
        /// file names (the ImageID of its entries) in the columns Image1, Image2, ... The hidden
        /// (hdn_) columns are left out.
        /// </summary>
        public static DataSet GetAllTaskforReportWithImages(this TaskManager.Task task, int scheduleId, long? businessVerticalId, int clientId, int verticalId, int languageId, int projectId)
        {
            DataSet result = Procedure("udp_GetAllTaskList_Report2", scheduleId, businessVerticalId, projectId);
            DataTable tasks = result.Tables[0];
            foreach (DataRow row in tasks.Rows)
            {
                if (row.Field<int?>("hdn_ImageCount").GetValueOrDefault() == 0)
                {
                    continue;
                }
                List<string> images = new DLADOConnection().GetAllTaskDetails(row.Field<long>("TaskId"), 0).Tables[0].AsEnumerable()
                    .Select(a => a.Field<string>("ImageID")).Where(a => !string.IsNullOrEmpty(a)).ToList();
                for (int i = 1; i <= images.Count; i++)
                {
                    if (!tasks.Columns.Contains("Image" + i))
                    {
                        tasks.Columns.Add("Image" + i);
                    }
                    row["Image" + i] = images[i - 1];
                }
            }
            foreach (DataColumn column in tasks.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith("hdn_")).ToList())
            {
                tasks.Columns.Remove(column);
            }
            Rename(tasks, "DueDate", Translation.GetString(clientId, verticalId, languageId, "lbl_DueDate", "Due Date"));
            Rename(tasks, "Status", Translation.GetString(clientId, verticalId, languageId, "lbl_Status", "Status"));
            Rename(tasks, "AssignedTo", Translation.GetString(clientId, verticalId, languageId, "lbl_AssignedTo", "Assigned to"));
            return result;
        }

        private static void Rename(DataTable table, string column, string text)
        {
            if (table.Columns.Contains(column))
            {
                table.Columns[column].ColumnName = text;
            }
        }

        private static DataSet Procedure(string name, int scheduleId, long? businessVerticalId, int? projectId)
        {
            DLADOConnection connection = new DLADOConnection();
            try
            {
                DataSet result = new DataSet();
                if (connection.OpenConnection())
                {
                    SqlCommand command = new SqlCommand(name, connection.m_dbConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ScheduleId", SqlDbType.Int).Value = scheduleId;
                    command.Parameters.Add("@BusinessVerticalId", SqlDbType.BigInt).Value = (object)businessVerticalId ?? DBNull.Value;
                    if (projectId.HasValue)
                    {
                        command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = projectId.Value;
                    }
                    new SqlDataAdapter(command).Fill(result);
                }
                return result;
            }
            finally
            {
                connection.CloseConnection();
            }
        }
    }
}

using System.Data;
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
        /// The tasks of the schedule (first table: title, status and due date, with translated
        /// column names) and how many tasks each status holds (second table).
        /// </summary>
        public static DataSet GetAllTaskforReport(this TaskManager.Task task, int scheduleId, long businessVerticalId, int clientId, int verticalId, int languageId)
        {
            DataSet result = new DataSet();
            DataTable tasks = Query("SELECT T.TaskTitle, S.Description AS TaskStatus, T.DueDate FROM TM_Task T LEFT JOIN TM_Status S ON S.ID = T.ID_TM_Status"
                + " WHERE T.AgendamentorId_CH_tblAgendamentor = @ScheduleId ORDER BY T.ID", scheduleId, 0);
            Rename(tasks, "TaskTitle", Translation.GetString(clientId, verticalId, languageId, "lbl_Task", "Task"));
            Rename(tasks, "TaskStatus", Translation.GetString(clientId, verticalId, languageId, "lbl_Status", "Status"));
            Rename(tasks, "DueDate", Translation.GetString(clientId, verticalId, languageId, "lbl_DueDate", "Due Date"));
            result.Tables.Add(tasks);

            DataTable statusCount = Query("SELECT S.Description AS TaskStatus, COUNT(T.ID) AS TaskCount FROM TM_Task T LEFT JOIN TM_Status S ON S.ID = T.ID_TM_Status"
                + " WHERE T.AgendamentorId_CH_tblAgendamentor = @ScheduleId GROUP BY S.Description ORDER BY S.Description", scheduleId, 0);
            Rename(statusCount, "TaskStatus", Translation.GetString(clientId, verticalId, languageId, "lbl_Status", "Status"));
            Rename(statusCount, "TaskCount", Translation.GetString(clientId, verticalId, languageId, "lbl_Count", "Count"));
            result.Tables.Add(statusCount);
            return result;
        }

        /// <summary>
        /// The task entries that carry an image (task title, entry text and ImageID, the image file
        /// name), for the schedule, or for the whole project when scheduleId is 0.
        /// </summary>
        public static DataSet GetAllTaskforReportWithImages(this TaskManager.Task task, int scheduleId, long? businessVerticalId, int clientId, int verticalId, int languageId, int projectId)
        {
            DataSet result = new DataSet();
            DataTable images = Query("SELECT T.TaskTitle, D.Description, D.ImageID FROM TM_Task T INNER JOIN TM_TaskDetail D ON D.ID_TM_Task = T.ID"
                + " LEFT JOIN CH_tblAgendamentor A ON A.AgendamentorId = T.AgendamentorId_CH_tblAgendamentor"
                + " WHERE D.ImageID IS NOT NULL AND D.ImageID <> '' AND ((@ScheduleId > 0 AND T.AgendamentorId_CH_tblAgendamentor = @ScheduleId) OR (@ScheduleId = 0 AND A.ProjectId = @ProjectId))"
                + " ORDER BY T.ID, D.ID", scheduleId, projectId);
            Rename(images, "TaskTitle", Translation.GetString(clientId, verticalId, languageId, "lbl_Task", "Task"));
            Rename(images, "Description", Translation.GetString(clientId, verticalId, languageId, "lbl_Description", "Description"));
            result.Tables.Add(images);
            return result;
        }

        private static void Rename(DataTable table, string column, string text)
        {
            if (table.Columns.Contains(column))
            {
                table.Columns[column].ColumnName = text;
            }
        }

        private static DataTable Query(string sql, int scheduleId, int projectId)
        {
            DLADOConnection connection = new DLADOConnection();
            try
            {
                if (connection.OpenConnection())
                {
                    SqlCommand command = new SqlCommand(sql, connection.m_dbConnection);
                    command.Parameters.Add("@ScheduleId", SqlDbType.Int).Value = scheduleId;
                    command.Parameters.Add("@ProjectId", SqlDbType.Int).Value = projectId;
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

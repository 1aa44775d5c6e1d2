/*
 * Carries inspection task results as untyped DataTable rows: InspectionTasks holds a schedule ID,
 * checklist name and table, and nests one ReponseTasks with its own question, answer and table.
 */
using System.Data;

namespace LORLARIA.Entity.Task
{
    public class InspectionTasks
    {
        public int? ScheduleId { get; set; }

        public string ChecklistName { get; set; }

        public DataTable TaskData { get; set; }

        public ReponseTasks responseTasks { get; set; }
    }
    public class ReponseTasks
    {
       
        public long? executionDetailsId { get; set; }

        public string Question { get; set; }

        public string Answer { get; set; }
               public DataTable TaskData { get; set; }

    }
}

/*
 * Carries one row of a task list result. It mixes hdn_ ids and a color with display text such as
 * establishment, inspection code, technician, checklist question and answer, and task title.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_CP_GetAllTaskList_32_45_sel_Paging_Result
    {
        public long hdn_TaskID { get; set; }
        public int hdn_ScheduleId { get; set; }
        public Nullable<long> hdn_ChecklistExecutionDetailsID { get; set; }
        public string hdn_Color { get; set; }
        public long TaskID { get; set; }
        public string EntityName { get; set; }
        public long hdn_EstablishmentID { get; set; }
        public string NameofEstablishment { get; set; }
        public string InspectionCode { get; set; }
        public string TechnicianName { get; set; }
        public string Checklist { get; set; }
        public string Level { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public string TaskTitle { get; set; }
        /// <summary>
        /// DueDate and Status are strings that hold text as returned. Sorting or comparing DueDate
        /// orders characters, not dates.
        /// </summary>
        public string DueDate { get; set; }
        public string Status { get; set; }
    }
}

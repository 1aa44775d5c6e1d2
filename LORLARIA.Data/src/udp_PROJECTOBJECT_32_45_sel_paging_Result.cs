/*
 * Holds one paged project-object row: hdn_ ids and counts next to SPO_ display columns.
 * hdn_ProjectObjectID is the only plain int. The schedule, execution, status, mail count and
 * checklist ids may all be null.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_PROJECTOBJECT_32_45_sel_paging_Result
    {
        public int hdn_ProjectObjectID { get; set; }
        public Nullable<int> hdn_ScheduleID { get; set; }
        public Nullable<long> hdn_ExecutionID { get; set; }
        public Nullable<int> hdn_StatusID { get; set; }
        public Nullable<int> hdn_MailCount { get; set; }
        public Nullable<int> hdn_ChecklistID { get; set; }
        public string hdn_ScheduleCode { get; set; }
        public string hdn_ObjectName { get; set; }
        public Nullable<System.DateTime> hdn_ClosedDate { get; set; }
        public string SPO_Code { get; set; }
        public string SOB_NameofEstablishment { get; set; }
        public string SPO_Checklist { get; set; }
        public Nullable<System.DateTime> SPO_ScheduleDate { get; set; }
        public string SPO_Inspector { get; set; }
        public string SPO_Status { get; set; }
        /// <summary>
        /// SPO_ClosedDate is a string, while hdn_ClosedDate above is a typed DateTime?. They are
        /// separate properties, and this class does not keep them in step.
        /// </summary>
        public string SPO_ClosedDate { get; set; }
    }
}

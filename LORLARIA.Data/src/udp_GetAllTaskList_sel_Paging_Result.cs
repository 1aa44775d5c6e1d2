/*
 * Carries one task list row. It holds inspection code, question and answer, color, title,
 * assignee, status text, severity, priority, root cause, corrective action, ISO clause and five
 * LTE_TASK label strings. It also holds ids of the checklist execution detail, owner, task type,
 * establishment, contact, object and parent task. Beyond udp_GetAllSubTaskList_sel_Paging_Result,
 * it adds task workflow and workflow execution detail ids, an entity id, a service type id and a
 * second agendamentor id.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetAllTaskList_sel_Paging_Result
    {
        public long ID { get; set; }
        public Nullable<long> ID_PI_ChecklistExecutionDetails { get; set; }
        public string InspectionCode { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public Nullable<long> AnswerID { get; set; }
        public string Color { get; set; }
        public string TaskTitle { get; set; }
        public string AssignedTo { get; set; }
        public string Status { get; set; }
        public string StatusType { get; set; }
        public string InspectionResult { get; set; }
        public Nullable<System.DateTime> DueDate { get; set; }
        public Nullable<int> AgendamentorId_CH_tblAgendamentor { get; set; }
        public string Severity { get; set; }
        public string Priority { get; set; }
        public Nullable<bool> isShowContactUsers { get; set; }
        public Nullable<long> ID_User_Internal_Owner { get; set; }
        public Nullable<long> ID_PI_TaskType { get; set; }
        public string TaskTypeDescription { get; set; }
        public string RootCause { get; set; }
        public string CorrectiveAction { get; set; }
        public string ISOClause { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
        public Nullable<long> ID_PI_Contact { get; set; }
        public string TaskObject { get; set; }
        public Nullable<long> CreateUserId { get; set; }
        public Nullable<long> ModifiedUserId { get; set; }
        public string LTE_TASK_Label1 { get; set; }
        public string LTE_TASK_Label2 { get; set; }
        public string LTE_TASK_Label3 { get; set; }
        public string LTE_TASK_Label4 { get; set; }
        public string LTE_TASK_Label5 { get; set; }
        public Nullable<long> hdn_ObjectID { get; set; }
        public Nullable<long> ParentTaskId { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlow { get; set; }
        public Nullable<long> ID_PI_TaskWorkflowExecutionDetails { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<int> PIServiceTypeId_PI_tblMasterServicetype { get; set; }
        /// <summary>
        /// The 1 suffix separates this field from AgendamentorId_CH_tblAgendamentor above. Both are
        /// nullable ints and can hold different values.
        /// </summary>
        public Nullable<int> AgendamentorId_CH_tblAgendamentor1 { get; set; }
        /// <summary>
        /// The status id sits here at the end, while its label is in Status. A status id and its
        /// text are read from two separate fields.
        /// </summary>
        public Nullable<long> Id_TM_Status { get; set; }
    }
}

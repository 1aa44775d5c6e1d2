/*
 * Holds one wide row describing a single task. First come its own columns: title, status, dates,
 * internal and external owners, priority, severity, root cause, corrective action, workflow,
 * entity and parent links, and horizontal deployment fields. Then come descriptive text fields
 * such as question, answer, creator, inspector, checklist, establishment, inspection code and
 * assignee.
 */
using System;

namespace LORLARIA.Data
{
    public class GetTaskbyId_Result
    {
        public long ID { get; set; }
        public string TaskTitle { get; set; }
        /// <summary>
        /// ID_TM_Status holds the status key, while StatusType and TaskStatus carry text; any of
        /// them may be null.
        /// </summary>
        public Nullable<long> ID_TM_Status { get; set; }
        public string InspectionResult { get; set; }
        public Nullable<long> ID_PI_ChecklistExecutionDetails { get; set; }
        public Nullable<System.DateTime> DueDate { get; set; }
        /// <summary>
        /// A task can carry an internal owner, an external owner, both or neither, since each ID is
        /// nullable.
        /// </summary>
        public Nullable<long> ID_User_Internal_Owner { get; set; }
        public Nullable<long> ID_User_External_Owner { get; set; }
        public Nullable<long> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<long> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string Priority { get; set; }
        public string Severity { get; set; }
        public Nullable<bool> isShowContactUsers { get; set; }
        public string StatusType { get; set; }
        public Nullable<long> ID_PI_TaskType { get; set; }
        public Nullable<System.DateTime> ClosedDate { get; set; }
        public Nullable<int> AgendamentorId_CH_tblAgendamentor { get; set; }
        public string Color { get; set; }
        public Nullable<long> ID_PI_BPMTaskDetails { get; set; }
        public Nullable<long> ID_PI_ChecklistExecution { get; set; }
        public Nullable<long> QuestionID { get; set; }
        public string RootCause { get; set; }
        public string CorrectiveAction { get; set; }
        public string ISOClause { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
        public Nullable<long> ID_PI_Contact { get; set; }
        /// <summary>
        /// ParentTaskId is nullable, so a task may have no parent link.
        /// </summary>
        public Nullable<long> ParentTaskId { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<int> PIServiceTypeId_PI_tblMasterServicetype { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlow { get; set; }
        public Nullable<long> ID_PI_TaskWorkflowExecutionDetails { get; set; }
        public Nullable<int> SubTaskCategory { get; set; }
        /// <summary>
        /// HorizontalDeployment, HDDate and HorizontalDescription sit together;
        /// HorizontalDeployment is a nullable int, not a flag.
        /// </summary>
        public Nullable<int> HorizontalDeployment { get; set; }
        public Nullable<System.DateTime> HDDate { get; set; }
        public string HorizontalDescription { get; set; }
        public Nullable<int> NCClassification { get; set; }
        public Nullable<bool> PublishTask { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public string CreatedUser { get; set; }
        public string TaskStatus { get; set; }
        public string Inspector { get; set; }
        public string Checklist { get; set; }
        public string NameofEstablishment { get; set; }
        public string InspectionCode { get; set; }
        public string AssignedTo { get; set; }
        public string TaskTypeDescription { get; set; }
        /// <summary>
        /// ScaleValue and ScaleColor give a scale number with its color text, and either may be
        /// null.
        /// </summary>
        public Nullable<int> ScaleValue { get; set; }
        public string ScaleColor { get; set; }
        public Nullable<int> InspectionDate { get; set; }
        public string ImediateLevel { get; set; }
        public string TaskObject { get; set; }
    }
}

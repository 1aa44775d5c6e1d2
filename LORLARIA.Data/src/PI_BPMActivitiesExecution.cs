/*
 * Holds one running instance of a BPM activity inside a CH_tblProjectBasics project: its status,
 * dates, employee, sort position and many nullable flags for review, signature, approval and
 * result handling. Rows reference each other: PI_BPMActivitiesExecution2 is the single row this
 * one refers to, and PI_BPMActivitiesExecution1 collects the rows that refer to this one. Each row
 * also collects its supervisors, users and escalation executions. The constructor creates all four
 * collections empty, so a new instance can take related rows before it is saved.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_BPMActivitiesExecution
    {
        public PI_BPMActivitiesExecution()
        {
            this.PI_BPMActivitiesExecution1 = new HashSet<PI_BPMActivitiesExecution>();
            this.PI_BPMActivitiesExecutionSupervisors = new HashSet<PI_BPMActivitiesExecutionSupervisors>();
            this.PI_EscalationExecution = new HashSet<PI_EscalationExecution>();
            this.PI_BPMActivitiesExecutionUsers = new HashSet<PI_BPMActivitiesExecutionUsers>();
        }
    
        public long ID { get; set; }
        public int ProjectId_CH_tblProjectBasics { get; set; }
        public Nullable<int> AgendamentorId_CH_tblagendamentor { get; set; }
        /// <summary>
        /// Required key to the activity definition this row executes. This class has no navigation
        /// property for it, so the definition must be loaded by key.
        /// </summary>
        public long ID_PI_BPMDefinitionActivites { get; set; }
        public Nullable<int> EmployeeId_CH_tblEmployeeBasics { get; set; }
        /// <summary>
        /// Non-nullable key behind PI_BPMActivityStatus, so every row carries a status.
        /// </summary>
        public int ID_PI_BPMActivityStatus { get; set; }
        public bool Active { get; set; }
        public string Observation { get; set; }
        /// <summary>
        /// SortOrder is a plain int, so an instance that never sets it is saved with 0.
        /// </summary>
        public int SortOrder { get; set; }
        /// <summary>
        /// StartDate is required and EndDate is optional. ActualCompletedDate is a separate
        /// nullable date, kept apart from EndDate.
        /// </summary>
        public System.DateTime StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string ActivityName { get; set; }
        /// <summary>
        /// DurationType and DurationInterval are strings, so any numeric interval has to be parsed
        /// by the code that reads it.
        /// </summary>
        public string DurationType { get; set; }
        public string DurationInterval { get; set; }
        /// <summary>
        /// The nullable bool flags from here on can hold true, false or null. Tests such as == true
        /// treat null as false, while .Value throws on null.
        /// </summary>
        public Nullable<bool> ReInspectionRequired { get; set; }
        public Nullable<bool> DigitalSignatureRequired { get; set; }
        public Nullable<bool> TaskHistoryRequired { get; set; }
        public string ActivityType { get; set; }
        public Nullable<int> ParentId { get; set; }
        public string Type { get; set; }
        public Nullable<long> PhaseID { get; set; }
        public string SignatureName { get; set; }
        public Nullable<bool> IsAllowParallel { get; set; }
        public Nullable<long> Reviewer { get; set; }
        public Nullable<System.DateTime> ActualCompletedDate { get; set; }
        public Nullable<bool> RevisionRequired { get; set; }
        /// <summary>
        /// Separator and StartNo have the same names and types as fields on PI_BPMDefinition, but
        /// this row stores its own values for them.
        /// </summary>
        public string Separator { get; set; }
        public Nullable<int> StartNo { get; set; }
        public Nullable<bool> ReviewAll { get; set; }
        public Nullable<bool> ApproverRequired { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<bool> IsEnableResult { get; set; }
        public Nullable<bool> ReviewAllActivity { get; set; }
        public Nullable<bool> ReviewAllReport { get; set; }
        public Nullable<bool> IsAllowDisagree { get; set; }
        public Nullable<bool> IsAllowToChangeResponse { get; set; }
        public Nullable<bool> ShowHiddenQuestions { get; set; }
        public Nullable<bool> CompleteWorkflow { get; set; }
        public string SnagResult { get; set; }
    
        public virtual CH_tblProjectBasics CH_tblProjectBasics { get; set; }
        public virtual PI_BPMActivityStatus PI_BPMActivityStatus { get; set; }
        public virtual ICollection<PI_BPMActivitiesExecution> PI_BPMActivitiesExecution1 { get; set; }
        public virtual PI_BPMActivitiesExecution PI_BPMActivitiesExecution2 { get; set; }
        public virtual ICollection<PI_BPMActivitiesExecutionSupervisors> PI_BPMActivitiesExecutionSupervisors { get; set; }
        public virtual ICollection<PI_EscalationExecution> PI_EscalationExecution { get; set; }
        public virtual ICollection<PI_BPMActivitiesExecutionUsers> PI_BPMActivitiesExecutionUsers { get; set; }
    }
}

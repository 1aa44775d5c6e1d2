/*
 * Records one execution of a workflow activity inside a project: the definition activity it comes
 * from, status, employee, dates, duration and a set of nullable behaviour flags.
 * BPMScheduleDetails carries a list of these.
 */
namespace LORLARIA.Entity
{
    public class BPMActivitiesExecution
    {
        public long ID { get; set; }
        /// <summary>
        /// This project ID is an int while BPMScheduleDetails.ProjectID is a long. Copying it here
        /// needs an explicit cast, which overflows for values above 2,147,483,647.
        /// </summary>
        public int ProjectId_CH_tblProjectBasics { get; set; }
        public int? AgendamentorId_CH_tblagendamentor { get; set; }
        public long ID_PI_BPMDefinitionActivites { get; set; }
        public string ActivityName { get; set; }
        /// <summary>
        /// This int? and the string EmployeeId further down are separate properties. Setting one
        /// does not fill the other.
        /// </summary>
        public int? EmployeeId_CH_tblEmployeeBasics { get; set; }
        public int ID_PI_BPMActivityStatus { get; set; }
        public bool Active { get; set; }
        public string Observation { get; set; }
        public int SortOrder { get; set; }
        /// <summary>
        /// StartDate cannot be null and reads DateTime.MinValue if never set, while EndDate stays
        /// null until given.
        /// </summary>
        public System.DateTime StartDate { get; set; }
        public System.DateTime? EndDate { get; set; }
        public bool? DigitalSignatureRequired { get; set; }
        public bool? ReInspectionRequired { get; set; }
        public bool? TaskHistoryRequired { get; set; }
        public string ActivityType { get; set; }
        public string DurationType { get; set; }
        public int? DurationInterval { get; set; }
        public int? CreatedUserId { get; set; }
        public System.DateTime? CreationDate { get; set; }
        public int? ModifiedUserId { get; set; }
        public System.DateTime? ModifiedDate { get; set; }
        public string StatusCode { get; set; }
        public string Type { get; set; }
        public long PhaseID { get; set; }
        public bool? IsAllowParallel { get; set; }
        public bool? RevisionRequired { get; set; }
        public string Separator { get; set; }
        public bool? IsDeleted { get; set; }
        public int? StartNo { get; set; }
        /// <summary>
        /// Inside this class, the simple name ReviewAll in an expression means this bool? property,
        /// not the ReviewAll class in the same namespace.
        /// </summary>
        public bool? ReviewAll { get; set; }
        public bool? ApproverRequired { get; set; }
        public bool? IsAllowDisagree { get; set; }
        public bool? IsAllowToChangeResponse { get; set; }
        public bool? ShowHiddenQuestions { get; set; }
        public bool? IsEnableResult { get; set; }
        public bool? CompleteWorkflow { get; set; }
        /// <summary>
        /// ImmediateSupervisors stays null until assigned.
        /// </summary>
        public int[] ImmediateSupervisors { get; set; }
        public string EmployeeId { get; set; }
        public bool? IsAllowMultipleUser { get; set; }
    }
}

/*
 * Carries the data for scheduling a workflow run and the small records around it.
 * BPMScheduleDetails bundles project, checklist, client, entity, product, language and definition
 * IDs with a list of BPMActivitiesExecution rows. ReviewList groups ReviewAll items under one
 * activity, project and status. The remaining types hold comments, ID pairs, supervisors and
 * approval status, and none contain logic.
 */
using System.Collections.Generic;

namespace LORLARIA.Entity
{
    public class BPMScheduleDetails
    {
        public long ObjectID { get; set; }
        /// <summary>
        /// ProjectID is a long here but an int in BPMActivitiesExecution. Copying it into each row
        /// needs an explicit cast, which truncates, or throws in a checked context, above
        /// 2,147,483,647.
        /// </summary>
        public long ProjectID { get; set; }
        public int ChecklistId { get; set; }
        public int UserId { get; set; }
        public int ClientID { get; set; }
        public string ClientName { get; set; }
        public int EntityID { get; set; }
        public string EntityName { get; set; }
        public int VerticalID { get; set; }
        public int? EmployeeId { get; set; }
        public int LanguageID { get; set; }
        public int ProductID { get; set; }
        public string ProductName { get; set; }
        public string ProjectName { get; set; }
        public int BPMDefinitionId { get; set; }
        public int? TypeofAudit { get; set; }
        public string ScopeofAudit { get; set; }
        public long? ID_PI_BulkSchedule { get; set; }
        /// <summary>
        /// ScheduleDate and ScheduleTime are separate DateTime? values, and nothing here combines
        /// them.
        /// </summary>
        public System.DateTime? ScheduleDate { get; set; }
        public System.DateTime? ScheduleTime { get; set; }
        public List<BPMActivitiesExecution> lstActivityExecutionDetails { get; set; }
    }

    public class AuditType
    {
        public long ID { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// The same name is a bool? property on BPMActivitiesExecution. Only ReviewList.lstReview holds
    /// instances of this class.
    /// </summary>
    public class ReviewAll
    {
        public long ID { get; set; }
        public int AgendamentorID { get; set; }
    }

    public class ReviewList
    {
        public int ActivityID { get; set; }
        public int ProjectID { get; set; }
        public int StatusID { get; set; }
        public string Observation { get; set; }
        public List<ReviewAll> lstReview { get; set; }
    }
    public class BPMComments
    {
        public long ID { get; set; }
        public string Observation { get; set; }
        public System.DateTime? ModifiedDate { get; set; }
        public string EmployeeName { get; set; }
        public string ActivityName { get; set; }
        public int EmployeeId { get; set; }
    }
    public class BPMcommentslist
    {
        public List<BPMComments> lstComments { get; set; }
    }

    public class BPMscheduleIDs
    {
        public long ActivityID { get; set; }
        public int? scheduleID { get; set; }
    }

    public class ImmediateSupervisor
    {
        public int ActivityID { get; set; }
        /// <summary>
        /// The property shares its name with its element type, and in the type argument the name
        /// still binds to the class.
        /// </summary>
        public List<supervisor> supervisor { get; set; }
    }
    public class supervisor
    {
        public int EmployeeID { get; set; }
        public string EmployeeName { get; set; }
    }

    public class GetApprovalStatusModel
    {
        /// <summary>
        /// scheduleApproval is a plain bool that defaults to false, while approverStatus may be
        /// null.
        /// </summary>
        public bool scheduleApproval { get; set; }
        public string approverStatus { get; set; }
    }

    public class BPMChecklistIDs
    {
        public int checklistID { get; set; }
        public int scheduleID { get; set; }
    }
}

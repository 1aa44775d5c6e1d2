/*
 * Data shapes for project layout scheduling, with no behaviour. LayoutFile names a stored file,
 * and LayoutSchedule is a flat row linking entity, object, checklist, product and status.
 * ProjectLayoutScheduleList pairs a nested tree with a flat list. In the tree, LayoutActivitesList
 * holds LayoutPhaseList items and each phase holds LayoutActivityDetails; the flat list holds
 * LayoutActivityDefinitionDetails. CloneActivityDetails carries what a single activity copy needs.
 * Every list and array property starts null.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Entity
{
    public class LayoutFile
    {
        public long Id { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }

    }

    /// <summary>
    /// ObjectTypeId, ObjectId and ChecklistId are non-nullable longs that read 0 when unset, while
    /// EntityId and ProductId are nullable.
    /// </summary>
    public class LayoutSchedule
    {
        public Nullable<long> EntityId { get; set; }
        public string EntityName { get; set; }
        public long ObjectTypeId { get; set; }
        public string ObjectTypeName { get; set; }
        public long ObjectId { get; set; }
        public string ObjectName { get; set; }
        public long ChecklistId { get; set; }
        public string ChecklistName { get; set; }

        public Nullable<long> ID_PI_BPMDefinition { get; set; }
        public Nullable<long> ProductId { get; set; }
        public string ProductName { get; set; }
        public string ProjectName { get; set; }

        public Nullable<int> EntityUserId { get; set; }
        public string PublishStatus { get; set; }
        public Nullable<int> StatusID_PI_StatusInformation { get; set; }
    }


    /// <summary>
    /// The tree and the flat definition list are set independently; nothing here keeps their
    /// activity ids in step.
    /// </summary>
    public class ProjectLayoutScheduleList
    {
        public LayoutActivitesList LayoutActivitesList { get; set; }
        public List<LayoutActivityDefinitionDetails> LayoutActivityDefinitionDetails { get; set; }
    }

    public class LayoutActivitesList
    {
        public List<LayoutPhaseList> LayoutPhaseList { get; set; }
    }

    public class LayoutPhaseList
    {
        public string ActivityName { get; set; }
        public string ActivityDescription { get; set; }

        public long PhaseID { get; set; }
        public long ID_PI_BPMDefinition { get; set; }
        public string Type { get; set; }
        public Nullable<bool> IsScheduleApproval { get; set; }

        /// <summary>
        /// ActivityDetails holds the activities under this phase; each child also carries its own
        /// PhaseID, which the class does not check against this phase's ID.
        /// </summary>
        public List<LayoutActivityDetails> ActivityDetails { get; set; }
        public long ID { get; set; }
        /// <summary>
        /// SortOrder is a nullable long here and in LayoutActivityDetails, but a nullable int in
        /// LayoutActivityDefinitionDetails, so copying it between them needs a conversion.
        /// </summary>
        public Nullable<long> SortOrder { get; set; }
    }

    public class LayoutActivityDetails
    {
        public string ActivityName { get; set; }
        public long ID { get; set; }
        public long ID_PI_BPMDefinition { get; set; }
        public string Type { get; set; }
        public string DurationType { get; set; }
        public Nullable<int> DurationInterval { get; set; }
        public string ActivityType { get; set; }
        public List<UserDetail> UserDetail { get; set; }
        /// <summary>
        /// ID_PI_UserGroup is an array of group ids and UserDetail a list; both are null until
        /// assigned.
        /// </summary>
        public long[] ID_PI_UserGroup { get; set; }
        public long PhaseID { get; set; }
        /// <summary>
        /// ParentId is a nullable int while ID is a long, so matching a child to its parent means
        /// converting between the two types.
        /// </summary>
        public Nullable<int> ParentId { get; set; }
        public Nullable<bool> ReInspectionRequired { get; set; }
        public Nullable<long> SortOrder { get; set; }
        public bool AllowParallel { get; set; }
        public Nullable<bool> IsAllowMultipleUsers { get; set; }
        public Nullable<DateTime> StartDate { get; set; }

        public Nullable<int> ServiceTypeId_CH_TblMastServiceType { get; set; }

        public Nullable<bool> ReviewAll { get; set; }

        public Nullable<long> ID_PI_BPMDefinitionActivites_GoTo { get; set; }
        public bool IsshowAlternatetxt { get; set; }
        /// <summary>
        /// The hdn_ properties, ReviewAll, IsAllowDisagree, IsAllowChgRes, ShowHiddenQus,
        /// EnableResult and IsshowAlternatetxt have counterparts with different names in
        /// LayoutActivityDefinitionDetails. A name-based mapper would therefore not pair them, and
        /// copying between the classes has to name each pair.
        /// </summary>
        public bool hdn_IsAllowClone { get; set; }


        public Nullable<bool> IsAllowDisagree { get; set; }
        public Nullable<bool> IsAllowChgRes { get; set; }
        public Nullable<bool> ShowHiddenQus { get; set; }
        public Nullable<bool> EnableResult { get; set; }
        public Nullable<bool> CompleteWorkflow { get; set; }
        public Nullable<bool> IsSnagFlow { get; set; }

        public string userName { get; set; }
        /// <summary>
        /// userName is a single string and userlst an array of strings; the class does not keep one
        /// in step with the other.
        /// </summary>
        public string[] userlst { get; set; }


        public Nullable<bool> hdn_IsAllowToChangeResponse { get; set; }
        public string hdn_AcceptLabelDescription { get; set; }
        public string hdn_RejectLabelDescription { get; set; }
        public Nullable<bool> hdn_TaskNotRequired { get; set; }
        public Nullable<bool> hdn_SignNotRequired { get; set; }
        public Nullable<bool> hdn_IsCommentsMandatory { get; set; }

    }

    /// <summary>
    /// A wide activity record that mixes definition settings, such as duration, go-to target, user
    /// groups and review options, with execution data such as status, allocation, coordinates,
    /// actual dates and export flags. The notification fields are also held here.
    /// </summary>
    public class LayoutActivityDefinitionDetails
    {
        public long ID { get; set; }
        public long ID_PI_BPMDefinition { get; set; }
        public string ActivityName { get; set; }
        public string ActivityDescription { get; set; }
        public Nullable<int> ServiceTypeId_CH_TblMastServiceType { get; set; }
        public Nullable<int> agendamentoreID { get; set; }
        public string DurationType { get; set; }
        public Nullable<int> DurationInterval { get; set; }
        public Nullable<long> ID_PI_BPMDefinitionActivites_GoTo { get; set; }
        public Nullable<bool> ReInspectionRequired { get; set; }
        public List<UserDetail> UserDetails { get; set; }
        public Nullable<bool> SignNotRequired { get; set; }
        public Nullable<bool> TaskNotRequired { get; set; }
        public string ActivityType { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        public long[] ID_PI_UserGroup { get; set; }
        public Nullable<int> ParentId { get; set; }

        public string serviceType { get; set; }
        public Nullable<int> NoofChildTasks { get; set; }
        /// <summary>
        /// Parallel is a string while IsParallel is a nullable bool; the two are stored separately
        /// and never reconciled here.
        /// </summary>
        public string Parallel { get; set; }
        public Nullable<long> PhaseID { get; set; }
        public string Type { get; set; }
        public string ActivityStatus { get; set; }
        public string ActivityStatusCode { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public Nullable<bool> IsParallel { get; set; }
        /// <summary>
        /// StartDate is a string here but a nullable DateTime in LayoutActivityDetails, so moving
        /// it between them needs parsing or formatting.
        /// </summary>
        public string StartDate { get; set; }
        public Nullable<int> Allocatedto { get; set; }
        public Nullable<int> statusID { get; set; }
        public Nullable<long> ExecutionID { get; set; }
        public Nullable<long> Notification { get; set; }
        public Nullable<long> NotificationFailed { get; set; }
        /// <summary>
        /// IsEnable, IsCancelEnable, IsAudit, IsLocked and IsUnlockAccess are nullable ints rather
        /// than bools, so they can hold null or any integer, not just two states.
        /// </summary>
        public Nullable<int> IsEnable { get; set; }

        public Nullable<bool> RevisionRequired { get; set; }
        public string Separator { get; set; }
        public Nullable<int> StartNo { get; set; }
        public Nullable<bool> ReviewAll { get; set; }
        public Nullable<bool> AllowDisagree { get; set; }
        public Nullable<bool> ShowHiddenQus { get; set; }
        public Nullable<bool> IsEnableResult { get; set; }
        public Nullable<bool> IsShowAlternateText { get; set; }
        public Nullable<bool> CompleteWorkflow { get; set; }
        public Nullable<int> IsCancelEnable { get; set; }
        public Nullable<bool> IsAllowClone { get; set; }
        public Nullable<bool> IsDeleted { get; set; }

        public Nullable<int> IsAudit { get; set; }
        public Nullable<bool> ReviewAllActivity { get; set; }
        public Nullable<bool> ReviewAllReport { get; set; }
        public Nullable<DateTime> ActualStartDate { get; set; }
        public Nullable<DateTime> ActualCompletedDate { get; set; }

        public Nullable<bool> IsAllowMultipleUsers { get; set; }
        public Nullable<bool> IsAllUserEditAccess { get; set; }
        public Nullable<int> IsLocked { get; set; }
        public Nullable<int> IsUnlockAccess { get; set; }
        public Nullable<bool> IsInspectionExported { get; set; }

        public Nullable<bool> AllowChangeResponse { get; set; }
        public string AcceptLabelDescription { get; set; }
        public string RejectLabelDescription { get; set; }
        public Nullable<bool> EscalationNotRequired { get; set; }
        public Nullable<long> ID_PI_EscalationWorkflow { get; set; }
        public Nullable<bool> IsCommentsMandatory { get; set; }

        /// <summary>
        /// IsCloneInspectionExported and the BOM and layout flags below are non-nullable bools that
        /// default to false, unlike the nullable flags above.
        /// </summary>
        public bool IsCloneInspectionExported { get; set; }
        public Nullable<int> ChecklistId { get; set; }
        public string BOMFileName { get; set; }
        public string Layout { get; set; }
        public string OutputLayout { get; set; }
        public bool BOMNotRequired { get; set; }
        public bool LayoutNotRequired { get; set; }
        public Nullable<int> SortOrder { get; set; }
        public bool AllowDynamicActivity { get; set; }
        public bool BOMImportSuccess { get; set; }
    }

    /// <summary>
    /// All ids here are non-nullable, so an unset one reads as 0. ActivityDate is a string, and
    /// EmployeeId is a string with a separate nullable int EmployeeId_CH_tblEmployeeBasics beside
    /// it.
    /// </summary>
    public class CloneActivityDetails
    {
        public int BPMDefinitionId { get; set; }
        public int ParentId { get; set; }
        public int ActivityId { get; set; }
        public string ActivityName { get; set; }
        public string EmployeeId { get; set; }
        public Nullable<int> EmployeeId_CH_tblEmployeeBasics { get; set; }
        public string ActivityDate { get; set; }
        public int ProjectId { get; set; }

        public int ChecklistId { get; set; }
        public long ObjectId { get; set; }
    }

}

/*
 * Defines the data shapes for workflow activities, along with records for escalation, NCDetails,
 * notifications, CancelProjectDetails and inspection counts. BPMDefinitionActivites is the flat
 * record of one activity, and BPMDefinitionActiviteslist wraps a list of them with risk settings.
 * GetActivitiesResult nests similar data by phase: a list of Phaselist entries, each holding
 * ActivityDetails, each of which lists UserDetail entries. None of these types contain logic, and
 * every list or array property starts null until filled.
 */
using System.Collections.Generic;

namespace LORLARIA.Entity
{
    /// <summary>
    /// Pairs a notification code with an email template ID and a StoreProcedureName string. The
    /// type only stores them.
    /// </summary>
    public class EscalationNotificationDetails
    {
        public string Notificationcode { get; set; }
        public long ID_PI_EmailTemplate { get; set; }
        public string StoreProcedureName { get; set; }
    }

    /// <summary>
    /// EntityID is a long here, while the product, client, agendamentor and checklist IDs are ints.
    /// Filling those from long sources therefore needs narrowing casts.
    /// </summary>
    public class EscalationTemplateDetail
    {
        public long EntityID { get; set; }
        public string ProjectCode { get; set; }
        public string EntityName { get; set; }
        public string ChecklistName { get; set; }
        public string ProductName { get; set; }
        public int ProductId { get; set; }
        public int clientId { get; set; }
        public int AgendamentorId { get; set; }
        public int ChecklistId { get; set; }
        public string EstablishmentName { get; set; }
    }

    /// <summary>
    /// CreationDate and DueDate cannot be null and read DateTime.MinValue when unset. The links
    /// other than TaskID and CreateUserId may be null.
    /// </summary>
    public class NCDetails
    {
        public long TaskID { get; set; }
        public string TaskTitle { get; set; }
        public long CreateUserId { get; set; }
        public string CreatorEmployeeName { get; set; }
        public string AllocatorEmployeeName { get; set; }
        public System.DateTime CreationDate { get; set; }
        public long? ID_User_Internal_Owner { get; set; }
        public long? ID_PI_Establishment { get; set; }
        public int? AgendamentorID { get; set; }
        public long? EntityID { get; set; }
        public string EntityName { get; set; }
        public System.DateTime DueDate { get; set; }
        public int? ProductId { get; set; }
    }

    /// <summary>
    /// Pairs StartDate and EndDate with ActualStartDate and ActualCompletedDate, all nullable. It
    /// carries status as three strings plus an int ID.
    /// </summary>
    public class ActivitySummary
    {

        public string ActivityName { get; set; }

        public string EmployeeName { get; set; }

        public System.DateTime? StartDate { get; set; }

        public System.DateTime? ActualStartDate { get; set; }

        public System.DateTime? EndDate { get; set; }

        public System.DateTime? ActualCompletedDate { get; set; }

        public string ActivityStatus { get; set; }

        public string ActivityComments { get; set; }

        public string StatusCode { get; set; }

        public string StatusText { get; set; }

        public int Id_PI_BPMActivityStatus { get; set; }

        /// <summary>
        /// DurationInterval is a plain int here but int? in BPMDefinitionActivites and
        /// ActivityDetails. Copying from those needs a default, and GetValueOrDefault yields 0 for
        /// null.
        /// </summary>
        public int DurationInterval { get; set; }


    }
    /// <summary>
    /// Flat record of one activity that mixes its settings with status, execution, employee and
    /// actual-date fields. Most switches are bool?, but IsEnable, IsCancelEnable, IsAudit, IsLocked
    /// and IsUnlockAccess are int?, so their type allows any integer or null.
    /// </summary>
    public class BPMDefinitionActivites
    {
        public long ID { get; set; }
        public long ID_PI_BPMDefinition { get; set; }
        public string ActivityName { get; set; }
        public string ActivityDescription { get; set; }
        public int? ServiceTypeId_CH_TblMastServiceType { get; set; }
        public int? agendamentoreID { get; set; }
        public string DurationType { get; set; }
        public int? DurationInterval { get; set; }
        public long? ID_PI_BPMDefinitionActivites_GoTo { get; set; }
        public bool? ReInspectionRequired { get; set; }
        /// <summary>
        /// UserDetails is a list of UserDetail and ID_PI_UserGroup is a long array. Both start null
        /// and neither is derived from the other.
        /// </summary>
        public List<UserDetail> UserDetails { get; set; }
        public bool? SignNotRequired { get; set; }
        public bool? TaskNotRequired { get; set; }
        public string ActivityType { get; set; }
        public int? CreatedUserId { get; set; }
        public System.DateTime? CreationDate { get; set; }
        public int? ModifiedUserId { get; set; }
        public System.DateTime? ModifiedDate { get; set; }
        public long[] ID_PI_UserGroup { get; set; }
        /// <summary>
        /// ParentId is int? while ParentActivityID further down is long?. The two are separate
        /// properties.
        /// </summary>
        public int? ParentId { get; set; }
        public string serviceType { get; set; }
        public int? NoofChildTasks { get; set; }
        public string Parallel { get; set; }
        public long? PhaseID { get; set; }
        public string Type { get; set; }
        public string ActivityStatus { get; set; }
        public string ActivityStatusCode { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public bool? IsParallel { get; set; }
        /// <summary>
        /// StartDate is a string here, unlike the DateTime? StartDate of ActivityDetails and the
        /// DateTime StartDate of BPMActivitiesExecution. Moving values between them needs parsing
        /// or formatting.
        /// </summary>
        public string StartDate { get; set; }
        public int? Allocatedto { get; set; }
        public int? statusID { get; set; }
        public long? ExecutionID { get; set; }
        /// <summary>
        /// Inside this class, the simple name Notification in an expression means this long?
        /// property. The Notification class is still reached where a type is expected.
        /// </summary>
        public long? Notification { get; set; }
        public long? NotificationFailed { get; set; }
        public int? IsEnable { get; set; }
        public bool? RevisionRequired { get; set; }
        public string Separator { get; set; }
        public int? StartNo { get; set; }
        public bool? ReviewAll { get; set; }
        public bool? AllowDisagree { get; set; }
        public bool? ShowHiddenQus { get; set; }
        public bool? IsEnableResult { get; set; }
        public bool? IsShowAlternateText { get; set; }
        public bool? CompleteWorkflow { get; set; }
        public int? IsCancelEnable { get; set; }
        public bool? IsAllowClone { get; set; }
        public bool? IsDeleted { get; set; }
        public int? IsAudit { get; set; }
        public bool? ReviewAllActivity { get; set; }
        public bool? ReviewAllReport { get; set; }
        public System.DateTime? ActualStartDate { get; set; }
        public System.DateTime? ActualCompletedDate { get; set; }
        public bool? IsAllowMultipleUsers { get; set; }
        public bool? IsAllUserEditAccess { get; set; }
        public int? IsLocked { get; set; }
        public int? IsUnlockAccess { get; set; }
        public bool? IsInspectionExported { get; set; }
        public bool? AllowChangeResponse { get; set; }
        public string AcceptLabelDescription { get; set; }
        public string RejectLabelDescription { get; set; }
        public bool? EscalationNotRequired { get; set; }
        public long? ID_PI_EscalationWorkflow { get; set; }
        public bool? IsCommentsMandatory { get; set; }
        /// <summary>
        /// This property and the three after it are plain bools defaulting to false, unlike the
        /// nullable flags around them, so they cannot express an unset state.
        /// </summary>
        public bool IsCloneInspectionExported { get; set; }
        public bool BOMNotRequired { get; set; }
        public bool AllowDynamicActivity { get; set; }
        public bool LayoutNotRequired { get; set; }
        public bool? EscalationCommentRequired { get; set; }
        public long? ParentActivityID { get; set; }
        public bool? IsPendingInterface { get; set; }
    }

    /// <summary>
    /// Wraps the flat activity list with EnableRisk and a Riskstatus string. AllBPMActivities is
    /// null until assigned.
    /// </summary>
    public class BPMDefinitionActiviteslist
    {
        public bool? EnableRisk { get; set; }
        public string Riskstatus { get; set; }
        public List<BPMDefinitionActivites> AllBPMActivities { get; set; }
    }

    /// <summary>
    /// Outer level of the nested shape. The property Phaselist shares its name with its element
    /// type, and the type name still binds to the class in type positions.
    /// </summary>
    public class GetActivitiesResult
    {
        public List<Phaselist> Phaselist { get; set; }

    }

    /// <summary>
    /// Holds one phase entry with its activities in ActivityDetails.
    /// </summary>
    public class Phaselist
    {
        public string ActivityName { get; set; }
        public string ActivityDescription { get; set; }
        public long PhaseID { get; set; }
        public long ID_PI_BPMDefinition { get; set; }
        public string Type { get; set; }
        public bool? IsScheduleApproval { get; set; }
        public List<ActivityDetails> ActivityDetails { get; set; }
        public long ID { get; set; }
        /// <summary>
        /// SortOrder is long?, so code that orders phases must decide where nulls go. With LINQ
        /// OrderBy, null entries sort before any value, so [3, null, 1] becomes [null, 1, 3].
        /// </summary>
        public long? SortOrder { get; set; }
    }

    /// <summary>
    /// Holds one activity inside a phase. Its flag names differ from BPMDefinitionActivites
    /// (IsAllowChgRes against AllowChangeResponse, hdn_IsAllowClone against IsAllowClone), so
    /// mapping between the two is field by field.
    /// </summary>
    public class ActivityDetails
    {
        public string ActivityName { get; set; }
        public long ID { get; set; }
        public long ID_PI_BPMDefinition { get; set; }
        public string Type { get; set; }
        public string DurationType { get; set; }
        public int? DurationInterval { get; set; }
        public string ActivityType { get; set; }
        public List<UserDetail> UserDetail { get; set; }
        public long[] ID_PI_UserGroup { get; set; }
        public long PhaseID { get; set; }
        public int? ParentId { get; set; }
        public bool? ReInspectionRequired { get; set; }
        public long? SortOrder { get; set; }
        /// <summary>
        /// AllowParallel is a plain bool that defaults to false, whereas BPMDefinitionActivites
        /// uses a nullable IsParallel, so a null there has to be mapped to a value here explicitly.
        /// </summary>
        public bool AllowParallel { get; set; }
        public bool? IsAllowMultipleUsers { get; set; }
        public System.DateTime? StartDate { get; set; }
        public int? ServiceTypeId_CH_TblMastServiceType { get; set; }
        public bool? ReviewAll { get; set; }
        public long? ID_PI_BPMDefinitionActivites_GoTo { get; set; }
        public bool IsshowAlternatetxt { get; set; }
        public bool hdn_IsAllowClone { get; set; }
        public bool? IsAllowDisagree { get; set; }
        /// <summary>
        /// IsAllowChgRes and hdn_IsAllowToChangeResponse below are two separate bool? properties on
        /// this same class. Setting one does not update the other.
        /// </summary>
        public bool? IsAllowChgRes { get; set; }
        public bool? ShowHiddenQus { get; set; }
        public bool? EnableResult { get; set; }
        public bool? CompleteWorkflow { get; set; }
        public bool? IsSnagFlow { get; set; }
        public string userName { get; set; }
        /// <summary>
        /// userlst, userName and the UserDetail list are kept apart, and none is derived from the
        /// others here.
        /// </summary>
        public string[] userlst { get; set; }
        public bool? hdn_IsAllowToChangeResponse { get; set; }
        public string hdn_AcceptLabelDescription { get; set; }
        public string hdn_RejectLabelDescription { get; set; }
        public bool? hdn_TaskNotRequired { get; set; }
        public bool? hdn_SignNotRequired { get; set; }
        public bool? hdn_IsCommentsMandatory { get; set; }
    }

    public class UserDetail
    {
        public int UserID { get; set; }
        public string EmployeeName { get; set; }
    }
    /// <summary>
    /// Holds one notification with message, status, code, audit fields and optional links to
    /// entity, agendamentor, establishment, activity execution, definition activity, project, user
    /// and service type. Message and NotficationMessage are separate strings.
    /// </summary>
    public class Notification
    {
        public long ID { get; set; }
        public string Message { get; set; }
        public string status { get; set; }
        public string NotificationCode { get; set; }
        public int? CreatedUserId { get; set; }
        public System.DateTime? CreationDate { get; set; }
        public int? ModifiedUserId { get; set; }
        public System.DateTime? ModifiedDate { get; set; }
        public bool IsDelete { get; set; }
        public bool IsSystemNotification { get; set; }
        public string NotficationMessage { get; set; }
        public long ID_BusinessVerticals { get; set; }
        /// <summary>
        /// ID_PI_UserGroup stays null until assigned.
        /// </summary>
        public long[] ID_PI_UserGroup { get; set; }
        public long? notificationID { get; set; }
        public long EntityID { get; set; }
        public int? AgendamentorID { get; set; }
        /// <summary>
        /// ID_PI_Establishment is int? here but long? in NCDetails, so copying from NCDetails needs
        /// a narrowing cast.
        /// </summary>
        public int? ID_PI_Establishment { get; set; }
        public long? ID_PI_BPMActivitiesExecution { get; set; }
        public int? ProjectID { get; set; }
        public string InspectionType { get; set; }
        public int? UserID { get; set; }
        public int? Initaitor { get; set; }
        public long? ID_PI_BPMDefinitionActivites { get; set; }
        public int? PIServiceTypeId_PI_TblMasterServiceType { get; set; }
    }

    /// <summary>
    /// Notifications stays null until assigned.
    /// </summary>
    public class NotificationList
    {
        public List<PushNotifications> Notifications { get; set; }
    }
    /// <summary>
    /// A smaller notification shape with Title and Date. EntityID is not nullable and reads 0 when
    /// unset, while the other links may be null.
    /// </summary>
    public class PushNotifications
    {
        public long ID { get; set; }
        public string Title { get; set; }
        public string status { get; set; }
        public string NotificationCode { get; set; }
        public string Message { get; set; }
        public long EntityID { get; set; }
        public int? AgendamentorID { get; set; }
        public long? ActivityID { get; set; }
        public int? ProjectID { get; set; }
        public System.DateTime? Date { get; set; }
        public int? ProductID { get; set; }
    }

    /// <summary>
    /// Collects project, entity, product, checklist and establishment names with group and progress
    /// strings. The two Lookup lists start null.
    /// </summary>
    public class CancelProjectDetails
    {
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string EntityName { get; set; }
        public string ProductName { get; set; }
        public string ChecklistName { get; set; }
        public string EstablishmentName { get; set; }
        public string GroupCode { get; set; }
        public string GroupDescription { get; set; }
        public string ActivityProgress { get; set; }
        public int CreatorUserId { get; set; }
        public int PIServiceTypeID { get; set; }
        public List<Lookup> CorrectiveActionsGroup { get; set; }
        public List<Lookup> CorrectiveActions { get; set; }
    }

    /// <summary>
    /// IDs stays null until assigned, and as a List it keeps duplicate values.
    /// </summary>
    public class DynamicHidddenResponses
    {
        public string Type { get; set; }
        public List<int> IDs { get; set; }
    }
    /// <summary>
    /// Total is a string while ScaleValue is a decimal, so arithmetic on Total needs parsing first;
    /// for example, decimal.Parse("12") gives 12.
    /// </summary>
    public class InspectionCompleteCount
    {
        public string Total { get; set; }
        public string Description { get; set; }
        public decimal ScaleValue { get; set; }
    }
}

/*
 * Declares plain data-holder classes, one per result shape, each made only of public
 * auto-implemented get/set properties with no logic, constructors or links between classes.
 * Callers create an instance with the implicit parameterless constructor and then set or read
 * properties; no member depends on another, so there is no shared state and no required call
 * order. Nullable<T> properties start as null and can carry a missing value, while plain
 * value-type properties start at their type default (0, false or DateTime.MinValue) and can never
 * hold null. Several classes repeat near-identical property sets with different types or
 * nullability, so values cannot always be copied between them without conversion.
 */
using PI.TranslationLayer;
using PI.UnitOfWork;
using System;
using System.Data.SqlClient;
using System.Data.Entity;

namespace LORLARIA.Data
{
    #region Procedures
    /// <summary>
    /// ID and PhaseID are the only non-nullable value types here, so they read 0 until assigned.
    /// Every flag, such as ReInspectionRequired or IsAllowParallel, is bool? and has three states:
    /// true, false and null. Code that tests one with == true treats null like false, while reading
    /// .Value on a null flag throws InvalidOperationException.
    /// </summary>
    public class udp_GetBPMactivityDetails_Result
    {
        public long ID { get; set; }
        public string ActivityName { get; set; }
        public string ActivityDescription { get; set; }
        public string DurationType { get; set; }
        public Nullable<int> DurationInterval { get; set; }
        public Nullable<long> ID_PI_BPMDefinitionActivites_GoTo { get; set; }
        public Nullable<bool> ReInspectionRequired { get; set; }
        public Nullable<bool> DigitalSignatureRequired { get; set; }
        public Nullable<bool> TaskHistoryRequired { get; set; }
        public string ActivityType { get; set; }
        public Nullable<int> ServiceTypeId_CH_TblMastServiceType { get; set; }
        /// <summary>
        /// ParentId is int? here, while udp_GetTaskDetail_Result.ParentId is long?, so assigning
        /// this value there widens implicitly but the reverse needs an explicit cast.
        /// </summary>
        public Nullable<int> ParentId { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public Nullable<int> NoofChildTasks { get; set; }
        public Nullable<bool> IsAllowParallel { get; set; }
        public Nullable<long> ID_PI_NotificationDefinition { get; set; }
        public Nullable<long> Failed_ID_PI_NotificationDefinition { get; set; }
        public Nullable<bool> RevisionRequired { get; set; }
        public string Separator { get; set; }
        /// <summary>
        /// StartNo is int? here but a non-nullable long in udp_GetDocNoManagerDetails_Result. For
        /// example, moving 5 from there into this property needs a cast and can overflow once the
        /// value passes int.MaxValue.
        /// </summary>
        public Nullable<int> StartNo { get; set; }
        public Nullable<bool> ReviewAll { get; set; }
        public long PhaseID { get; set; }
    }

    /// <summary>
    /// Holds two independent strings, either of which may be null. Nothing in the class pairs a
    /// comment with an employee beyond both sitting on the same instance.
    /// </summary>
    public class udp_getcommentsHistory_Result
    {
        public string Comments { get; set; }
        public string EmployeeName { get; set; }
    }

    /// <summary>
    /// StartNo and SortOrder are non-nullable, while RunningNumber may be null. Code that continues
    /// a sequence must choose what a null RunningNumber means; GetValueOrDefault() would give 0,
    /// not StartNo.
    /// </summary>
    public class udp_GetDocNoManagerDetails_Result
    {
        public long ID { get; set; }
        public string ValueType { get; set; }
        public string Value { get; set; }
        public long StartNo { get; set; }
        public Nullable<long> RunningNumber { get; set; }
        /// <summary>
        /// An instance whose SortOrder was never set reads 0. Ordering a list of such instances by
        /// SortOrder therefore leaves them tied with any row whose real order is 0.
        /// </summary>
        public int SortOrder { get; set; }
        /// <summary>
        /// This is long?, while udp_GetDocNoManagerMaster_Result.ID is a plain long. Comparing the
        /// two uses lifted equality, so a null here never equals any ID, including 0.
        /// </summary>
        public Nullable<long> Id_DocNoManagerMaster { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }

    /// <summary>
    /// ValidFrom and ValidTo are non-nullable DateTime values, so an unset range reads
    /// DateTime.MinValue on both ends, and any range check against the current time then fails.
    /// IsActive is a plain bool, but IsDeleted is bool? and can be null.
    /// </summary>
    public class udp_GetDocNoManagerMaster_Result
    {
        public long ID { get; set; }
        public string DocumentType { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public System.DateTime ValidFrom { get; set; }
        public System.DateTime ValidTo { get; set; }
        public bool IsAutoRenewal { get; set; }
        public bool IsActive { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// ID and ID_PI_Orghierarchy are non-nullable longs, while ID_PI_Documents is a Guid? that may
    /// be null. Matching by document must compare Guid? values, and a null never equals Guid.Empty.
    /// </summary>
    public class udp_GetDocumentOrgHierarchyList_Result
    {
        public long ID { get; set; }
        public Nullable<System.Guid> ID_PI_Documents { get; set; }
        public long ID_PI_Orghierarchy { get; set; }
    }

    /// <summary>
    /// A description and value pair. Value is a non-nullable int, so an instance where it was never
    /// set reads 0 and looks the same as a real 0.
    /// </summary>
    public class udp_GetDocumentTypeProducts_Result
    {
        public string Description { get; set; }
        public int Value { get; set; }
    }

    /// <summary>
    /// ID is an int here rather than the long used by most other classes in this file. Every string
    /// property, including the credential-named ones, may be null. The int? codes (AuthCompanyCode,
    /// AuthDTcode, DTCode) need HasValue checks before their .Value is read.
    /// </summary>
    public class udp_GetEnterpriseAPI_Result
    {
        public int ID { get; set; }
        public string APIName { get; set; }
        public string APIBaseUri { get; set; }
        public string APIMethod { get; set; }
        public string UrlUid { get; set; }
        public string UrlPassword { get; set; }
        public Nullable<int> AuthCompanyCode { get; set; }
        public Nullable<int> AuthDTcode { get; set; }
        public string AuthUserName { get; set; }
        public string AuthIPaddress { get; set; }
        public Nullable<int> DTCode { get; set; }
        public string AuthPassword { get; set; }
        public string VendorCode { get; set; }
        public string MethodKey { get; set; }
    }

    /// <summary>
    /// ClientId_CH_tblClientBasic is a non-nullable int here, while the matching client fields in
    /// other classes are int?. ROW and usercount are nullable and carry no default, so code that
    /// counts or orders by them must handle null.
    /// </summary>
    public class udp_GetEntityERPCode_Result
    {
        public Nullable<long> ROW { get; set; }
        public long ID { get; set; }
        public long EntityId_PI_Entity { get; set; }
        public string ERPCode { get; set; }
        /// <summary>
        /// Non-nullable, so an instance built without a client reads 0 rather than null, and
        /// nothing in the class tells those two cases apart.
        /// </summary>
        public int ClientId_CH_tblClientBasic { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        public Nullable<int> usercount { get; set; }
    }

    /// <summary>
    /// Apart from ID, every numeric field is nullable. The five LTE_TASK_Label properties are
    /// separate strings with no collection behind them, so adding a sixth label means adding
    /// another property.
    /// </summary>
    public class udp_GetEntityTaskList_sel_Paging_Result
    {
        public long ID { get; set; }
        public Nullable<long> ID_PI_ChecklistExecutionDetails { get; set; }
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
        /// <summary>
        /// hdn_ObjectID and hdn_CreatedUserId are long?, just like ID_PI_Entity and ParentTaskId,
        /// so all four need null handling before they are used as keys.
        /// </summary>
        public Nullable<long> hdn_ObjectID { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<long> ParentTaskId { get; set; }
        public Nullable<long> hdn_CreatedUserId { get; set; }
    }

    /// <summary>
    /// Shares most names with udp_GetTaskWorkflowDetail_Result, but here
    /// AgendamentorId_CH_tblAgendamentor, ProjectId and ClientId are non-nullable ints, while the
    /// task version has int?. Copying from that class into this one needs .Value or
    /// GetValueOrDefault(), and null becomes 0 with the latter.
    /// </summary>
    public class udp_GetEscalationExecutionDetail_Result
    {
        public long ID_TM_Task { get; set; }
        public string TaskTitle { get; set; }
        public Nullable<long> ID_TM_Status { get; set; }
        public Nullable<System.DateTime> DueDate { get; set; }
        public Nullable<long> ID_User_Internal_Owner { get; set; }
        public Nullable<long> ID_User_External_Owner { get; set; }
        public Nullable<long> CreateUserId { get; set; }
        public Nullable<System.DateTime> TaskCreatedDate { get; set; }
        public string StatusType { get; set; }
        public Nullable<bool> IsNonConformity { get; set; }
        public int AgendamentorId_CH_tblAgendamentor { get; set; }
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        public int ProductID { get; set; }
        public string ProductCode { get; set; }
        /// <summary>
        /// The two workflow references are separate long? values, so either one, both or neither
        /// may be set on one instance.
        /// </summary>
        public Nullable<long> ID_PI_EscalationNCWorkFlow { get; set; }
        public Nullable<long> ID_PI_EscalationObservationWorkFlow { get; set; }
        public int ClientId { get; set; }
        public long businessVerticalId { get; set; }
        public Nullable<long> EntityId_PI_Entity { get; set; }
    }

    /// <summary>
    /// The same shape as udp_GetTaskWorkFlowbyClientId_Result without the client and permission
    /// fields. IsNonConformity and IsObservation are independent bool? values, and nothing here
    /// stops both from being true or both null.
    /// </summary>
    public class udp_GetEscalationWorkFlowbyClientId_Result
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsNonConformity { get; set; }
        public Nullable<bool> IsObservation { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }

    /// <summary>
    /// ID and ID_PI_UserGroup are non-nullable longs. udp_GetTaskWorkflowDetailsById_Result holds
    /// ID_PI_UserGroup as long?, so a value from that class must be checked for null before it is
    /// assigned here.
    /// </summary>
    public class udp_GetEscalationWorkflowDetailsById_Result
    {
         public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsResponsible { get; set; }
        public Nullable<bool> IsAllocator { get; set; }
        public long ID_PI_UserGroup { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> Overdue { get; set; }
        public Nullable<long> ID_PI_EscalationWorkFlow { get; set; }
        public Nullable<bool> IsReminder { get; set; }
        public Nullable<bool> IsEscalation { get; set; }
        public Nullable<bool> GroupBy { get; set; }
        public string EmailId { get; set; }
        /// <summary>
        /// This one is named NotificationTypes, in the plural, while
        /// udp_GetEscalationWorkFlowDetails_Result uses NotificationType. Code that maps between
        /// the two must pair them by hand.
        /// </summary>
        public string NotificationTypes { get; set; }
    }

    /// <summary>
    /// Carries the escalation detail key as long? named ID_PI_EscalationWorkFlowDetails instead of
    /// a non-nullable ID. A default instance therefore reads null for its key but 0 for
    /// ID_PI_UserGroup.
    /// </summary>
    public class udp_GetEscalationWorkFlowDetails_Result
    {
        public Nullable<long> ID_PI_EscalationWorkFlowDetails { get; set; }
        public Nullable<bool> IsResponsible { get; set; }
        public Nullable<bool> IsAllocator { get; set; }
        public long ID_PI_UserGroup { get; set; }
        public Nullable<bool> GroupBy { get; set; }
        public string EmailId { get; set; }
        public string NotificationType { get; set; }
        public Nullable<bool> IsEscalation { get; set; }
        public Nullable<bool> IsReminder { get; set; }
    }

    /// <summary>
    /// Most of the keys and CreationDate are non-nullable. An unset instance reads 0 for each ID
    /// and DateTime.MinValue for CreationDate, so sorting by date puts it first. Only the image key
    /// and UserId may be null.
    /// </summary>
    public class udp_GetExecutionDetailsLog_Result
    {
        public long ID { get; set; }
        public int ProjectID_CH_tblProjectBasics { get; set; }
        public long ID_PI_Establishment { get; set; }
        public long ID_PI_ChecklistExecution { get; set; }
        public long ID_PI_ChecklistExecutionDetails { get; set; }
        public long ID_PI_ChecklistConfiguration_Question { get; set; }
        public string Question { get; set; }
        public long ID_PI_ChecklistConfiguration_Answer { get; set; }
        public string Answer { get; set; }
        public Nullable<long> ID_PI_ChecklistExecutionImages { get; set; }
        public Nullable<int> UserId { get; set; }
        public string Observations { get; set; }
        public string ActionType { get; set; }
        public string CreatedUser { get; set; }
        public string ImageName { get; set; }
        public System.DateTime CreationDate { get; set; }
    }

    /// <summary>
    /// Counts and repeatorder are int?, while RepeatquestionId is a string, matching the string
    /// type of hdn_RepeatQuestionId in udp_GetRepeateQuestionDataSource_Result. Equality between
    /// the two is ordinal, not numeric, so "07" and "7" differ.
    /// </summary>
    public class udp_GetGroupofListfromRepeatAnswerId_Result
    {
        public Nullable<int> Counts { get; set; }
        public Nullable<int> repeatorder { get; set; }
        public string RepeatquestionId { get; set; }
    }

    /// <summary>
    /// Message and NotficationMessage are two separate strings, and nothing here keeps them in
    /// step. CreationDate is non-nullable, while IsDelete is bool?, so a filter written as IsDelete
    /// != true keeps both the false and the null rows.
    /// </summary>
    public class udp_GetNotification_Result
    {
        public long ID { get; set; }
        public string Message { get; set; }
        public string NotficationMessage { get; set; }
        public string status { get; set; }
        public Nullable<bool> IsDelete { get; set; }
        public string NotificationCode { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<int> AgendamentorID { get; set; }
        public Nullable<long> ID_PI_BPMDefinitionActivites { get; set; }
        public System.DateTime CreationDate { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
    }

    /// <summary>
    /// Mirrors part of udp_GetTaskDetail_Result but uses upper-case names such as ID_TM_TASK,
    /// TASKTITLE and ID_TM_STATUS. Any code keyed on property names, like reflection, must use
    /// these exact spellings.
    /// </summary>
    public class udp_GetProjectTaskDetail_Result
    {
        public long ID { get; set; }
        public Nullable<long> ID_TM_TASK { get; set; }
        public string DESCRIPTION { get; set; }
        public string ImageName { get; set; }
        public string ImageID { get; set; }
        public string TASKTITLE { get; set; }
        public Nullable<long> ID_TM_STATUS { get; set; }
        public string Code { get; set; }
        public Nullable<long> ID_PI_ChecklistExecutionDetails { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string StatusDesc { get; set; }
    }

    /// <summary>
    /// The two hdn_ identifiers are non-nullable longs, while hdn_UniqueCode is int?, so an unset
    /// code reads null but the unset identifiers read 0.
    /// </summary>
    public class udp_GetRepeateQuestionDataSource_Result
    {
        public long hdn_QuestionId { get; set; }
        public long hdn_ExecutionDetailId { get; set; }
        public string hdn_RepeatQuestionId { get; set; }
        public Nullable<int> hdn_UniqueCode { get; set; }
        public string Description { get; set; }
        public string Observations { get; set; }
    }

    /// <summary>
    /// ReferenceId and ClientID are non-nullable. RefreshValue is a string, so any ordering or
    /// comparison of refresh values is a string comparison, not a numeric or date one.
    /// </summary>
    public class udp_GetSyncReferenceByTableCode_Result
    {
        public string TableCode { get; set; }
        public long ReferenceId { get; set; }
        public string RefreshValue { get; set; }
        public int ClientID { get; set; }
    }

    /// <summary>
    /// Both internal and external user IDs are kept for creator and modifier, and each is long?. A
    /// row may carry either one, both or neither, and the class does not choose between them.
    /// </summary>
    public class udp_GetTaskDetail_Result
    {
        public long ID { get; set; }
        public Nullable<long> ID_TM_Task { get; set; }
        public string Description { get; set; }
        public string ImageName { get; set; }
        public string ImageID { get; set; }
        public Nullable<long> CreateUserId_Internal { get; set; }
        public Nullable<long> CreateUserId_External { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<long> ModifiedUserId_Internal { get; set; }
        public Nullable<long> ModifiedUserId_External { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> ParentId { get; set; }
        public string ImageChangeType { get; set; }
        public Nullable<long> ID_TM_Status { get; set; }
        public string CreatedUser { get; set; }
    }

    /// <summary>
    /// Holds the same nine properties as udp_GetTaskHeader_Result plus lbl_EntityName,
    /// lbl_InspectionLocation and lbl_HistoryComment. The two classes have no inheritance link, so
    /// one cannot be passed where the other is expected.
    /// </summary>
    public class udp_GetTaskHeader_32_45_Result
    {
        public long ID { get; set; }
        public string lbl_NameofEstablishment { get; set; }
        public string lbl_InspectionCode { get; set; }
        public string lbl_Inspector { get; set; }
        public Nullable<System.DateTime> lbl_InspectionDate { get; set; }
        public string lbl_Checklist { get; set; }
        public string lbl_ImmediateLevel { get; set; }
        public string lbl_Question { get; set; }
        public string lbl_Answer { get; set; }
        public string lbl_EntityName { get; set; }
        public string lbl_InspectionLocation { get; set; }
        public string lbl_HistoryComment { get; set; }
    }

    /// <summary>
    /// Only ID is non-nullable; every label is a string or nullable date, so a header with missing
    /// parts reads null, not empty.
    /// </summary>
    public class udp_GetTaskHeader_Result
    {
        public long ID { get; set; }
        public string lbl_NameofEstablishment { get; set; }
        public string lbl_InspectionCode { get; set; }
        public string lbl_Inspector { get; set; }
        public Nullable<System.DateTime> lbl_InspectionDate { get; set; }
        public string lbl_Checklist { get; set; }
        public string lbl_ImmediateLevel { get; set; }
        public string lbl_Question { get; set; }
        public string lbl_Answer { get; set; }
    }

    /// <summary>
    /// TaskWorkFlowId is a non-nullable long, while EscalationWorkFlowId is long?. A default
    /// instance therefore reads 0 for the task workflow but null for the escalation one.
    /// </summary>
    public class udp_GetTaskManagerForTaskWorkFlowExecutionDetailCreation_Result
    {
        public long ID { get; set; }
        public Nullable<int> AgentID { get; set; }
        public Nullable<System.DateTime> DueDate { get; set; }
        public Nullable<bool> IsNonConformity { get; set; }
        public string TaskName { get; set; }
        public Nullable<long> InternalUser { get; set; }
        public Nullable<long> CreatedUser { get; set; }
        public string WBS { get; set; }
        /// <summary>
        /// PIServiceTypeId is int? here but a non-nullable int in
        /// udp_GetTaskWorkFlowByUserId_Result.
        /// </summary>
        public Nullable<int> PIServiceTypeId { get; set; }
        public long TaskWorkFlowId { get; set; }
        public Nullable<long> EscalationWorkFlowId { get; set; }
    }

    /// <summary>
    /// Permission flags such as IsAllUser and IsAllowToAddSubTask are bool?. DuedateInterval is
    /// int?, so any due date computed from it must decide what null means before it adds days.
    /// </summary>
    public class udp_GetTaskWorkFlowbyClientId_Result
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsNonConformity { get; set; }
        public Nullable<bool> IsObservation { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<bool> IsAllUser { get; set; }
        public Nullable<bool> IsInspectionInitiator { get; set; }
        public Nullable<bool> IsAllowToAddSubTask { get; set; }
        public Nullable<bool> IsAllowToViewSubTask { get; set; }
        public Nullable<bool> IsAllowToEditSubTask { get; set; }
        public Nullable<int> DuedateInterval { get; set; }
    }

    /// <summary>
    /// ID_TM_status is a string here but long? in udp_GetTaskWorkflowDetailsById_Result. Moving a
    /// value between them needs parsing one way and formatting the other.
    /// </summary>
    public class udp_GetTaskWorkFlowByUserId_Result
    {
        public long ID { get; set; }
        public int PIServiceTypeId { get; set; }
        public string TaskType { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsAllUser { get; set; }
        public Nullable<bool> IsInspectionInitiator { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<bool> IsAllowToAddSubTask { get; set; }
        public Nullable<bool> IsAllowToEditSubTask { get; set; }
        public Nullable<bool> IsAllowToViewSubTask { get; set; }
        public string ID_TM_status { get; set; }
        public Nullable<int> DuedateInterval { get; set; }
    }

    /// <summary>
    /// ID_PI_TaskWorkFlow and ID_PI_UserGroup are long?, while the escalation detail class holds
    /// its user group as a non-nullable long.
    /// </summary>
    public class udp_GetTaskWorkflowDetailsById_Result
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlow { get; set; }
        public Nullable<bool> IsAllowToEdit { get; set; }
        public Nullable<bool> IsAllowToChangeDueDate { get; set; }
        public Nullable<bool> IsAllowChangeUser { get; set; }
        public Nullable<bool> IsAllocator { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// Typed long? here, so a status that was never set reads null rather than 0.
        /// </summary>
        public Nullable<long> ID_TM_status { get; set; }
        public Nullable<bool> IsAllowToAddSubTask { get; set; }
        public Nullable<bool> IsAllowToViewSubTask { get; set; }
        public Nullable<bool> IsAllowToEditSubTask { get; set; }
        public Nullable<bool> IsAllowToEditHorizontalDeployment { get; set; }
        public Nullable<bool> IsResponsible { get; set; }
    }

    /// <summary>
    /// ProductID and businessVerticalId are the only non-nullable value types besides ID_TM_Task.
    /// An unset instance reads 0 for those but null for ProjectId and ClientId.
    /// </summary>
    public class udp_GetTaskWorkflowDetail_Result
    {
         public long ID_TM_Task { get; set; }
        public string TaskTitle { get; set; }
        public Nullable<long> ID_TM_Status { get; set; }
        public Nullable<System.DateTime> DueDate { get; set; }
        public Nullable<long> ID_User_Internal_Owner { get; set; }
        public Nullable<long> ID_User_External_Owner { get; set; }
        public Nullable<long> CreateUserId { get; set; }
        public string StatusType { get; set; }
        public Nullable<bool> IsNonConformity { get; set; }
        public Nullable<int> AgendamentorId_CH_tblAgendamentor { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public string ProjectName { get; set; }
        public int ProductID { get; set; }
        public string ProductCode { get; set; }
        public Nullable<long> ID_PI_TaskNCWorkFlow { get; set; }
        public Nullable<long> ID_PI_TaskObservationWorkFlow { get; set; }
        public Nullable<int> ClientId { get; set; }
        public long businessVerticalId { get; set; }
        public Nullable<long> EntityId_PI_Entity { get; set; }
        public Nullable<long> ID_PI_TaskWorkflowExecutionDetails { get; set; }
    }

    /// <summary>
    /// IsDefault is bool?, so several statuses with null are neither default nor non-default until
    /// code decides how null counts.
    /// </summary>
    public class udp_GetTaskWorkFlowStatusByDetailsID_Result
    {
        public long ID { get; set; }
        public string Description { get; set; }
        public Nullable<long> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<long> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string ComponentType { get; set; }
        public string StatusType { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        public string Color { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public string StatusClassification { get; set; }
    }

    /// <summary>
    /// The widest result class here. It combines task keys, workflow keys, inspection labels and
    /// scale data, and only ID is non-nullable. ScaleValue is decimal?, so arithmetic on a null
    /// value yields null through lifted operators, not 0.
    /// </summary>
    public class udp_GetTask_Result
    {
         public long ID { get; set; }
        public string TaskTitle { get; set; }
        public Nullable<long> ID_TM_Status { get; set; }
        public string InspectionResult { get; set; }
        public Nullable<long> ID_PI_ChecklistExecutionDetails { get; set; }
        public Nullable<System.DateTime> DueDate { get; set; }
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
        public Nullable<long> ParentTaskId { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<int> PIServiceTypeId_PI_tblMasterServicetype { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlow { get; set; }
        public Nullable<long> ID_PI_TaskWorkflowExecutionDetails { get; set; }
        /// <summary>
        /// SubTaskCategory, HorizontalDeployment and NCClassification are int? codes, and the class
        /// gives no mapping from number to meaning.
        /// </summary>
        public Nullable<int> SubTaskCategory { get; set; }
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
        public Nullable<decimal> ScaleValue { get; set; }
        public string ScaleColor { get; set; }
        public Nullable<System.DateTime> InspectionDate { get; set; }
        /// <summary>
        /// Named ImediateLevel here, while the header classes use lbl_ImmediateLevel, so copying by
        /// matching names will not pair the two.
        /// </summary>
        public string ImediateLevel { get; set; }
        public string TaskObject { get; set; }
    }
    #endregion 
}

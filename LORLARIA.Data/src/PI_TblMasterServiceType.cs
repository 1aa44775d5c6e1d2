/*
 * Describes one service type and gathers its settings: pricing fields, display and invoice
 * switches, workflow keys, scheduling options, and a large set of navigation properties to the
 * records that depend on it. The constructor fills every collection property with an empty
 * HashSet, so code can add dependants to a new instance straight away. Single references such as
 * the template and the task and escalation workflows sit beside scalar key properties. Assigning
 * one side does not change the other inside this class, so whoever sets them must keep both in
 * step.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
public partial class PI_TblMasterServiceType
{

    /// <summary>
    /// Each collection gets its own empty set. A caller that later assigns null through a public
    /// setter brings back the null check this avoids.
    /// </summary>
    public PI_TblMasterServiceType()
    {

        this.CH_tblEmployeeServices = new HashSet<CH_tblEmployeeServices>();

        this.CH_tblMastserviceType = new HashSet<CH_tblMastserviceType>();

        this.CH_tblProjectBasics = new HashSet<CH_tblProjectBasics>();

        this.CH_tblRelatorioTemplate = new HashSet<CH_tblRelatorioTemplate>();

        this.DocNo_Manager_ProductMapping = new HashSet<DocNo_Manager_ProductMapping>();

        this.DOCNO_PRODUCTMAPPING = new HashSet<DOCNO_PRODUCTMAPPING>();

        this.Enterprise_UI = new HashSet<Enterprise_UI>();

        this.PI_BPMDefinition = new HashSet<PI_BPMDefinition>();

        this.PI_BudgetPlan = new HashSet<PI_BudgetPlan>();

        this.PI_ChecklistManagement = new HashSet<PI_ChecklistManagement>();

        this.PI_ClientReportsConfig = new HashSet<PI_ClientReportsConfig>();

        this.PI_Contacts = new HashSet<PI_Contacts>();

        this.PI_CorrectiveActionsGroup = new HashSet<PI_CorrectiveActionsGroup>();

        this.PI_Documents = new HashSet<PI_Documents>();

        this.PI_EmailTemplates = new HashSet<PI_EmailTemplates>();

        this.PI_EntityNotification = new HashSet<PI_EntityNotification>();

        this.PI_EntityProduct = new HashSet<PI_EntityProduct>();

        this.PI_GroupInspectionResult = new HashSet<PI_GroupInspectionResult>();

        this.PI_INSP_IMPORT = new HashSet<PI_INSP_IMPORT>();

        this.PI_InspectionPrice = new HashSet<PI_InspectionPrice>();

        this.PI_Jobs_Completed = new HashSet<PI_Jobs_Completed>();

        this.PI_Jobs_Schedule = new HashSet<PI_Jobs_Schedule>();

        this.PI_NotificationSetting = new HashSet<PI_NotificationSetting>();

        this.PI_ObjectChecklistSetting = new HashSet<PI_ObjectChecklistSetting>();

        this.PI_PassCutoffConfiguration = new HashSet<PI_PassCutoffConfiguration>();

        this.PI_ProductChecklistGroup = new HashSet<PI_ProductChecklistGroup>();

        this.PI_ProductEntity = new HashSet<PI_ProductEntity>();

        this.PI_ProductSettings = new HashSet<PI_ProductSettings>();

        this.PI_ProjectDefaultValues = new HashSet<PI_ProjectDefaultValues>();

        this.PI_RequestType = new HashSet<PI_RequestType>();

        this.PI_RESOURCE_ALLOCATOR = new HashSet<PI_RESOURCE_ALLOCATOR>();

        this.PI_TblMastObservation = new HashSet<PI_TblMastObservation>();

        this.PI_TblServiceExecutionResult = new HashSet<PI_TblServiceExecutionResult>();

        this.TM_Task = new HashSet<TM_Task>();

    }


    public int PIServiceTypeId { get; set; }

    public string ProductCode { get; set; }

    public string Description { get; set; }

    public string PIServiceGroup { get; set; }

    /// <summary>
    /// Null, false and true are three separate states. Nothing in this class keeps this flag unique
    /// across rows.
    /// </summary>
    public Nullable<bool> Default { get; set; }

    /// <summary>
    /// UnitPrice and Vat are optional decimals, where null means no value rather than zero.
    /// Arithmetic on them is lifted: UnitPrice 100 plus a null Vat gives null, not 100, so handle
    /// null first.
    /// </summary>
    public Nullable<decimal> UnitPrice { get; set; }

    public Nullable<decimal> Vat { get; set; }

    public string ResultType { get; set; }

    public Nullable<int> ClientID_CH_tblClientBasic { get; set; }

    public string GenerateCertificate { get; set; }

    public string ContractRefNo { get; set; }

    /// <summary>
    /// The nullable flags that follow are each null until set; callers that test with == true treat
    /// null as off.
    /// </summary>
    public Nullable<bool> DynamicResultMapping { get; set; }

    public Nullable<bool> EnableRepeatQuestion { get; set; }

    public Nullable<bool> AssetNumberRequired { get; set; }

    public string DisplayField { get; set; }

    public Nullable<bool> IsCompanyLevelInvoice { get; set; }

    public Nullable<int> CreatedUserId { get; set; }

    public Nullable<System.DateTime> CreatedDate { get; set; }

    public Nullable<int> ModifiedUserId { get; set; }

    public Nullable<System.DateTime> ModifiedDate { get; set; }

    public Nullable<bool> IsInvoicePriceRequired { get; set; }

    public Nullable<bool> IsProductChecklistGroup { get; set; }

    /// <summary>
    /// The template key is stored as a number. The class also has a single CH_tblRelatorioTemplate1
    /// reference and a separate CH_tblRelatorioTemplate collection, which are different relations.
    /// </summary>
    public Nullable<int> RelatorioTemplateId_CH_tblRelatorioTemplate { get; set; }

    public Nullable<long> ID_AttributesFamily { get; set; }

    public Nullable<bool> IsProductAsMenu { get; set; }

    public string Menu_Image_Url { get; set; }

    public Nullable<bool> IsTaskProduct { get; set; }

    /// <summary>
    /// Five workflow keys follow: three for escalation workflows and two for task workflows. These
    /// match the three PI_EscalationWorkFlow and two PI_TaskWorkFlow references at the end, but
    /// nothing in this class says which numbered reference goes with which key.
    /// </summary>
    public Nullable<long> ID_PI_EscalationNCWorkFlow { get; set; }

    public Nullable<long> ID_PI_TaskNCWorkFlow { get; set; }

    public Nullable<long> ID_PI_EscalationObservationWorkFlow { get; set; }

    public Nullable<long> ID_PI_TaskObservationWorkFlow { get; set; }

    public Nullable<bool> IsAllUser { get; set; }

    public Nullable<long> ID_PI_EscalationInspectionWorkFlow { get; set; }

    public Nullable<bool> isEnableNotification { get; set; }

    /// <summary>
    /// Nullable int: unset (null) is distinct from 0.
    /// </summary>
    public Nullable<int> rescheduleAuditConfiguration { get; set; }

    public Nullable<bool> isObjectTypeMapping { get; set; }
        /// <summary>
        /// ShowInspectionSummary through SendforAcceptance are more nullable flags with the same
        /// three-state rule as those above.
        /// </summary>
        public Nullable<bool> ShowInspectionSummary { get; set; }
        public Nullable<bool> ShowResult { get; set; }
        public Nullable<bool> ShowTimeSummary { get; set; }
        public Nullable<bool> ShowRecomendation { get; set; }
        public Nullable<bool> SendforAcceptance { get; set; }
        /// <summary>
        /// Null (unset) and 0 are different values, so code using this as a number must pick a
        /// fallback; for example, GetValueOrDefault() gives 0.
        /// </summary>
        public Nullable<int> ReScheduleBufferDays { get; set; }
        public string ScheduleType { get; set; }



    /// <summary>
    /// DocNo_Manager_ProductMapping and DOCNO_PRODUCTMAPPING, further down, differ in element type
    /// and not only in letter case, so check which set is meant.
    /// </summary>
    public virtual ICollection<CH_tblEmployeeServices> CH_tblEmployeeServices { get; set; }

    public virtual ICollection<CH_tblMastserviceType> CH_tblMastserviceType { get; set; }

    public virtual ICollection<CH_tblProjectBasics> CH_tblProjectBasics { get; set; }

    public virtual ICollection<CH_tblRelatorioTemplate> CH_tblRelatorioTemplate { get; set; }

    public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate1 { get; set; }

    public virtual ICollection<DocNo_Manager_ProductMapping> DocNo_Manager_ProductMapping { get; set; }

    public virtual ICollection<DOCNO_PRODUCTMAPPING> DOCNO_PRODUCTMAPPING { get; set; }

    public virtual ICollection<Enterprise_UI> Enterprise_UI { get; set; }

    public virtual ICollection<PI_BPMDefinition> PI_BPMDefinition { get; set; }

    public virtual ICollection<PI_BudgetPlan> PI_BudgetPlan { get; set; }

    public virtual ICollection<PI_ChecklistManagement> PI_ChecklistManagement { get; set; }

    public virtual ICollection<PI_ClientReportsConfig> PI_ClientReportsConfig { get; set; }

    public virtual ICollection<PI_Contacts> PI_Contacts { get; set; }

    public virtual ICollection<PI_CorrectiveActionsGroup> PI_CorrectiveActionsGroup { get; set; }

    public virtual ICollection<PI_Documents> PI_Documents { get; set; }

    public virtual ICollection<PI_EmailTemplates> PI_EmailTemplates { get; set; }

    public virtual ICollection<PI_EntityNotification> PI_EntityNotification { get; set; }

    public virtual ICollection<PI_EntityProduct> PI_EntityProduct { get; set; }

    public virtual ICollection<PI_GroupInspectionResult> PI_GroupInspectionResult { get; set; }

    public virtual ICollection<PI_INSP_IMPORT> PI_INSP_IMPORT { get; set; }

    public virtual ICollection<PI_InspectionPrice> PI_InspectionPrice { get; set; }

    public virtual ICollection<PI_Jobs_Completed> PI_Jobs_Completed { get; set; }

    public virtual ICollection<PI_Jobs_Schedule> PI_Jobs_Schedule { get; set; }

    public virtual ICollection<PI_NotificationSetting> PI_NotificationSetting { get; set; }

    public virtual ICollection<PI_ObjectChecklistSetting> PI_ObjectChecklistSetting { get; set; }

    public virtual ICollection<PI_PassCutoffConfiguration> PI_PassCutoffConfiguration { get; set; }

    public virtual ICollection<PI_ProductChecklistGroup> PI_ProductChecklistGroup { get; set; }

    public virtual ICollection<PI_ProductEntity> PI_ProductEntity { get; set; }

    public virtual ICollection<PI_ProductSettings> PI_ProductSettings { get; set; }

    public virtual ICollection<PI_ProjectDefaultValues> PI_ProjectDefaultValues { get; set; }

    public virtual ICollection<PI_RequestType> PI_RequestType { get; set; }

    public virtual ICollection<PI_RESOURCE_ALLOCATOR> PI_RESOURCE_ALLOCATOR { get; set; }

    /// <summary>
    /// PI_TaskWorkFlow and PI_TaskWorkFlow1 share a type. Each may point to a different workflow,
    /// to the same one, or be null.
    /// </summary>
    public virtual PI_TaskWorkFlow PI_TaskWorkFlow { get; set; }

    public virtual PI_TaskWorkFlow PI_TaskWorkFlow1 { get; set; }

    public virtual ICollection<PI_TblMastObservation> PI_TblMastObservation { get; set; }

    public virtual ICollection<PI_TblServiceExecutionResult> PI_TblServiceExecutionResult { get; set; }

    public virtual ICollection<TM_Task> TM_Task { get; set; }

    /// <summary>
    /// These three escalation references share one type and are set independently of the
    /// ID_PI_Escalation keys above.
    /// </summary>
    public virtual PI_EscalationWorkFlow PI_EscalationWorkFlow { get; set; }

    public virtual PI_EscalationWorkFlow PI_EscalationWorkFlow1 { get; set; }

    public virtual PI_EscalationWorkFlow PI_EscalationWorkFlow2 { get; set; }

}
}

/*
 * Describes a service type, the hub record for much of the data model. Its scalar fields hold the
 * service name and level, a load value, a macro path, access and visibility flags, and checklist
 * scoring and result rules. They also hold audit ids and dates, template and parent ids, validity,
 * clone and execution flags, and an optional BPM definition id. Twenty-eight collections hold the
 * employee, equipment, element, class, project, template, budget, checklist, contact, defect,
 * email, import, price, validity, result and BPM activity records tied to the type. The two single
 * references, to the master service type and the BPM definition, start null.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{    
    public partial class CH_tblMastserviceType
    {
        /// <summary>
        /// Every collection gets its own empty HashSet, so code can add to any of them on a new
        /// instance without a null check. A duplicate add is ignored under the item type's default
        /// equality. A collection left out of this list would stay null and fail on its first add.
        /// </summary>
        public CH_tblMastserviceType()
        {
            this.CH_tblEmployeeServices = new HashSet<CH_tblEmployeeServices>();
            this.CH_tblEquipmentServices = new HashSet<CH_tblEquipmentServices>();
            this.CH_tblMastElements = new HashSet<CH_tblMastElements>();
            this.CH_tblMastServiceClass = new HashSet<CH_tblMastServiceClass>();
            this.CH_tblProjectServices = new HashSet<CH_tblProjectServices>();
            this.CH_tblRelatorioSubTemplate = new HashSet<CH_tblRelatorioSubTemplate>();
            this.CH_tblRelatorioSubTemplateService = new HashSet<CH_tblRelatorioSubTemplateService>();
            this.CH_tblRelatorioTemplate = new HashSet<CH_tblRelatorioTemplate>();
            // CH_tblRelatorioTemplate and CH_tblRelatorioTemplate1 are separate sets of the same
            // type; nothing here keeps them in step.
            this.CH_tblRelatorioTemplate1 = new HashSet<CH_tblRelatorioTemplate>();
            this.CH_tblRelatorioTemplateService = new HashSet<CH_tblRelatorioTemplateService>();
            this.PI_BudgetPlan = new HashSet<PI_BudgetPlan>();
            this.PI_ChecklistExecution = new HashSet<PI_ChecklistExecution>();
            this.PI_ChecklistManagement = new HashSet<PI_ChecklistManagement>();
            this.PI_ClientReportsConfig = new HashSet<PI_ClientReportsConfig>();
            this.PI_Contacts = new HashSet<PI_Contacts>();
            this.PI_Defects = new HashSet<PI_Defects>();
            this.PI_EmailTemplates = new HashSet<PI_EmailTemplates>();
            this.PI_INSP_IMPORT = new HashSet<PI_INSP_IMPORT>();
            this.PI_InspectionPrice = new HashSet<PI_InspectionPrice>();
            this.PI_ObjectChecklistSetting = new HashSet<PI_ObjectChecklistSetting>();
            this.PI_ObjectValidityDate = new HashSet<PI_ObjectValidityDate>();
            this.PI_ProductChecklistGroup = new HashSet<PI_ProductChecklistGroup>();
            this.PI_ProjectDefaultValues = new HashSet<PI_ProjectDefaultValues>();
            this.PI_ResultDescription = new HashSet<PI_ResultDescription>();
            this.PI_ValidityDateSetting = new HashSet<PI_ValidityDateSetting>();
            this.PI_ChecklistConfiguration = new HashSet<PI_ChecklistConfiguration>();
            this.PI_ChecklistExecutionDetails = new HashSet<PI_ChecklistExecutionDetails>();
            this.PI_BPMDefinitionActivites = new HashSet<PI_BPMDefinitionActivites>();
        }
    
        public int ServiceTypeId { get; set; }
        public string ServiceType { get; set; }
        /// <summary>
        /// Carga is a non-nullable decimal, so it is 0 when never set.
        /// </summary>
        public decimal Carga { get; set; }
        public string ServiceLevel { get; set; }
        public string ExcelMacroPath { get; set; }
        public Nullable<int> PIServiceTypeId { get; set; }
        public Nullable<bool> IsParametersRequired { get; set; }
        public Nullable<bool> IsCompanyHistory { get; set; }
        /// <summary>
        /// IsAdminAccess, Is_SystemResponse and IS_Public are plain bools that default to false,
        /// while the nullable flags around them can also be null.
        /// </summary>
        public bool IsAdminAccess { get; set; }
        public Nullable<bool> Active { get; set; }
        public bool Is_SystemResponse { get; set; }
        public bool IS_Public { get; set; }
        /// <summary>
        /// NoCriticalQuestionsNotApproved, NonCriticalNCCount, CriticalCombinationForResult and
        /// CriticalCombinationLevel are stored as given. Nothing here checks their range or whether
        /// they agree.
        /// </summary>
        public Nullable<int> NoCriticalQuestionsNotApproved { get; set; }
        public Nullable<int> NonCriticalNCCount { get; set; }
        public Nullable<bool> CriticalCombinationForResult { get; set; }
        public string CriticalCombinationLevel { get; set; }
        public Nullable<bool> CloneInspection { get; set; }
        /// <summary>
        /// ScoreCalculation, ScoreCalculationType, MaximumScore and Weightage are independent
        /// fields with no checks here. For example, MaximumScore can be 0 or null while
        /// ScoreCalculation is true.
        /// </summary>
        public Nullable<bool> ScoreCalculation { get; set; }
        public string ScoreCalculationType { get; set; }
        public Nullable<decimal> MaximumScore { get; set; }
        public Nullable<bool> ShowScore { get; set; }
        public Nullable<bool> ShowResult { get; set; }
        public Nullable<decimal> Weightage { get; set; }
        public Nullable<bool> DistributorSignature { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<bool> IsTemplate { get; set; }
        /// <summary>
        /// ParentId is a nullable int with no reference property here, so nothing checks that it
        /// names an existing service type.
        /// </summary>
        public Nullable<int> ParentId { get; set; }
        public Nullable<bool> IsEnableValidityDate { get; set; }
        /// <summary>
        /// ID_PI_BPMDefinition is not synced with the PI_BPMDefinition reference, and
        /// PIServiceTypeId is not synced with PI_TblMasterServiceType.
        /// </summary>
        public Nullable<long> ID_PI_BPMDefinition { get; set; }
        public Nullable<bool> IsAllowExecution { get; set; }
        public Nullable<bool> IsAllowClone { get; set; }
        public Nullable<bool> IsShowAlternateExe { get; set; }
    
        public virtual ICollection<CH_tblEmployeeServices> CH_tblEmployeeServices { get; set; }
        public virtual ICollection<CH_tblEquipmentServices> CH_tblEquipmentServices { get; set; }
        public virtual ICollection<CH_tblMastElements> CH_tblMastElements { get; set; }
        public virtual ICollection<CH_tblMastServiceClass> CH_tblMastServiceClass { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
        public virtual PI_BPMDefinition PI_BPMDefinition { get; set; }
        public virtual ICollection<CH_tblProjectServices> CH_tblProjectServices { get; set; }
        public virtual ICollection<CH_tblRelatorioSubTemplate> CH_tblRelatorioSubTemplate { get; set; }
        public virtual ICollection<CH_tblRelatorioSubTemplateService> CH_tblRelatorioSubTemplateService { get; set; }
        public virtual ICollection<CH_tblRelatorioTemplate> CH_tblRelatorioTemplate { get; set; }
        public virtual ICollection<CH_tblRelatorioTemplate> CH_tblRelatorioTemplate1 { get; set; }
        public virtual ICollection<CH_tblRelatorioTemplateService> CH_tblRelatorioTemplateService { get; set; }
        public virtual ICollection<PI_BudgetPlan> PI_BudgetPlan { get; set; }
        public virtual ICollection<PI_ChecklistExecution> PI_ChecklistExecution { get; set; }
        public virtual ICollection<PI_ChecklistManagement> PI_ChecklistManagement { get; set; }
        public virtual ICollection<PI_ClientReportsConfig> PI_ClientReportsConfig { get; set; }
        public virtual ICollection<PI_Contacts> PI_Contacts { get; set; }
        public virtual ICollection<PI_Defects> PI_Defects { get; set; }
        public virtual ICollection<PI_EmailTemplates> PI_EmailTemplates { get; set; }
        public virtual ICollection<PI_INSP_IMPORT> PI_INSP_IMPORT { get; set; }
        public virtual ICollection<PI_InspectionPrice> PI_InspectionPrice { get; set; }
        public virtual ICollection<PI_ObjectChecklistSetting> PI_ObjectChecklistSetting { get; set; }
        public virtual ICollection<PI_ObjectValidityDate> PI_ObjectValidityDate { get; set; }
        public virtual ICollection<PI_ProductChecklistGroup> PI_ProductChecklistGroup { get; set; }
        public virtual ICollection<PI_ProjectDefaultValues> PI_ProjectDefaultValues { get; set; }
        public virtual ICollection<PI_ResultDescription> PI_ResultDescription { get; set; }
        public virtual ICollection<PI_ValidityDateSetting> PI_ValidityDateSetting { get; set; }
        public virtual ICollection<PI_ChecklistConfiguration> PI_ChecklistConfiguration { get; set; }
        public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }
        public virtual ICollection<PI_BPMDefinitionActivites> PI_BPMDefinitionActivites { get; set; }
    }
}

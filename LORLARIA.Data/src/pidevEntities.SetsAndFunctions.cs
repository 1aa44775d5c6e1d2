/*
 * Exposes the tables and other sources of the pidevEntities model as DbSet properties, and wraps
 * five database functions so they can be queried through Entity Framework 6. The DbSet properties
 * are the entry points for LINQ queries, adds and removes against one shared context instance, so
 * entities loaded through different sets are tracked together until SaveChanges runs on that
 * context. The function wrappers all follow one pattern. Every argument becomes a named
 * ObjectParameter that carries its value, or only its type when the argument is null. The
 * parameters are then handed, with an Entity SQL call, to the context's underlying ObjectContext.
 * Each wrapper returns an IQueryable that runs nothing until it is enumerated, so it can be
 * filtered, joined or projected further and still reach the database as one query.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;
    using System.Linq;
    
    public partial class pidevEntities : DbContext
    {
        /// <summary>
        /// Each set is a public virtual property with a setter, so the DbContext base constructor
        /// can find and fill it when the context is created, and a subclass or mocking library can
        /// replace it; no set needs to be assigned by hand. Queries written against a set are
        /// translated to SQL and run only when enumerated.
        /// </summary>
        public virtual DbSet<PI_InspectionCommunication_Log> PI_InspectionCommunication_Log { get; set; }
        public virtual DbSet<PI_InspectionEquipments> PI_InspectionEquipments { get; set; }
        public virtual DbSet<PI_InspectionLetters> PI_InspectionLetters { get; set; }
        public virtual DbSet<PI_InspectionMails> PI_InspectionMails { get; set; }
        public virtual DbSet<PI_InspectionPrice> PI_InspectionPrice { get; set; }
        public virtual DbSet<PI_JOBRunner> PI_JOBRunner { get; set; }
        public virtual DbSet<PI_Jobs_Completed> PI_Jobs_Completed { get; set; }
        public virtual DbSet<PI_JObS_Completed_Log> PI_JObS_Completed_Log { get; set; }
        public virtual DbSet<PI_Jobs_Schedule> PI_Jobs_Schedule { get; set; }
        public virtual DbSet<PI_LicenseInfo> PI_LicenseInfo { get; set; }
        public virtual DbSet<PI_Lists> PI_Lists { get; set; }
        public virtual DbSet<PI_ListsFilter> PI_ListsFilter { get; set; }
        public virtual DbSet<PI_ListsFilterColumns> PI_ListsFilterColumns { get; set; }
        public virtual DbSet<PI_ListsFilterDetails> PI_ListsFilterDetails { get; set; }
        public virtual DbSet<PI_ListsGroupByColumns> PI_ListsGroupByColumns { get; set; }
        public virtual DbSet<PI_Logging_TestCert> PI_Logging_TestCert { get; set; }
        public virtual DbSet<PI_LoginLog> PI_LoginLog { get; set; }
        public virtual DbSet<PI_LookupMaster> PI_LookupMaster { get; set; }
        public virtual DbSet<PI_LookupValues> PI_LookupValues { get; set; }
        public virtual DbSet<PI_MailType> PI_MailType { get; set; }
        public virtual DbSet<PI_MobilityThemeConfiguration> PI_MobilityThemeConfiguration { get; set; }
        public virtual DbSet<PI_NotificationDefinition> PI_NotificationDefinition { get; set; }
        public virtual DbSet<PI_NotificationDefinitionUserGroup> PI_NotificationDefinitionUserGroup { get; set; }
        public virtual DbSet<PI_NotificationGroup> PI_NotificationGroup { get; set; }
        public virtual DbSet<PI_Notificationlog> PI_Notificationlog { get; set; }
        public virtual DbSet<PI_Notifications> PI_Notifications { get; set; }
        public virtual DbSet<PI_NotificationSetting> PI_NotificationSetting { get; set; }
        public virtual DbSet<PI_ObjectAssociatedEntities> PI_ObjectAssociatedEntities { get; set; }
        public virtual DbSet<PI_ObjectAttributes> PI_ObjectAttributes { get; set; }
        public virtual DbSet<PI_ObjectCategory> PI_ObjectCategory { get; set; }
        public virtual DbSet<PI_ObjectChecklistSetting> PI_ObjectChecklistSetting { get; set; }
        public virtual DbSet<PI_ObjectClusterLog> PI_ObjectClusterLog { get; set; }
        public virtual DbSet<PI_ObjectGroupAttributes> PI_ObjectGroupAttributes { get; set; }
        public virtual DbSet<PI_ObjectGroupObjectTypes> PI_ObjectGroupObjectTypes { get; set; }
        public virtual DbSet<PI_ObjectInspectionHistory> PI_ObjectInspectionHistory { get; set; }
        public virtual DbSet<PI_ObjectsGroup> PI_ObjectsGroup { get; set; }
        public virtual DbSet<PI_ObjectSubCategory> PI_ObjectSubCategory { get; set; }
        public virtual DbSet<PI_ObjectValidityDate> PI_ObjectValidityDate { get; set; }
        public virtual DbSet<PI_OrgAccess> PI_OrgAccess { get; set; }
        public virtual DbSet<PI_OrgHierarchy> PI_OrgHierarchy { get; set; }
        public virtual DbSet<PI_OrgHierarchyTypes> PI_OrgHierarchyTypes { get; set; }
        public virtual DbSet<PI_ParseTable> PI_ParseTable { get; set; }
        public virtual DbSet<PI_PassCutoffConfiguration> PI_PassCutoffConfiguration { get; set; }
        public virtual DbSet<PI_PassCutoffConfigurationDetails> PI_PassCutoffConfigurationDetails { get; set; }
        public virtual DbSet<PI_PasswordHistory> PI_PasswordHistory { get; set; }
        public virtual DbSet<PI_PaymentMethod> PI_PaymentMethod { get; set; }
        public virtual DbSet<PI_PaymentTerm> PI_PaymentTerm { get; set; }
        public virtual DbSet<PI_PeriodicInspection> PI_PeriodicInspection { get; set; }
        public virtual DbSet<PI_PhraseTextStyleMapping> PI_PhraseTextStyleMapping { get; set; }
        public virtual DbSet<PI_PlanningMaster> PI_PlanningMaster { get; set; }
        public virtual DbSet<PI_PostalCode> PI_PostalCode { get; set; }
        public virtual DbSet<PI_ProductChecklistGroup> PI_ProductChecklistGroup { get; set; }
        public virtual DbSet<PI_ProductEntity> PI_ProductEntity { get; set; }
        public virtual DbSet<PI_ProductSettings> PI_ProductSettings { get; set; }
        public virtual DbSet<PI_ProjectDefaultValues> PI_ProjectDefaultValues { get; set; }
        public virtual DbSet<PI_ProjectEntity> PI_ProjectEntity { get; set; }
        public virtual DbSet<PI_ProjectObjectEntity> PI_ProjectObjectEntity { get; set; }
        public virtual DbSet<PI_QuaterlyObjectiveDetails> PI_QuaterlyObjectiveDetails { get; set; }
        public virtual DbSet<PI_QuaterlyObjectiveImport> PI_QuaterlyObjectiveImport { get; set; }
        public virtual DbSet<PI_ReportBookMarkContent> PI_ReportBookMarkContent { get; set; }
        public virtual DbSet<PI_ReportGeneration> PI_ReportGeneration { get; set; }
        public virtual DbSet<PI_RequestType> PI_RequestType { get; set; }
        public virtual DbSet<PI_RESOURCE_ALLOCATOR> PI_RESOURCE_ALLOCATOR { get; set; }
        public virtual DbSet<PI_ResultDescription> PI_ResultDescription { get; set; }
        public virtual DbSet<PI_ScheduleConfirmationLetter> PI_ScheduleConfirmationLetter { get; set; }
        public virtual DbSet<PI_Seals> PI_Seals { get; set; }
        public virtual DbSet<PI_ServiceCommunication> PI_ServiceCommunication { get; set; }
        public virtual DbSet<PI_ServiceCommunicationTemplate> PI_ServiceCommunicationTemplate { get; set; }
        public virtual DbSet<PI_StatusHistory> PI_StatusHistory { get; set; }
        public virtual DbSet<PI_Subjects> PI_Subjects { get; set; }
        public virtual DbSet<PI_SyncSettings> PI_SyncSettings { get; set; }
        public virtual DbSet<PI_Tag> PI_Tag { get; set; }
        public virtual DbSet<PI_TagGroup> PI_TagGroup { get; set; }
        public virtual DbSet<PI_TagType> PI_TagType { get; set; }
        public virtual DbSet<PI_TaskType> PI_TaskType { get; set; }
        public virtual DbSet<PI_TaskWorkFlow> PI_TaskWorkFlow { get; set; }
        public virtual DbSet<PI_TaskWorkFlowDetails> PI_TaskWorkFlowDetails { get; set; }
        public virtual DbSet<PI_TaskWorkFlowExecutionDetails> PI_TaskWorkFlowExecutionDetails { get; set; }
        public virtual DbSet<PI_TaxRate> PI_TaxRate { get; set; }
        public virtual DbSet<PI_TblCorrectiveActions> PI_TblCorrectiveActions { get; set; }
        public virtual DbSet<PI_TblImageMaster> PI_TblImageMaster { get; set; }
        public virtual DbSet<PI_TblImageTypeMaster> PI_TblImageTypeMaster { get; set; }
        public virtual DbSet<PI_TblMastEconomicActivity> PI_TblMastEconomicActivity { get; set; }
        public virtual DbSet<PI_TblMasterServiceType> PI_TblMasterServiceType { get; set; }
        public virtual DbSet<PI_TblMastObservation> PI_TblMastObservation { get; set; }
        public virtual DbSet<PI_TblMastRiskFactor> PI_TblMastRiskFactor { get; set; }
        public virtual DbSet<PI_TblMastScale> PI_TblMastScale { get; set; }
        public virtual DbSet<PI_TblMastTypes> PI_TblMastTypes { get; set; }
        public virtual DbSet<PI_TblObservationDetails> PI_TblObservationDetails { get; set; }
        public virtual DbSet<PI_tblRelatorioTemplateUsers> PI_tblRelatorioTemplateUsers { get; set; }
        public virtual DbSet<PI_TblRiskFactorScale> PI_TblRiskFactorScale { get; set; }
        public virtual DbSet<PI_TblServiceExecutionResult> PI_TblServiceExecutionResult { get; set; }
        public virtual DbSet<PI_Title> PI_Title { get; set; }
        public virtual DbSet<PI_TownCode> PI_TownCode { get; set; }
        public virtual DbSet<PI_Transaction> PI_Transaction { get; set; }
        public virtual DbSet<PI_TransactionDetails> PI_TransactionDetails { get; set; }
        public virtual DbSet<PI_TransactionType> PI_TransactionType { get; set; }
        public virtual DbSet<PI_TransparancyData> PI_TransparancyData { get; set; }
        public virtual DbSet<PI_UserEntity> PI_UserEntity { get; set; }
        public virtual DbSet<PI_UserEquipments> PI_UserEquipments { get; set; }
        public virtual DbSet<PI_UserEstablishment> PI_UserEstablishment { get; set; }
        public virtual DbSet<PI_UserGroup> PI_UserGroup { get; set; }
        public virtual DbSet<PI_ValidityDateSetting> PI_ValidityDateSetting { get; set; }
        public virtual DbSet<PI_VersionManagement> PI_VersionManagement { get; set; }
        /// <summary>
        /// From here on a property name can differ from its entity type name, as with
        /// RepeatQuestionsGroups for RepeatQuestionsGroup. LINQ code must use the property name,
        /// while Set&lt;T&gt;() and entity instances use the type name.
        /// </summary>
        public virtual DbSet<RepeatQuestionsGroup> RepeatQuestionsGroups { get; set; }
        public virtual DbSet<ReportFormat> ReportFormats { get; set; }
        public virtual DbSet<RigMaster> RigMasters { get; set; }
        public virtual DbSet<ServiceToken> ServiceTokens { get; set; }
        public virtual DbSet<WELMERIA_UI> WELMERIA_UI { get; set; }
        public virtual DbSet<WELMERIA_UI_AccessLevels> WELMERIA_UI_AccessLevels { get; set; }
        public virtual DbSet<WELMERIAAlert> WELMERIAAlerts { get; set; }
        public virtual DbSet<WelmeriaReportService> WelmeriaReportServices { get; set; }
        public virtual DbSet<WelmeriaScreenCustomizer_DynamicHiding> WelmeriaScreenCustomizer_DynamicHiding { get; set; }
        public virtual DbSet<sysdiagram> sysdiagrams { get; set; }
        public virtual DbSet<tbl_SendGridEvents> tbl_SendGridEvents { get; set; }
        public virtual DbSet<tblMail> tblMails { get; set; }
        public virtual DbSet<tblPT_CitizenCardDetails> tblPT_CitizenCardDetails { get; set; }
        public virtual DbSet<TM_Allocate> TM_Allocate { get; set; }
        public virtual DbSet<TM_Status> TM_Status { get; set; }
        public virtual DbSet<TM_Task> TM_Task { get; set; }
        public virtual DbSet<TM_TaskDetail> TM_TaskDetail { get; set; }
        public virtual DbSet<Transaction> Transactions { get; set; }
        public virtual DbSet<Transfer> Transfers { get; set; }
        public virtual DbSet<Translation> Translations { get; set; }
        public virtual DbSet<Vertical> Verticals { get; set; }
        public virtual DbSet<CH_tblClientBasic_Temp> CH_tblClientBasic_Temp { get; set; }
        public virtual DbSet<CH_tblTemplateMaping> CH_tblTemplateMaping { get; set; }
        public virtual DbSet<CH_tblTranGroupMembers> CH_tblTranGroupMembers { get; set; }
        public virtual DbSet<CH_tblTranInternalMessages> CH_tblTranInternalMessages { get; set; }
        public virtual DbSet<CH_tblTranMessageGroup> CH_tblTranMessageGroup { get; set; }
        public virtual DbSet<ENTITY_32_45> ENTITY_32_45 { get; set; }
        public virtual DbSet<Log> Logs { get; set; }
        public virtual DbSet<OBJECT_32_45> OBJECT_32_45 { get; set; }
        public virtual DbSet<PI_DashboardTempResult> PI_DashboardTempResult { get; set; }
        public virtual DbSet<PI_DocumentsOrgAccess> PI_DocumentsOrgAccess { get; set; }
        public virtual DbSet<PI_NotificationsRecipients> PI_NotificationsRecipients { get; set; }
        public virtual DbSet<PI_ObjectBrand> PI_ObjectBrand { get; set; }
        public virtual DbSet<PI_ObjectModel> PI_ObjectModel { get; set; }
        public virtual DbSet<PI_ScannerType> PI_ScannerType { get; set; }
        public virtual DbSet<PI_StatusInformation> PI_StatusInformation { get; set; }
        public virtual DbSet<PI_TaskWorkFlowDetailsStatus> PI_TaskWorkFlowDetailsStatus { get; set; }
        public virtual DbSet<PI_TaskWorkFlowExecutionDetailsStatus> PI_TaskWorkFlowExecutionDetailsStatus { get; set; }
        public virtual DbSet<PI_UserGroupProduct> PI_UserGroupProduct { get; set; }
        public virtual DbSet<PROJECT_32_45> PROJECT_32_45 { get; set; }
        public virtual DbSet<reportTable> reportTables { get; set; }
        public virtual DbSet<Temp> Temps { get; set; }
        public virtual DbSet<TranslationsDummy> TranslationsDummies { get; set; }
        public virtual DbSet<CH_dvEmployeeDetails> CH_dvEmployeeDetails { get; set; }
        public virtual DbSet<CH_DVFillProjectGrid> CH_DVFillProjectGrid { get; set; }
        public virtual DbSet<CH_dvGetAgendamentorObject> CH_dvGetAgendamentorObject { get; set; }
        public virtual DbSet<CH_dvGetColumnFromProjectForTemplateMappping> CH_dvGetColumnFromProjectForTemplateMappping { get; set; }
        public virtual DbSet<CH_dvGetElementsForMapping> CH_dvGetElementsForMapping { get; set; }
        public virtual DbSet<CH_dvPIProjectService> CH_dvPIProjectService { get; set; }
        public virtual DbSet<CH_dvProejctServices> CH_dvProejctServices { get; set; }
        public virtual DbSet<CH_dvProjectDocuments> CH_dvProjectDocuments { get; set; }
        public virtual DbSet<CH_dvProjectGOAttributesAndValues> CH_dvProjectGOAttributesAndValues { get; set; }
        public virtual DbSet<CH_dvProjectObjectAttributes> CH_dvProjectObjectAttributes { get; set; }
        public virtual DbSet<CH_dvProjectObjectAttributesAndValues> CH_dvProjectObjectAttributesAndValues { get; set; }
        public virtual DbSet<CH_dvprojectRastrabilidade> CH_dvprojectRastrabilidade { get; set; }
        public virtual DbSet<CH_dvProjectRastrabilidadeforgrid> CH_dvProjectRastrabilidadeforgrid { get; set; }
        public virtual DbSet<CH_dvProjectRelatorio> CH_dvProjectRelatorio { get; set; }
        public virtual DbSet<CH_dvProjectRelatorioForGrid> CH_dvProjectRelatorioForGrid { get; set; }
        public virtual DbSet<CH_dvProjectServices> CH_dvProjectServices { get; set; }
        public virtual DbSet<CH_dvReadorUnreadMessage> CH_dvReadorUnreadMessage { get; set; }
        public virtual DbSet<CH_dvSentMessage> CH_dvSentMessage { get; set; }
        public virtual DbSet<ch_dvSysDatabases> ch_dvSysDatabases { get; set; }
        public virtual DbSet<CH_dvTemplateMappingGrid> CH_dvTemplateMappingGrid { get; set; }
        public virtual DbSet<PI_dvInspectionMails> PI_dvInspectionMails { get; set; }
        public virtual DbSet<PI_dvProjectServiceTypePI> PI_dvProjectServiceTypePI { get; set; }
        public virtual DbSet<PI_dvTemplateMappingGrids> PI_dvTemplateMappingGrids { get; set; }
        public virtual DbSet<PI_vwCommonColumnsForTemplateMappping> PI_vwCommonColumnsForTemplateMappping { get; set; }
        public virtual DbSet<PI_vwContractColumns> PI_vwContractColumns { get; set; }
        public virtual DbSet<PI_vwDashboardTempResult> PI_vwDashboardTempResult { get; set; }
        public virtual DbSet<VW_ACTReport> VW_ACTReport { get; set; }
        public virtual DbSet<VW_CertificateData> VW_CertificateData { get; set; }
        public virtual DbSet<VW_CustomFieldsData_26_48> VW_CustomFieldsData_26_48 { get; set; }
        public virtual DbSet<VW_CustomFieldsData_29_45> VW_CustomFieldsData_29_45 { get; set; }
        public virtual DbSet<VW_InspectionReportList> VW_InspectionReportList { get; set; }
        public virtual DbSet<VW_TechnicoForServices> VW_TechnicoForServices { get; set; }
        public virtual DbSet<PI_EmailTemplatesUserGroups> PI_EmailTemplatesUserGroups { get; set; }
        public virtual DbSet<PI_BPMActivitiesExecutionSupervisors> PI_BPMActivitiesExecutionSupervisors { get; set; }
        public virtual DbSet<PI_SUPERVISORMAPPING> PI_SUPERVISORMAPPING { get; set; }
        public virtual DbSet<PI_ChecklistConfiguration> PI_ChecklistConfiguration { get; set; }
        public virtual DbSet<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }
        public virtual DbSet<PI_BudgetPlanValues> PI_BudgetPlanValues { get; set; }
        public virtual DbSet<PI_EmployeeAccessLevels> PI_EmployeeAccessLevels { get; set; }
        public virtual DbSet<PI_EmployeeOrgHierarchy> PI_EmployeeOrgHierarchy { get; set; }
        public virtual DbSet<PI_EscalationExecution> PI_EscalationExecution { get; set; }
        public virtual DbSet<PI_EscalationWorkFlow> PI_EscalationWorkFlow { get; set; }
        public virtual DbSet<PI_EscalationWorkFlowDetails> PI_EscalationWorkFlowDetails { get; set; }
        public virtual DbSet<PI_EnterpriseSettings> PI_EnterpriseSettings { get; set; }
        public virtual DbSet<PI_BPMDefinitionActivites> PI_BPMDefinitionActivites { get; set; }
        public virtual DbSet<PI_BPMActivitiesExecutionUsers> PI_BPMActivitiesExecutionUsers { get; set; }
        public virtual DbSet<CH_tblProjectObjects> CH_tblProjectObjects { get; set; }
        public virtual DbSet<PI_FormulaHeader> PI_FormulaHeader { get; set; }
    
        /// <summary>
        /// The DbFunction attribute ties this method to the composable function fn_StringToTable
        /// under the pidevEntities name in the model. When the call appears inside a LINQ to
        /// Entities query, EF translates it to that function and the body below does not run. When
        /// the method is called directly, the body builds a standalone query instead.
        /// </summary>
        [DbFunction("pidevEntities", "fn_StringToTable")]
        public virtual IQueryable<fn_StringToTable_Result> fn_StringToTable(string @string)
        {
            // A null string still produces a parameter, typed as string with no value, so @String
            // in the call text below is always bound and the function receives a database null.
            var stringParameter = @string != null ?
                new ObjectParameter("String", @string) :
                new ObjectParameter("String", typeof(string));
    
            // The cast to IObjectContextAdapter reaches the ObjectContext that DbContext wraps,
            // because CreateQuery for Entity SQL text lives there. The bracketed text names the
            // container and the function import, and @String must match the parameter name given
            // above. For example, fn_StringToTable("1,2") binds String to "1,2" and returns a
            // query over fn_StringToTable_Result rows that reaches the database only once it is
            // enumerated.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<fn_StringToTable_Result>("[pidevEntities].[fn_StringToTable](@String)", stringParameter);
        }
    
        /// <summary>
        /// Uses the same mapping as fn_StringToTable, here for func_Split with two string inputs;
        /// inside LINQ to Entities the call becomes the function invocation and this body is
        /// skipped.
        /// </summary>
        [DbFunction("pidevEntities", "func_Split")]
        public virtual IQueryable<func_Split_Result> func_Split(string delimitedString, string delimiter)
        {
            // Each null argument becomes a typed string parameter with no value, so either input
            // may be null on its own and both @DelimitedString and @Delimiter are always bound.
            var delimitedStringParameter = delimitedString != null ?
                new ObjectParameter("DelimitedString", delimitedString) :
                new ObjectParameter("DelimitedString", typeof(string));
    
            // The delimiter is passed exactly as given; nothing here checks for empty or
            // multi-character values, so the database function alone decides how to treat them.
            var delimiterParameter = delimiter != null ?
                new ObjectParameter("Delimiter", delimiter) :
                new ObjectParameter("Delimiter", typeof(string));
    
            // The names in the call text must match DelimitedString and Delimiter, and the
            // ObjectParameter arguments follow the order in which they appear in that text. With
            // func_Split("a;b", ";") both parameters carry values, and the returned query is
            // deferred until it is enumerated.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<func_Split_Result>("[pidevEntities].[func_Split](@DelimitedString, @Delimiter)", delimitedStringParameter, delimiterParameter);
        }
    
        /// <summary>
        /// Maps GetAllChildOfParent the same way. Its two inputs are nullable long values rather
        /// than strings, so a missing value is tested with HasValue instead of a null reference
        /// comparison.
        /// </summary>
        [DbFunction("pidevEntities", "GetAllChildOfParent")]
        public virtual IQueryable<GetAllChildOfParent_Result> GetAllChildOfParent(Nullable<long> parentID, Nullable<long> clientId)
        {
            // The null branch passes typeof(long), not typeof(Nullable<long>), so the parameter
            // has the plain long type whether or not a value is present.
            var parentIDParameter = parentID.HasValue ?
                new ObjectParameter("ParentID", parentID) :
                new ObjectParameter("ParentID", typeof(long));
    
            // For GetAllChildOfParent(5, null), ParentID carries 5 and ClientId becomes a long
            // parameter with no value, which the function receives as a database null.
            var clientIdParameter = clientId.HasValue ?
                new ObjectParameter("ClientId", clientId) :
                new ObjectParameter("ClientId", typeof(long));
    
            // Returns a deferred query over GetAllChildOfParent_Result. Each call builds fresh
            // ObjectParameter objects, so two calls with different IDs do not share parameter
            // state.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<GetAllChildOfParent_Result>("[pidevEntities].[GetAllChildOfParent](@ParentID, @ClientId)", parentIDParameter, clientIdParameter);
        }
    
        /// <summary>
        /// Maps GetBPMCreateInspectionMail, which mixes a nullable int with a string argument; each
        /// is checked with the test that suits its type.
        /// </summary>
        [DbFunction("pidevEntities", "GetBPMCreateInspectionMail")]
        public virtual IQueryable<GetBPMCreateInspectionMail_Result> GetBPMCreateInspectionMail(Nullable<int> projectId, string assignedBy)
        {
            // A missing projectId becomes an int-typed parameter with no value, the same type used
            // when a value is present.
            var projectIdParameter = projectId.HasValue ?
                new ObjectParameter("ProjectId", projectId) :
                new ObjectParameter("ProjectId", typeof(int));
    
            // A null assignedBy becomes a string parameter with no value. An empty string is not
            // null and is sent as it is.
            var assignedByParameter = assignedBy != null ?
                new ObjectParameter("AssignedBy", assignedBy) :
                new ObjectParameter("AssignedBy", typeof(string));
    
            // Both @ProjectId and @AssignedBy in the call text are bound by name to the parameters
            // above. The query runs only when the result, or a larger query built on it, is
            // enumerated.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<GetBPMCreateInspectionMail_Result>("[pidevEntities].[GetBPMCreateInspectionMail](@ProjectId, @AssignedBy)", projectIdParameter, assignedByParameter);
        }
    
        /// <summary>
        /// Maps GetReportBPMExecution, the only wrapper here with three inputs: two nullable ints
        /// and one string.
        /// </summary>
        [DbFunction("pidevEntities", "GetReportBPMExecution")]
        public virtual IQueryable<GetReportBPMExecution_Result> GetReportBPMExecution(Nullable<int> agendamentorId, Nullable<int> projectID, string siteURL)
        {
            // Each nullable int is handled on its own, so any mix of present and missing IDs still
            // yields three bound parameters.
            var agendamentorIdParameter = agendamentorId.HasValue ?
                new ObjectParameter("AgendamentorId", agendamentorId) :
                new ObjectParameter("AgendamentorId", typeof(int));
    
            // The parameter is named ProjectID here, matching the spelling of @ProjectID in the
            // call text below.
            var projectIDParameter = projectID.HasValue ?
                new ObjectParameter("ProjectID", projectID) :
                new ObjectParameter("ProjectID", typeof(int));
    
            // siteURL is passed as a plain string parameter; this method neither validates nor
            // changes it.
            var siteURLParameter = siteURL != null ?
                new ObjectParameter("SiteURL", siteURL) :
                new ObjectParameter("SiteURL", typeof(string));
    
            // For GetReportBPMExecution(null, 7, null), AgendamentorId and SiteURL are typed but
            // carry no value, ProjectID carries 7, and the three parameters are passed in the
            // order they appear in the call text. As with the other wrappers, nothing executes
            // until the query is enumerated.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<GetReportBPMExecution_Result>("[pidevEntities].[GetReportBPMExecution](@AgendamentorId, @ProjectID, @SiteURL)", agendamentorIdParameter, projectIDParameter, siteURLParameter);
        }
    }
}

/*
 * Provides a database-first Entity Framework 6 context whose DbSet properties give query and
 * change-tracking access to each mapped entity type. The constructor binds it to the pidevEntities
 * connection string in the application configuration, and the model comes from the mapping
 * metadata that string points to, not from conventions over the classes. Callers create a context,
 * query or stage changes through its sets, then call SaveChanges on that same instance, since
 * tracked entities and pending changes belong to it alone. Convention-based model building is
 * blocked, so a connection string lacking mapping metadata fails on first use rather than
 * inferring a schema.
 */
namespace LORLARIA.Data
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;

    public partial class pidevEntities : DbContext
    {
        /// <summary>
        /// The "name=" prefix makes EF look the value up only in the connectionStrings section of
        /// the configuration file; if no entry called pidevEntities exists it throws instead of
        /// treating the text as a database name. No connection is opened here: EF opens one lazily
        /// on the first query or SaveChanges.
        /// </summary>
        public pidevEntities()
            : base("name=pidevEntities")
        {
        }

        /// <summary>
        /// EF calls this only when it must build the model from the classes by convention, which
        /// happens when the connection string carries no EDMX metadata. The built model is cached
        /// per context type, so the call happens at most once, on the first use of a context.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here keeps the context on the database-first path: with a metadata-bearing
            // connection string this override is never reached, and with a plain database
            // connection string the first query fails with this exception. Calling the base method
            // instead would let conventions map the classes by name into a model that may disagree
            // with the real schema.
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// DbContext assigns every DbSet property with a public setter during construction, so none
        /// of these is null on a new instance. Reading a property sends nothing to the database;
        /// SQL runs only when a query built on it is enumerated or on calls such as Find, Load or
        /// Count. Each set is virtual, so a derived class or a mocking library can replace it, for
        /// example with an in-memory collection in tests.
        /// </summary>
        public virtual DbSet<C__MigrationHistory> C__MigrationHistory { get; set; }
        /// <summary>
        /// Property names do not always match their entity types: ATTRIBUTE is reached through
        /// ATTRIBUTES and ATTRIBUTESFAMILY through ATTRIBUTESFAMILies, so callers must use the
        /// property name exactly as written here.
        /// </summary>
        public virtual DbSet<ATTRIBUTE> ATTRIBUTES { get; set; }
        public virtual DbSet<ATTRIBUTESFAMILY> ATTRIBUTESFAMILies { get; set; }
        public virtual DbSet<BM_Configuration> BM_Configuration { get; set; }
        public virtual DbSet<BUSINESSVERTICAL> BUSINESSVERTICALS { get; set; }
        public virtual DbSet<BUSINESSVERTICALUSER> BUSINESSVERTICALUSERS { get; set; }
        /// <summary>
        /// Entities returned by queries on these sets are tracked by default: within one context,
        /// two queries returning the same key yield the same object instance, and edits to it are
        /// detected at SaveChanges. Read-only code can call AsNoTracking to skip that bookkeeping,
        /// getting fresh untracked copies each time.
        /// </summary>
        public virtual DbSet<Category> Categories { get; set; }
        public virtual DbSet<CategoryLog> CategoryLogs { get; set; }
        public virtual DbSet<CH_tblAccessLevel> CH_tblAccessLevel { get; set; }
        /// <summary>
        /// Add only marks an entity as Added in the change tracker; nothing reaches the database
        /// until SaveChanges, which writes all pending inserts, updates and deletes across every
        /// set of this context in one transaction, so a failure on one row rolls back the others.
        /// </summary>
        public virtual DbSet<CH_tblAgendamentor> CH_tblAgendamentor { get; set; }
        public virtual DbSet<CH_tblAgendamentorHistory> CH_tblAgendamentorHistory { get; set; }
        public virtual DbSet<CH_tblAgendamentorLog> CH_tblAgendamentorLog { get; set; }
        public virtual DbSet<CH_tblAgendamentorTimings> CH_tblAgendamentorTimings { get; set; }
        public virtual DbSet<CH_TblAlertTemplate> CH_TblAlertTemplate { get; set; }
        public virtual DbSet<CH_tblClientAddress> CH_tblClientAddress { get; set; }
        /// <summary>
        /// Find first looks among entities this context already tracks and queries the database
        /// only when none matches. For example, after a query has loaded the row with key 5, a
        /// later Find(5) returns that same instance with no SQL sent. When no row exists it returns
        /// null, and the number and order of key values passed must match the model's key or it
        /// throws.
        /// </summary>
        public virtual DbSet<CH_tblClientBasic> CH_tblClientBasic { get; set; }
        public virtual DbSet<CH_tblEmployeeAddress> CH_tblEmployeeAddress { get; set; }
        public virtual DbSet<CH_tblEmployeeBasics> CH_tblEmployeeBasics { get; set; }
        public virtual DbSet<CH_tblEmployeeRegions> CH_tblEmployeeRegions { get; set; }
        public virtual DbSet<CH_tblEmployeeServices> CH_tblEmployeeServices { get; set; }
        public virtual DbSet<CH_tblEquipmentSerialNumbers> CH_tblEquipmentSerialNumbers { get; set; }
        public virtual DbSet<CH_tblEquipmentServices> CH_tblEquipmentServices { get; set; }
        public virtual DbSet<CH_tblEquipmentType> CH_tblEquipmentType { get; set; }
        public virtual DbSet<CH_tblMastAgendamentorStatus> CH_tblMastAgendamentorStatus { get; set; }
        /// <summary>
        /// Remove works only on an entity this context tracks; passing a detached object, such as
        /// one loaded by another context, throws InvalidOperationException, so attach it or load it
        /// through this set first.
        /// </summary>
        public virtual DbSet<CH_tblMastBanks> CH_tblMastBanks { get; set; }
        public virtual DbSet<CH_tblMastCivilStatus> CH_tblMastCivilStatus { get; set; }
        public virtual DbSet<CH_tblMastClassifications> CH_tblMastClassifications { get; set; }
        public virtual DbSet<CH_tblMastClientType> CH_tblMastClientType { get; set; }
        public virtual DbSet<CH_tblMastCountry> CH_tblMastCountry { get; set; }
        public virtual DbSet<CH_tblMastDesignation> CH_tblMastDesignation { get; set; }
        public virtual DbSet<CH_tblMastDiagnostico> CH_tblMastDiagnostico { get; set; }
        public virtual DbSet<CH_tblMastDiagnosticoObsColumns> CH_tblMastDiagnosticoObsColumns { get; set; }
        public virtual DbSet<CH_tblMastElementClass> CH_tblMastElementClass { get; set; }
        public virtual DbSet<CH_tblMastElements> CH_tblMastElements { get; set; }
        /// <summary>
        /// A set's Local property lists the entities of that type this context currently tracks,
        /// including added ones not yet saved and excluding ones marked Deleted, without sending a
        /// query.
        /// </summary>
        public virtual DbSet<CH_tblMastEmployees> CH_tblMastEmployees { get; set; }
        public virtual DbSet<CH_tblMastGoAttributes> CH_tblMastGoAttributes { get; set; }
        public virtual DbSet<CH_tblMastLocals> CH_tblMastLocals { get; set; }
        public virtual DbSet<CH_tblMastMedidas> CH_tblMastMedidas { get; set; }
        public virtual DbSet<CH_tblMastNatureza> CH_tblMastNatureza { get; set; }
        public virtual DbSet<CH_tblMastObjectAttributes> CH_tblMastObjectAttributes { get; set; }
        public virtual DbSet<CH_tblMastParameters> CH_tblMastParameters { get; set; }
        public virtual DbSet<CH_tblMastPerfilOfClient> CH_tblMastPerfilOfClient { get; set; }
        public virtual DbSet<CH_TblMastPEStatus> CH_TblMastPEStatus { get; set; }
        public virtual DbSet<CH_tblMastProjectAttributes> CH_tblMastProjectAttributes { get; set; }
        public virtual DbSet<CH_tblMastRegions> CH_tblMastRegions { get; set; }
        public virtual DbSet<CH_tblMastRelatorioType> CH_tblMastRelatorioType { get; set; }
        public virtual DbSet<CH_tblMastReportStatus> CH_tblMastReportStatus { get; set; }
        public virtual DbSet<CH_tblMastServiceClass> CH_tblMastServiceClass { get; set; }
        public virtual DbSet<CH_tblMastserviceType> CH_tblMastserviceType { get; set; }
        public virtual DbSet<CH_tblMastSetup> CH_tblMastSetup { get; set; }
        public virtual DbSet<CH_tblMastTechnicoType> CH_tblMastTechnicoType { get; set; }
        public virtual DbSet<CH_TblMastTemplateMerge> CH_TblMastTemplateMerge { get; set; }
        public virtual DbSet<CH_TblMastTemplateMergeDetails> CH_TblMastTemplateMergeDetails { get; set; }
        public virtual DbSet<CH_tblMastTypologia> CH_tblMastTypologia { get; set; }
        public virtual DbSet<CH_tblParameterZones> CH_tblParameterZones { get; set; }
        public virtual DbSet<CH_tblPEAttachment> CH_tblPEAttachment { get; set; }
        public virtual DbSet<CH_TblPedidodoEsclarecimento> CH_TblPedidodoEsclarecimento { get; set; }
        public virtual DbSet<CH_TblPedidodoEsclarecimentoHistory> CH_TblPedidodoEsclarecimentoHistory { get; set; }
        public virtual DbSet<CH_tblPhotoManagement> CH_tblPhotoManagement { get; set; }
        public virtual DbSet<CH_tblPITEAM> CH_tblPITEAM { get; set; }
        /// <summary>
        /// A context instance is not thread-safe and keeps every entity it has tracked until
        /// disposed, so sharing one across threads causes races and keeping one alive over many
        /// queries lets memory grow; use one instance per unit of work and dispose it.
        /// </summary>
        public virtual DbSet<CH_tblProjectBasics> CH_tblProjectBasics { get; set; }
        public virtual DbSet<CH_tblProjectDocuments> CH_tblProjectDocuments { get; set; }
        public virtual DbSet<CH_tblProjectHistory> CH_tblProjectHistory { get; set; }
        public virtual DbSet<CH_tblProjectLog> CH_tblProjectLog { get; set; }
        public virtual DbSet<CH_tblProjectObjectAttributes> CH_tblProjectObjectAttributes { get; set; }
        public virtual DbSet<CH_tblProjectObjectDocuments> CH_tblProjectObjectDocuments { get; set; }
        public virtual DbSet<CH_tblProjectRastrabilidade> CH_tblProjectRastrabilidade { get; set; }
        public virtual DbSet<CH_tblProjectRelatarioType> CH_tblProjectRelatarioType { get; set; }
        public virtual DbSet<CH_tblProjectRelatorio> CH_tblProjectRelatorio { get; set; }
        public virtual DbSet<CH_tblProjectRelatorioLog> CH_tblProjectRelatorioLog { get; set; }
        public virtual DbSet<CH_tblProjectserviceDetails> CH_tblProjectserviceDetails { get; set; }
        public virtual DbSet<CH_tblProjectServices> CH_tblProjectServices { get; set; }
        public virtual DbSet<CH_tblProjectServicesattachments> CH_tblProjectServicesattachments { get; set; }
        public virtual DbSet<CH_tblProjectServicesPhotos> CH_tblProjectServicesPhotos { get; set; }
        public virtual DbSet<CH_tblProjectServiceTecnico> CH_tblProjectServiceTecnico { get; set; }
        public virtual DbSet<CH_tblProjectSubReport> CH_tblProjectSubReport { get; set; }
        public virtual DbSet<CH_tblProjectSynchronizationStatus> CH_tblProjectSynchronizationStatus { get; set; }
        public virtual DbSet<CH_tblRelatorioSubTemplate> CH_tblRelatorioSubTemplate { get; set; }
        public virtual DbSet<CH_tblRelatorioSubTemplateService> CH_tblRelatorioSubTemplateService { get; set; }
        public virtual DbSet<CH_tblRelatorioSubTemplateVersion> CH_tblRelatorioSubTemplateVersion { get; set; }
        /// <summary>
        /// AddRange and RemoveRange run change detection once for the whole batch, whereas Add in a
        /// loop runs it on every call, which gets slower as the number of tracked entities rises.
        /// </summary>
        public virtual DbSet<CH_tblRelatorioTemplate> CH_tblRelatorioTemplate { get; set; }
        public virtual DbSet<CH_tblRelatorioTemplateService> CH_tblRelatorioTemplateService { get; set; }
        public virtual DbSet<CH_tblRelatorioTemplateVersion> CH_tblRelatorioTemplateVersion { get; set; }
        public virtual DbSet<CH_tblReportHistory> CH_tblReportHistory { get; set; }
        public virtual DbSet<CH_tblServiceExecution> CH_tblServiceExecution { get; set; }
        public virtual DbSet<CH_tblServiceObservation> CH_tblServiceObservation { get; set; }
        public virtual DbSet<CH_tblSubTemplateMapingItem> CH_tblSubTemplateMapingItem { get; set; }
        public virtual DbSet<CH_tblTemplateMapingItem> CH_tblTemplateMapingItem { get; set; }
        public virtual DbSet<CH_tblZona> CH_tblZona { get; set; }
        public virtual DbSet<CHECKLISTCONFIGDOCUMENTPRESENT> CHECKLISTCONFIGDOCUMENTPRESENTs { get; set; }
        public virtual DbSet<CHECKLISTCONFIGREPORTTEMPLATE> CHECKLISTCONFIGREPORTTEMPLATEs { get; set; }
        public virtual DbSet<CompanyAddressRegion> CompanyAddressRegions { get; set; }
        public virtual DbSet<CompanyBranchUser> CompanyBranchUsers { get; set; }
        public virtual DbSet<CompanyUser> CompanyUsers { get; set; }
        public virtual DbSet<ConditionalBookMark> ConditionalBookMarks { get; set; }
        public virtual DbSet<CustomerLanguage> CustomerLanguages { get; set; }
        public virtual DbSet<DocNo_Manager_ProductMapping> DocNo_Manager_ProductMapping { get; set; }
        public virtual DbSet<DOCNO_PRODUCTMAPPING> DOCNO_PRODUCTMAPPING { get; set; }
        /// <summary>
        /// SqlQuery on a set runs raw SQL and materialises the rows as tracked entities of that
        /// set's type; the result columns must supply every mapped property of the type or
        /// materialisation fails.
        /// </summary>
        public virtual DbSet<DocNoManager> DocNoManagers { get; set; }
        public virtual DbSet<DocNoManagerDetail> DocNoManagerDetails { get; set; }
        public virtual DbSet<DocNoManagerMaster> DocNoManagerMasters { get; set; }
        public virtual DbSet<DOCUMENTPRESENT> DOCUMENTPRESENTs { get; set; }
        public virtual DbSet<DyanmicAttributeValues_32_45> DyanmicAttributeValues_32_45 { get; set; }
        public virtual DbSet<Enterprise> Enterprises { get; set; }
        public virtual DbSet<Enterprise_UI> Enterprise_UI { get; set; }
        public virtual DbSet<EnterpriseEntity> EnterpriseEntities { get; set; }
        public virtual DbSet<EnterpriseUser> EnterpriseUsers { get; set; }
        public virtual DbSet<EXECDOCUMENTPRESENT> EXECDOCUMENTPRESENTs { get; set; }
        public virtual DbSet<EXECREPORTTEMPLATE> EXECREPORTTEMPLATEs { get; set; }
        public virtual DbSet<GridColumn> GridColumns { get; set; }
        public virtual DbSet<INSPECTIONCOMMENT> INSPECTIONCOMMENTS { get; set; }
        public virtual DbSet<INTERNALTABLE> INTERNALTABLEs { get; set; }
        public virtual DbSet<INTERNALTABLEATTRIBUTE> INTERNALTABLEATTRIBUTES { get; set; }
        public virtual DbSet<INTERNALTABLEVALUE> INTERNALTABLEVALUES { get; set; }
        public virtual DbSet<InvoiceApplication> InvoiceApplications { get; set; }
        public virtual DbSet<IsReportInProcess> IsReportInProcesses { get; set; }
        public virtual DbSet<Language> Languages { get; set; }
        public virtual DbSet<ListSetting> ListSettings { get; set; }
        public virtual DbSet<ListSettingsMaster> ListSettingsMasters { get; set; }
        /// <summary>
        /// Include on a query from one of these sets loads the named related entities in the same
        /// round trip; without it, related data arrives only through lazy loading, where the model
        /// allows it, or through an explicit Load.
        /// </summary>
        public virtual DbSet<LiteLog> LiteLogs { get; set; }
        public virtual DbSet<LocationMaster> LocationMasters { get; set; }
        public virtual DbSet<Module> Modules { get; set; }
        public virtual DbSet<PI_ActivityTracker> PI_ActivityTracker { get; set; }
        public virtual DbSet<PI_AddressRepository> PI_AddressRepository { get; set; }
        public virtual DbSet<PI_AddressType> PI_AddressType { get; set; }
        public virtual DbSet<PI_AdHocExecution> PI_AdHocExecution { get; set; }
        public virtual DbSet<PI_AdHocExecutionImages> PI_AdHocExecutionImages { get; set; }
        public virtual DbSet<PI_AdHocReportGeneration> PI_AdHocReportGeneration { get; set; }
        public virtual DbSet<PI_AdHocStatus> PI_AdHocStatus { get; set; }
        public virtual DbSet<PI_Articles> PI_Articles { get; set; }
        public virtual DbSet<PI_AssetCategory> PI_AssetCategory { get; set; }
        /// <summary>
        /// Attach marks an entity Unchanged, so property values set before attaching are not saved;
        /// set them after attaching, or mark the entry Modified.
        /// </summary>
        public virtual DbSet<PI_AssetMaster> PI_AssetMaster { get; set; }
        public virtual DbSet<PI_AssetSeals> PI_AssetSeals { get; set; }
        public virtual DbSet<PI_BMNotifications> PI_BMNotifications { get; set; }
        public virtual DbSet<PI_BookmarkConfigurationMapping> PI_BookmarkConfigurationMapping { get; set; }
        public virtual DbSet<PI_BookMarkMaster> PI_BookMarkMaster { get; set; }
        public virtual DbSet<PI_BPMActivitiesExecution> PI_BPMActivitiesExecution { get; set; }
        public virtual DbSet<PI_BPMActivityStatus> PI_BPMActivityStatus { get; set; }
        public virtual DbSet<PI_BPMDefinition> PI_BPMDefinition { get; set; }
        public virtual DbSet<PI_BPMDefinitionActivityResponsible> PI_BPMDefinitionActivityResponsible { get; set; }
        public virtual DbSet<PI_BPMTaskDetails> PI_BPMTaskDetails { get; set; }
        public virtual DbSet<PI_Brand> PI_Brand { get; set; }
        public virtual DbSet<PI_BudgetPlan> PI_BudgetPlan { get; set; }
        public virtual DbSet<PI_CCCascadingDropdown> PI_CCCascadingDropdown { get; set; }
        public virtual DbSet<PI_CCCascadingDropdownMaster> PI_CCCascadingDropdownMaster { get; set; }
        public virtual DbSet<PI_CCCascadingLevelTypes> PI_CCCascadingLevelTypes { get; set; }
        public virtual DbSet<PI_CCEXEDET_CriticalCombination> PI_CCEXEDET_CriticalCombination { get; set; }
        public virtual DbSet<PI_CED_CriticalCombination> PI_CED_CriticalCombination { get; set; }
        public virtual DbSet<PI_CED_Signatures> PI_CED_Signatures { get; set; }
        public virtual DbSet<PI_CED_TagValues> PI_CED_TagValues { get; set; }
        /// <summary>
        /// Count and Any called on a set or a query over it become SQL aggregates, so calling them
        /// before ToList avoids pulling every row into memory just to count it.
        /// </summary>
        public virtual DbSet<PI_CertificateData> PI_CertificateData { get; set; }
        public virtual DbSet<PI_CertificateParseData> PI_CertificateParseData { get; set; }
        public virtual DbSet<PI_Certificates> PI_Certificates { get; set; }
        public virtual DbSet<PI_CertificationLevel> PI_CertificationLevel { get; set; }
        public virtual DbSet<PI_Change_log> PI_Change_log { get; set; }
        public virtual DbSet<PI_ChartType> PI_ChartType { get; set; }
        public virtual DbSet<PI_CheckListCompanyHistory> PI_CheckListCompanyHistory { get; set; }
        public virtual DbSet<PI_ChecklistConfigLog> PI_ChecklistConfigLog { get; set; }
        public virtual DbSet<PI_ChecklistExecution> PI_ChecklistExecution { get; set; }
        public virtual DbSet<PI_ChecklistExecutionDetails_Log> PI_ChecklistExecutionDetails_Log { get; set; }
        public virtual DbSet<PI_CheckListExecutionImages> PI_CheckListExecutionImages { get; set; }
        public virtual DbSet<PI_ChecklistExecutionLoging> PI_ChecklistExecutionLoging { get; set; }
        public virtual DbSet<PI_ChecklistExecutionObservations> PI_ChecklistExecutionObservations { get; set; }
        public virtual DbSet<PI_ChecklistExecutionResult> PI_ChecklistExecutionResult { get; set; }
        public virtual DbSet<PI_CheckListExecutionResultView> PI_CheckListExecutionResultView { get; set; }
        public virtual DbSet<PI_CheckListExecutionResultViewObser> PI_CheckListExecutionResultViewObser { get; set; }
        public virtual DbSet<PI_ChecklistKPI> PI_ChecklistKPI { get; set; }
        public virtual DbSet<PI_ChecklistManagement> PI_ChecklistManagement { get; set; }
        public virtual DbSet<PI_CheckListObservation> PI_CheckListObservation { get; set; }
        public virtual DbSet<PI_CHEX_PLTEXT> PI_CHEX_PLTEXT { get; set; }
        public virtual DbSet<PI_ClientReportsConfig> PI_ClientReportsConfig { get; set; }
        public virtual DbSet<PI_Cluster> PI_Cluster { get; set; }
        public virtual DbSet<PI_ClusterRendas> PI_ClusterRendas { get; set; }
        public virtual DbSet<PI_CodeTRI_CEA> PI_CodeTRI_CEA { get; set; }
        public virtual DbSet<PI_ComparisonType> PI_ComparisonType { get; set; }
        public virtual DbSet<PI_ComponentType> PI_ComponentType { get; set; }
        public virtual DbSet<PI_ConsentData> PI_ConsentData { get; set; }
        public virtual DbSet<PI_Contacts> PI_Contacts { get; set; }
        public virtual DbSet<PI_ContractAssets> PI_ContractAssets { get; set; }
        /// <summary>
        /// Setting Entry(entity).State to Modified makes SaveChanges update every mapped column of
        /// that row, not only the changed ones, so any property the caller never loaded is written
        /// back with whatever the object holds.
        /// </summary>
        public virtual DbSet<PI_ContractMaster> PI_ContractMaster { get; set; }
        public virtual DbSet<PI_ContractStatus> PI_ContractStatus { get; set; }
        public virtual DbSet<PI_ContractType> PI_ContractType { get; set; }
        public virtual DbSet<PI_CorrectiveActionsGroup> PI_CorrectiveActionsGroup { get; set; }
        public virtual DbSet<PI_County> PI_County { get; set; }
        public virtual DbSet<PI_Coverage> PI_Coverage { get; set; }
        public virtual DbSet<PI_CoverageValues> PI_CoverageValues { get; set; }
        public virtual DbSet<PI_Currency> PI_Currency { get; set; }
        public virtual DbSet<PI_Defects> PI_Defects { get; set; }
        public virtual DbSet<PI_DefectsImages> PI_DefectsImages { get; set; }
        public virtual DbSet<PI_Department> PI_Department { get; set; }
        public virtual DbSet<PI_DeviceInfo> PI_DeviceInfo { get; set; }
        public virtual DbSet<PI_DeviceLogging> PI_DeviceLogging { get; set; }
        public virtual DbSet<PI_DGEG_InstallationType> PI_DGEG_InstallationType { get; set; }
        public virtual DbSet<PI_District> PI_District { get; set; }
        public virtual DbSet<PI_DocumentHeader> PI_DocumentHeader { get; set; }
        public virtual DbSet<PI_DocumentManagement> PI_DocumentManagement { get; set; }
        public virtual DbSet<PI_Documents> PI_Documents { get; set; }
        /// <summary>
        /// Async methods such as ToListAsync and SaveChangesAsync work on these sets, but EF6
        /// rejects two concurrent operations on one context, so each must be awaited before the
        /// next starts.
        /// </summary>
        public virtual DbSet<PI_DynamicAttributes> PI_DynamicAttributes { get; set; }
        public virtual DbSet<PI_EACReferenceValue> PI_EACReferenceValue { get; set; }
        public virtual DbSet<PI_EconomicActivities> PI_EconomicActivities { get; set; }
        public virtual DbSet<PI_EmailTemplates> PI_EmailTemplates { get; set; }
        public virtual DbSet<PI_EmployeeUserGroups> PI_EmployeeUserGroups { get; set; }
        public virtual DbSet<PI_EnterpriseAPI> PI_EnterpriseAPI { get; set; }
        public virtual DbSet<PI_Entity> PI_Entity { get; set; }
        public virtual DbSet<PI_EntityERPCode> PI_EntityERPCode { get; set; }
        public virtual DbSet<PI_EntityNotification> PI_EntityNotification { get; set; }
        public virtual DbSet<PI_EntityProduct> PI_EntityProduct { get; set; }
        public virtual DbSet<PI_EntityRegistration> PI_EntityRegistration { get; set; }
        public virtual DbSet<PI_EntityType> PI_EntityType { get; set; }
        public virtual DbSet<PI_EquipmentsHistory> PI_EquipmentsHistory { get; set; }
        /// <summary>
        /// Entry(entity).Reload re-reads the row from the database and discards any unsaved edits
        /// on that object.
        /// </summary>
        public virtual DbSet<PI_Erp_InvoiceData> PI_Erp_InvoiceData { get; set; }
        public virtual DbSet<PI_ERP_Staging> PI_ERP_Staging { get; set; }
        public virtual DbSet<PI_Establishment> PI_Establishment { get; set; }
        public virtual DbSet<PI_ExecutionRecommendation> PI_ExecutionRecommendation { get; set; }
        public virtual DbSet<PI_ExternalUsers> PI_ExternalUsers { get; set; }
        public virtual DbSet<PI_ExternalUsers_Entity_Object> PI_ExternalUsers_Entity_Object { get; set; }
        /// <summary>
        /// Set&lt;T&gt;() on the context returns a set for the same entity type, backed by the same
        /// change tracker as the matching property, which lets generic code reach a set by type
        /// instead of by name.
        /// </summary>
        public virtual DbSet<PI_FO_SyncTables> PI_FO_SyncTables { get; set; }
        public virtual DbSet<PI_FormControls> PI_FormControls { get; set; }
        public virtual DbSet<PI_FormulaDetails> PI_FormulaDetails { get; set; }
        public virtual DbSet<PI_FormulaResultsDetails> PI_FormulaResultsDetails { get; set; }
        public virtual DbSet<PI_FormulaResultsHeader> PI_FormulaResultsHeader { get; set; }
        public virtual DbSet<PI_GasType> PI_GasType { get; set; }
        public virtual DbSet<PI_GroupInspectionResult> PI_GroupInspectionResult { get; set; }
        public virtual DbSet<PI_DORBEBEXReportConfiguration> PI_DORBEBEXReportConfiguration { get; set; }
        public virtual DbSet<PI_DORBEBEXReportSummary> PI_DORBEBEXReportSummary { get; set; }
        public virtual DbSet<PI_ICar_CompanyInfo> PI_ICar_CompanyInfo { get; set; }
        public virtual DbSet<PI_ICar_EmployeeSection> PI_ICar_EmployeeSection { get; set; }
        public virtual DbSet<PI_ICarIntegration> PI_ICarIntegration { get; set; }
        public virtual DbSet<PI_ImportAssets> PI_ImportAssets { get; set; }
        public virtual DbSet<PI_ImportTranslation> PI_ImportTranslation { get; set; }
        public virtual DbSet<PI_ImportType> PI_ImportType { get; set; }
        public virtual DbSet<PI_INSP_IMPORT> PI_INSP_IMPORT { get; set; }
        public virtual DbSet<PI_INSP_IMPORT_DETAILS> PI_INSP_IMPORT_DETAILS { get; set; }
        public virtual DbSet<PI_Inspection_Logging> PI_Inspection_Logging { get; set; }
        public virtual DbSet<PI_InspectionAssets> PI_InspectionAssets { get; set; }
        /// <summary>
        /// A set whose entity type is absent from the model metadata fails on first use with an
        /// InvalidOperationException saying the type is not part of the model, so entries here and
        /// the mapping must stay in step.
        /// </summary>
        public virtual DbSet<PI_InspectionCommunication> PI_InspectionCommunication { get; set; }
    }
}

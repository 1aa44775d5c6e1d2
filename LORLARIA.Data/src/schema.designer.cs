namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;

    // CH_tblRelatorioTemplate
    public  partial class CH_tblRelatorioTemplate
    {
    
        public CH_tblRelatorioTemplate()
        {
            this.CH_tblProjectRelatorio = new HashSet<CH_tblProjectRelatorio>();
            this.CH_tblRelatorioTemplateService = new HashSet<CH_tblRelatorioTemplateService>();
            this.CH_tblRelatorioTemplateVersion = new HashSet<CH_tblRelatorioTemplateVersion>();
            this.CH_tblTemplateMapingItem = new HashSet<CH_tblTemplateMapingItem>();
            this.CHECKLISTCONFIGREPORTTEMPLATEs = new HashSet<CHECKLISTCONFIGREPORTTEMPLATE>();
            this.ConditionalBookMarks = new HashSet<ConditionalBookMark>();
            this.EXECREPORTTEMPLATEs = new HashSet<EXECREPORTTEMPLATE>();
            this.PI_AdHocReportGeneration = new HashSet<PI_AdHocReportGeneration>();
            this.PI_InspectionCommunication = new HashSet<PI_InspectionCommunication>();
            this.PI_InspectionLetters = new HashSet<PI_InspectionLetters>();
            this.PI_Jobs_Completed = new HashSet<PI_Jobs_Completed>();
            this.PI_Jobs_Schedule = new HashSet<PI_Jobs_Schedule>();
            this.PI_ReportGeneration = new HashSet<PI_ReportGeneration>();
            this.PI_ServiceCommunication = new HashSet<PI_ServiceCommunication>();
            this.PI_ServiceCommunicationTemplate = new HashSet<PI_ServiceCommunicationTemplate>();
            this.PI_TblMasterServiceType1 = new HashSet<PI_TblMasterServiceType>();
            this.PI_tblRelatorioTemplateUsers = new HashSet<PI_tblRelatorioTemplateUsers>();
            this.PI_ChecklistConfiguration = new HashSet<PI_ChecklistConfiguration>();
        }
    
        public int RelatorioTemplateId { get; set; }
        public string RelatorioTemplate { get; set; }
        public string Observation { get; set; }
        public Nullable<int> RelatorioTypeId { get; set; }
        public Nullable<int> NaturezaId { get; set; }
        public string Description { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ServiceTypeId { get; set; }
        public Nullable<int> PIServiceTypeId { get; set; }
        public bool IsDefault { get; set; }
        public string TemplateType { get; set; }
        public Nullable<int> ID_CH_tblMastserviceType { get; set; }
        public Nullable<bool> AttachReport { get; set; }
        public string OutputType { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<bool> AnswerType { get; set; }
        public Nullable<bool> IsServiceTemplate { get; set; }
        public string DefaultBookMarkValue { get; set; }
        public Nullable<bool> IsReportVersion { get; set; }
    
        public virtual CH_tblMastRelatorioType CH_tblMastRelatorioType { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType1 { get; set; }
        public virtual ICollection<CH_tblProjectRelatorio> CH_tblProjectRelatorio { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
        public virtual ICollection<CH_tblRelatorioTemplateService> CH_tblRelatorioTemplateService { get; set; }
        public virtual ICollection<CH_tblRelatorioTemplateVersion> CH_tblRelatorioTemplateVersion { get; set; }
        public virtual ICollection<CH_tblTemplateMapingItem> CH_tblTemplateMapingItem { get; set; }
        public virtual ICollection<CHECKLISTCONFIGREPORTTEMPLATE> CHECKLISTCONFIGREPORTTEMPLATEs { get; set; }
        public virtual ICollection<ConditionalBookMark> ConditionalBookMarks { get; set; }
        public virtual ICollection<EXECREPORTTEMPLATE> EXECREPORTTEMPLATEs { get; set; }
        public virtual ICollection<PI_AdHocReportGeneration> PI_AdHocReportGeneration { get; set; }
        public virtual ICollection<PI_InspectionCommunication> PI_InspectionCommunication { get; set; }
        public virtual ICollection<PI_InspectionLetters> PI_InspectionLetters { get; set; }
        public virtual ICollection<PI_Jobs_Completed> PI_Jobs_Completed { get; set; }
        public virtual ICollection<PI_Jobs_Schedule> PI_Jobs_Schedule { get; set; }
        public virtual ICollection<PI_ReportGeneration> PI_ReportGeneration { get; set; }
        public virtual ICollection<PI_ServiceCommunication> PI_ServiceCommunication { get; set; }
        public virtual ICollection<PI_ServiceCommunicationTemplate> PI_ServiceCommunicationTemplate { get; set; }
        public virtual ICollection<PI_TblMasterServiceType> PI_TblMasterServiceType1 { get; set; }
        public virtual ICollection<PI_tblRelatorioTemplateUsers> PI_tblRelatorioTemplateUsers { get; set; }
        public virtual ICollection<PI_ChecklistConfiguration> PI_ChecklistConfiguration { get; set; }
    }

    // CH_tblRelatorioTemplateService
    public  partial class CH_tblRelatorioTemplateService
    {
        public int RelatorioTemplateServiceId { get; set; }
        public int RelatorioTemplateId { get; set; }
        public int TemplateServiceId { get; set; }
    
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
    }

    // CH_tblRelatorioTemplateVersion
    public  partial class CH_tblRelatorioTemplateVersion
    {
    
        public CH_tblRelatorioTemplateVersion()
        {
            this.PI_AdHocReportGeneration = new HashSet<PI_AdHocReportGeneration>();
            this.PI_ReportGeneration = new HashSet<PI_ReportGeneration>();
        }
    
        public int RelatorioTemplateVersionId { get; set; }
        public int RelatorioTemplateId { get; set; }
        public string DocumentTemplatePath { get; set; }
        public string VersionId { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
        public virtual ICollection<PI_AdHocReportGeneration> PI_AdHocReportGeneration { get; set; }
        public virtual ICollection<PI_ReportGeneration> PI_ReportGeneration { get; set; }
    }

    // CH_tblReportHistory
    public  partial class CH_tblReportHistory
    {
        public int ReportHistoryId { get; set; }
        public string ReportName { get; set; }
        public string ReportDescription { get; set; }
        public Nullable<System.DateTime> ReportDateTime { get; set; }
        public string ReportType { get; set; }
        public Nullable<int> ProjectRelatorioId { get; set; }
    }

    // CH_tblServiceExecution
    public  partial class CH_tblServiceExecution
    {
    
        public CH_tblServiceExecution()
        {
            this.CH_tblPhotoManagement = new HashSet<CH_tblPhotoManagement>();
        }
    
        public int ProjectExecutionID { get; set; }
        public int AgendamentorId { get; set; }
        public int ProjectServiceId { get; set; }
        public int ElementId { get; set; }
        public int ZonaId { get; set; }
        public string ProjectServiceExcelFilePath { get; set; }
        public Nullable<int> ParameterId { get; set; }
        public Nullable<int> DiagnosticoId { get; set; }
        public Nullable<int> MedidasID { get; set; }
        public string DiagnosticoDescription { get; set; }
        public string MedidasDescription { get; set; }
        public string NCType { get; set; }
        public string NCLevel { get; set; }
        public string AttachmentPath { get; set; }
        public string PhotoNames { get; set; }
        public Nullable<bool> ANC { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string Photocomment { get; set; }
        public Nullable<int> IDScale { get; set; }
        public string Code { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
        public virtual CH_tblAgendamentor CH_tblAgendamentor1 { get; set; }
        public virtual CH_tblAgendamentor CH_tblAgendamentor2 { get; set; }
        public virtual CH_tblMastDiagnostico CH_tblMastDiagnostico { get; set; }
        public virtual CH_tblMastDiagnostico CH_tblMastDiagnostico1 { get; set; }
        public virtual CH_tblMastDiagnostico CH_tblMastDiagnostico2 { get; set; }
        public virtual CH_tblMastElements CH_tblMastElements { get; set; }
        public virtual CH_tblMastElements CH_tblMastElements1 { get; set; }
        public virtual CH_tblMastElements CH_tblMastElements2 { get; set; }
        public virtual CH_tblMastMedidas CH_tblMastMedidas { get; set; }
        public virtual CH_tblMastMedidas CH_tblMastMedidas1 { get; set; }
        public virtual CH_tblMastMedidas CH_tblMastMedidas2 { get; set; }
        public virtual CH_tblMastParameters CH_tblMastParameters { get; set; }
        public virtual CH_tblMastParameters CH_tblMastParameters1 { get; set; }
        public virtual CH_tblMastParameters CH_tblMastParameters2 { get; set; }
        public virtual ICollection<CH_tblPhotoManagement> CH_tblPhotoManagement { get; set; }
        public virtual CH_tblProjectServices CH_tblProjectServices { get; set; }
        public virtual CH_tblProjectServices CH_tblProjectServices1 { get; set; }
        public virtual CH_tblProjectServices CH_tblProjectServices2 { get; set; }
        public virtual PI_TblMastScale PI_TblMastScale { get; set; }
        public virtual PI_TblMastScale PI_TblMastScale1 { get; set; }
        public virtual CH_tblZona CH_tblZona { get; set; }
    }

    // CH_tblServiceObservation
    public  partial class CH_tblServiceObservation
    {
        public long ID { get; set; }
        public string CodeServiceExecution { get; set; }
        public Nullable<int> IDObservationMaster { get; set; }
        public string Observation { get; set; }
        public Nullable<int> RowId { get; set; }
    
        public virtual PI_TblMastObservation PI_TblMastObservation { get; set; }
    }

    // CH_tblSubTemplateMapingItem
    public  partial class CH_tblSubTemplateMapingItem
    {
        public int SubTemplateItemId { get; set; }
        public int RelatorioSubTemplateId { get; set; }
        public string ControlName { get; set; }
        public string ControlType { get; set; }
        public string ViewName { get; set; }
        public string FieldName { get; set; }
        public string FreeText { get; set; }
    
        public virtual CH_tblRelatorioSubTemplate CH_tblRelatorioSubTemplate { get; set; }
    }

    // CH_tblTemplateMaping
    public  partial class CH_tblTemplateMaping
    {
        public int TemplateMapId { get; set; }
        public string DocumentTemplate { get; set; }
        public string Description { get; set; }
        public string Observation { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }

    // CH_tblTemplateMapingItem
    public  partial class CH_tblTemplateMapingItem
    {
        public int TemplateItemId { get; set; }
        public int RelatorioTemplateId { get; set; }
        public string ControlName { get; set; }
        public string ControlType { get; set; }
        public string ViewName { get; set; }
        public string FieldName { get; set; }
        public string FreeText { get; set; }
    
        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
    }

    // CH_tblTranGroupMembers
    public  partial class CH_tblTranGroupMembers
    {
        public int GroupMemberId { get; set; }
        public int GroupId { get; set; }
        public int EmployeeId { get; set; }
        public string MessageStatus { get; set; }
        public bool IsMessageRead { get; set; }
        public bool IsReceiverDelete { get; set; }
        public string UploadedFile { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
    }

    // CH_tblTranInternalMessages
    public  partial class CH_tblTranInternalMessages
    {
        public int MessageID { get; set; }
        public Nullable<int> GroupId { get; set; }
        public Nullable<int> ClientId { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public Nullable<System.DateTime> MessageTime { get; set; }
        public Nullable<int> SenderId { get; set; }
        public bool IsSenderDelete { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual CH_tblProjectBasics CH_tblProjectBasics { get; set; }
    }

    // CH_tblTranMessageGroup
    public  partial class CH_tblTranMessageGroup
    {
        public int MessageGroupId { get; set; }
        public int GroupId { get; set; }
        public Nullable<int> MessageId { get; set; }
    }

    // CH_tblZona
    public  partial class CH_tblZona
    {
    
        public CH_tblZona()
        {
            this.CH_tblServiceExecution = new HashSet<CH_tblServiceExecution>();
        }
    
        public int ZonaID { get; set; }
        public int AgendamentorId { get; set; }
        public string ZonaName { get; set; }
        public int LocalId { get; set; }
    
        public virtual CH_tblMastLocals CH_tblMastLocals { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution { get; set; }
    }
}

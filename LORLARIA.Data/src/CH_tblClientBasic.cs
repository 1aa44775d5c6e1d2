/*
 * Holds one client record: its identifying and contact text, nullable audit stamps, a long run of
 * per-client switches and settings, and the navigations that tie the client to lookup rows and to
 * the many child sets it owns. The class has no logic, so every rule about which settings combine
 * or which keys are valid lives in the code that reads and writes it. The constructor fills each
 * collection navigation with an empty HashSet so that callers can add children at once, while
 * scalar keys and single-valued navigations keep their defaults until they are set or loaded.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public class CH_tblClientBasic
    {
        /// <summary>
        /// This runs for every new instance, so a freshly built client holds fifty empty sets
        /// rather than nulls, and CH_tblClientAddress.Add(address) works without a null check. The
        /// setters are public, so assigning null or another collection replaces the set, and after
        /// that the guarantee no longer holds.
        /// </summary>
        public CH_tblClientBasic()
        {
            this.ATTRIBUTESFAMILies = new HashSet<ATTRIBUTESFAMILY>();
            this.BUSINESSVERTICALS = new HashSet<BUSINESSVERTICAL>();
            this.CH_tblAccessLevel = new HashSet<CH_tblAccessLevel>();
            // CH_tblClientAddress defines no Equals or GetHashCode, so this set compares addresses
            // by reference. Adding the same object twice keeps one entry, but two separate objects
            // that both have ClientAddressId 7 both stay. Adding an address here does not set its
            // ClientId or its CH_tblClientBasic.
            this.CH_tblClientAddress = new HashSet<CH_tblClientAddress>();
            this.CH_tblMastCountry = new HashSet<CH_tblMastCountry>();
            this.CH_tblMastDesignation = new HashSet<CH_tblMastDesignation>();
            this.CH_tblMastNatureza = new HashSet<CH_tblMastNatureza>();
            this.CH_tblMastRegions = new HashSet<CH_tblMastRegions>();
            this.CH_tblMastSetup = new HashSet<CH_tblMastSetup>();
            this.CH_tblMastTechnicoType = new HashSet<CH_tblMastTechnicoType>();
            this.CH_tblProjectBasics = new HashSet<CH_tblProjectBasics>();
            this.CH_tblTranInternalMessages = new HashSet<CH_tblTranInternalMessages>();
            this.CompanyUsers = new HashSet<CompanyUser>();
            this.CustomerLanguages = new HashSet<CustomerLanguage>();
            this.DocNoManagers = new HashSet<DocNoManager>();
            this.DocNoManagerMasters = new HashSet<DocNoManagerMaster>();
            this.DOCUMENTPRESENTs = new HashSet<DOCUMENTPRESENT>();
            this.Enterprise_UI = new HashSet<Enterprise_UI>();
            this.EnterpriseEntities = new HashSet<EnterpriseEntity>();
            this.INTERNALTABLEs = new HashSet<INTERNALTABLE>();
            this.ListSettings = new HashSet<ListSetting>();
            this.PI_BookMarkMaster = new HashSet<PI_BookMarkMaster>();
            this.PI_BPMDefinition = new HashSet<PI_BPMDefinition>();
            this.PI_Brand = new HashSet<PI_Brand>();
            this.PI_Change_log = new HashSet<PI_Change_log>();
            this.PI_ClientReportsConfig = new HashSet<PI_ClientReportsConfig>();
            this.PI_Documents = new HashSet<PI_Documents>();
            this.PI_EmailTemplates = new HashSet<PI_EmailTemplates>();
            this.PI_EnterpriseAPI = new HashSet<PI_EnterpriseAPI>();
            this.PI_EntityRegistration = new HashSet<PI_EntityRegistration>();
            this.PI_EntityType = new HashSet<PI_EntityType>();
            this.PI_ExternalUsers = new HashSet<PI_ExternalUsers>();
            this.PI_GasType = new HashSet<PI_GasType>();
            this.PI_ICarIntegration = new HashSet<PI_ICarIntegration>();
            this.PI_INSP_IMPORT = new HashSet<PI_INSP_IMPORT>();
            this.PI_LicenseInfo = new HashSet<PI_LicenseInfo>();
            this.PI_Lists = new HashSet<PI_Lists>();
            this.PI_LoginLog = new HashSet<PI_LoginLog>();
            this.PI_LookupMaster = new HashSet<PI_LookupMaster>();
            this.PI_ProductSettings = new HashSet<PI_ProductSettings>();
            this.PI_ProjectDefaultValues = new HashSet<PI_ProjectDefaultValues>();
            this.PI_RequestType = new HashSet<PI_RequestType>();
            this.PI_TblMastObservation = new HashSet<PI_TblMastObservation>();
            this.PI_UserGroup = new HashSet<PI_UserGroup>();
            this.Translations = new HashSet<Translation>();
            this.PI_EscalationWorkFlow = new HashSet<PI_EscalationWorkFlow>();
            this.PI_EnterpriseSettings = new HashSet<PI_EnterpriseSettings>();
            this.ReportFormats = new HashSet<ReportFormat>();
            this.PI_FormulaHeader = new HashSet<PI_FormulaHeader>();
            this.PI_FormulaResultsHeader = new HashSet<PI_FormulaResultsHeader>();
        }

        /// <summary>
        /// ClientID is a plain int, so a new client reads 0 until it is assigned, and code that
        /// checks for an unsaved client has only that 0 to go on.
        /// </summary>
        public int ClientID { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public Nullable<int> GestorCommercialId { get; set; }
        public string NIF { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string EmailId { get; set; }
        public Nullable<int> ClientTypeId { get; set; }
        public Nullable<int> ClientProfileId { get; set; }
        /// <summary>
        /// Nothing here stamps the creator and modifier ids or dates; they stay null until a caller
        /// fills them, and each date keeps whatever DateTimeKind the caller supplied.
        /// </summary>
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string Observations { get; set; }
        public string URL { get; set; }
        /// <summary>
        /// The Nullable&lt;bool&gt; switches from here on have three states, and null is not false.
        /// With ScheduleAlert null, ScheduleAlert == true gives false, while ScheduleAlert != false
        /// gives true, so readers must agree on how they treat null; GetValueOrDefault() maps null
        /// to false.
        /// </summary>
        public Nullable<bool> CreateInspectionInOffline { get; set; }
        public Nullable<bool> MobileTicketPrinting { get; set; }
        public Nullable<bool> SendPDFReportEmail { get; set; }
        public Nullable<bool> PaymentsRegistration { get; set; }
        public Nullable<bool> InvoicePrinting { get; set; }
        public Nullable<bool> SendEmailDistributor { get; set; }
        public Nullable<bool> DistributorRequired { get; set; }
        public Nullable<bool> ScheduleAlert { get; set; }
        /// <summary>
        /// CC_Email and CC_EmailID are independent, so the flag can be true while the address is
        /// null or empty, and readers should check both.
        /// </summary>
        public Nullable<bool> CC_Email { get; set; }
        public string CC_EmailID { get; set; }
        public Nullable<bool> CC_Scheduler { get; set; }
        public Nullable<bool> ScheduleCreateAlert { get; set; }
        public Nullable<bool> ReScheduleAlert { get; set; }
        public Nullable<bool> ScheduleCancelAlert { get; set; }
        public Nullable<bool> CreateInspectionInOnline { get; set; }
        public Nullable<bool> CreateQuickInspectionInOnline { get; set; }
        public Nullable<bool> CreateQuickInspectionInOffline { get; set; }
        public Nullable<bool> ShowUnscheduledItems { get; set; }
        /// <summary>
        /// CloseInspectionLifecycle, a nullable int, and CloseInspection, text, are stored
        /// separately, and nothing keeps them consistent.
        /// </summary>
        public Nullable<int> CloseInspectionLifecycle { get; set; }
        public string CloseInspection { get; set; }
        public Nullable<bool> ApplyDefaultAnswers { get; set; }
        public Nullable<bool> RequiredSalesman { get; set; }
        public Nullable<bool> RequiredCertificate { get; set; }
        public Nullable<bool> EnableClientPortal { get; set; }
        public Nullable<bool> EnableInvoice { get; set; }
        public string InvoiceAPIKey { get; set; }
        public Nullable<int> ID_InvoiceApplicationType { get; set; }
        /// <summary>
        /// DistributorEmailNotifyType is free text, while DistributorEmailNotifyTimings is a full
        /// DateTime?, so any comparison against it involves the date part as well as the time.
        /// </summary>
        public string DistributorEmailNotifyType { get; set; }
        public Nullable<System.DateTime> DistributorEmailNotifyTimings { get; set; }
        public Nullable<bool> ValidateScheduleDate { get; set; }
        public Nullable<bool> IncludeVATValue { get; set; }
        /// <summary>
        /// NIFRequired, NIFCountryCode, NIFService_Url, NIFValidation and DefaultNIF sit side by
        /// side without linking logic: the class does not copy DefaultNIF into NIF or check NIF
        /// against NIFCountryCode, so any such step belongs to callers.
        /// </summary>
        public Nullable<bool> NIFRequired { get; set; }
        public string NIFCountryCode { get; set; }
        public string NIFService_Url { get; set; }
        public string KeyInvoice_Url { get; set; }
        public Nullable<int> KeyInvoice_DocumentType { get; set; }
        public string Print_Ref1 { get; set; }
        public string Print_Ref2 { get; set; }
        public string Print_Ref3 { get; set; }
        public string Url_UserName { get; set; }
        public string Url_Password { get; set; }
        public string ImportData { get; set; }
        public Nullable<bool> UpdateClientInfoTo_Erp { get; set; }
        public Nullable<bool> DistributorCertificateCopy { get; set; }
        public Nullable<bool> ValidateFutureInspection { get; set; }
        public Nullable<bool> InspectionCustomer { get; set; }
        public Nullable<bool> InvoicingCustomer { get; set; }
        public Nullable<bool> PostalCodeManadatory { get; set; }
        public string CertificateCCEmail { get; set; }
        public string InspAllocation { get; set; }
        public string Invoice_AppCode { get; set; }
        public Nullable<int> TicketPrintingFormat { get; set; }
        public Nullable<bool> NIFValidation { get; set; }
        public string DefaultNIF { get; set; }
        public Nullable<long> ID_WELMERIA_UI { get; set; }
        public Nullable<bool> ERPSearch { get; set; }
        /// <summary>
        /// TimeZone and Culture are plain strings with no parsing here, so an unknown zone id or
        /// culture name fails only when a caller converts it, for example with
        /// TimeZoneInfo.FindSystemTimeZoneById or CultureInfo.GetCultureInfo.
        /// </summary>
        public string TimeZone { get; set; }
        public Nullable<bool> ManageDelegations { get; set; }
        public Nullable<bool> EnableObjectValidity { get; set; }
        /// <summary>
        /// The interval text and its type are not interpreted or tied to EnableObjectValidity here,
        /// and ValidityRemindDays keeps null and 0 as distinct values.
        /// </summary>
        public string ObjectValidityIntervals { get; set; }
        public string ObjectValidityIntervalType { get; set; }
        public Nullable<int> ValidityRemindDays { get; set; }
        public string Culture { get; set; }
        public string TicketTemplate { get; set; }
        public Nullable<bool> EnableBackToList { get; set; }
        public Nullable<long> ID_Languages { get; set; }
        public Nullable<long> ID_PI_Currency { get; set; }
        /// <summary>
        /// These four ERP fields have the same names and types on CH_tblClientBasic_Temp and can be
        /// copied across one to one.
        /// </summary>
        public string ERP_Customer_URL { get; set; }
        public string ERP_CurrentAccount_URL { get; set; }
        public string ERP_BusinessUnit { get; set; }
        public string ERP_CompanyCode { get; set; }
        /// <summary>
        /// APIIntegrationRequired and EnableSSO have no counterpart on CH_tblClientBasic_Temp, so a
        /// client filled from that shape leaves both null unless they are set separately.
        /// </summary>
        public Nullable<bool> APIIntegrationRequired { get; set; }
        public Nullable<bool> EnableSSO { get; set; }
    
        /// <summary>
        /// The collection navigations are empty on a new instance and hold only what a caller adds
        /// or loading code fills.
        /// </summary>
        public virtual ICollection<ATTRIBUTESFAMILY> ATTRIBUTESFAMILies { get; set; }
        public virtual ICollection<BUSINESSVERTICAL> BUSINESSVERTICALS { get; set; }
        public virtual ICollection<CH_tblAccessLevel> CH_tblAccessLevel { get; set; }
        public virtual ICollection<CH_tblClientAddress> CH_tblClientAddress { get; set; }
        /// <summary>
        /// The single-valued navigations correspond to the nullable foreign keys above
        /// (ClientProfileId, ClientTypeId, GestorCommercialId, ID_Languages, ID_PI_Currency,
        /// ID_WELMERIA_UI) and stay null when the key is null.
        /// </summary>
        public virtual CH_tblMastPerfilOfClient CH_tblMastPerfilOfClient { get; set; }
        public virtual CH_tblMastClientType CH_tblMastClientType { get; set; }
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual Language Language { get; set; }
        public virtual PI_Currency PI_Currency { get; set; }
        public virtual WELMERIA_UI WELMERIA_UI { get; set; }
        /// <summary>
        /// Here CH_tblMastCountry is a collection on the client, while each CH_tblClientAddress
        /// holds a single CH_tblMastCountry through CountryId, and each of the two links is set on
        /// its own.
        /// </summary>
        public virtual ICollection<CH_tblMastCountry> CH_tblMastCountry { get; set; }
        public virtual ICollection<CH_tblMastDesignation> CH_tblMastDesignation { get; set; }
        public virtual ICollection<CH_tblMastNatureza> CH_tblMastNatureza { get; set; }
        public virtual ICollection<CH_tblMastRegions> CH_tblMastRegions { get; set; }
        public virtual ICollection<CH_tblMastSetup> CH_tblMastSetup { get; set; }
        public virtual ICollection<CH_tblMastTechnicoType> CH_tblMastTechnicoType { get; set; }
        public virtual ICollection<CH_tblProjectBasics> CH_tblProjectBasics { get; set; }
        public virtual ICollection<CH_tblTranInternalMessages> CH_tblTranInternalMessages { get; set; }
        public virtual ICollection<CompanyUser> CompanyUsers { get; set; }
        public virtual ICollection<CustomerLanguage> CustomerLanguages { get; set; }
        public virtual ICollection<DocNoManager> DocNoManagers { get; set; }
        public virtual ICollection<DocNoManagerMaster> DocNoManagerMasters { get; set; }
        public virtual ICollection<DOCUMENTPRESENT> DOCUMENTPRESENTs { get; set; }
        public virtual ICollection<Enterprise_UI> Enterprise_UI { get; set; }
        public virtual ICollection<EnterpriseEntity> EnterpriseEntities { get; set; }
        public virtual ICollection<INTERNALTABLE> INTERNALTABLEs { get; set; }
        public virtual ICollection<ListSetting> ListSettings { get; set; }
        public virtual ICollection<PI_BookMarkMaster> PI_BookMarkMaster { get; set; }
        public virtual ICollection<PI_BPMDefinition> PI_BPMDefinition { get; set; }
        public virtual ICollection<PI_Brand> PI_Brand { get; set; }
        public virtual ICollection<PI_Change_log> PI_Change_log { get; set; }
        public virtual ICollection<PI_ClientReportsConfig> PI_ClientReportsConfig { get; set; }
        public virtual ICollection<PI_Documents> PI_Documents { get; set; }
        public virtual ICollection<PI_EmailTemplates> PI_EmailTemplates { get; set; }
        public virtual ICollection<PI_EnterpriseAPI> PI_EnterpriseAPI { get; set; }
        public virtual ICollection<PI_EntityRegistration> PI_EntityRegistration { get; set; }
        public virtual ICollection<PI_EntityType> PI_EntityType { get; set; }
        public virtual ICollection<PI_ExternalUsers> PI_ExternalUsers { get; set; }
        public virtual ICollection<PI_GasType> PI_GasType { get; set; }
        public virtual ICollection<PI_ICarIntegration> PI_ICarIntegration { get; set; }
        public virtual ICollection<PI_INSP_IMPORT> PI_INSP_IMPORT { get; set; }
        public virtual ICollection<PI_LicenseInfo> PI_LicenseInfo { get; set; }
        public virtual ICollection<PI_Lists> PI_Lists { get; set; }
        public virtual ICollection<PI_LoginLog> PI_LoginLog { get; set; }
        public virtual ICollection<PI_LookupMaster> PI_LookupMaster { get; set; }
        public virtual ICollection<PI_ProductSettings> PI_ProductSettings { get; set; }
        public virtual ICollection<PI_ProjectDefaultValues> PI_ProjectDefaultValues { get; set; }
        public virtual ICollection<PI_RequestType> PI_RequestType { get; set; }
        public virtual ICollection<PI_TblMastObservation> PI_TblMastObservation { get; set; }
        public virtual ICollection<PI_UserGroup> PI_UserGroup { get; set; }
        public virtual ICollection<Translation> Translations { get; set; }
        public virtual ICollection<PI_EscalationWorkFlow> PI_EscalationWorkFlow { get; set; }
        public virtual ICollection<PI_EnterpriseSettings> PI_EnterpriseSettings { get; set; }
        public virtual ICollection<ReportFormat> ReportFormats { get; set; }
        public virtual ICollection<PI_FormulaHeader> PI_FormulaHeader { get; set; }
        public virtual ICollection<PI_FormulaResultsHeader> PI_FormulaResultsHeader { get; set; }
    }
}

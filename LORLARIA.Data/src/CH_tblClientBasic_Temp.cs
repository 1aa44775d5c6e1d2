/*
 * Holds a flat copy of a client's scalar settings, with no navigations and no constructor, so it
 * carries no child sets or linked rows. Its fields match CH_tblClientBasic in name and type up to
 * ID_PI_Currency and in the four ERP fields. It adds IsEnableERPTransactionProcess and
 * ERPTransactionStartTime, and it lacks APIIntegrationRequired and EnableSSO. Nothing here maps
 * one shape to the other, so code that copies between them has to handle these differences by
 * hand.
 */
using System;

namespace LORLARIA.Data
{
    public class CH_tblClientBasic_Temp
    {
        /// <summary>
        /// As on CH_tblClientBasic, ClientID is a plain int, so a Temp row built in code reads 0
        /// until it is set, and copying it onto a client carries that 0 across instead of leaving
        /// the key unset.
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
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string Observations { get; set; }
        public string URL { get; set; }
        /// <summary>
        /// These Nullable&lt;bool&gt; switches have the same three states as on CH_tblClientBasic.
        /// A field-by-field copy carries null across as null, while mapping through
        /// GetValueOrDefault() turns each null into false and loses that difference.
        /// </summary>
        public Nullable<bool> CreateInspectionInOffline { get; set; }
        public Nullable<bool> MobileTicketPrinting { get; set; }
        public Nullable<bool> SendPDFReportEmail { get; set; }
        public Nullable<bool> PaymentsRegistration { get; set; }
        public Nullable<bool> InvoicePrinting { get; set; }
        public Nullable<bool> SendEmailDistributor { get; set; }
        public Nullable<bool> DistributorRequired { get; set; }
        public Nullable<bool> ScheduleAlert { get; set; }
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
        public Nullable<int> CloseInspectionLifecycle { get; set; }
        public string CloseInspection { get; set; }
        public Nullable<bool> ApplyDefaultAnswers { get; set; }
        public Nullable<bool> RequiredSalesman { get; set; }
        public Nullable<bool> RequiredCertificate { get; set; }
        public Nullable<bool> EnableClientPortal { get; set; }
        public Nullable<bool> EnableInvoice { get; set; }
        public string InvoiceAPIKey { get; set; }
        public Nullable<int> ID_InvoiceApplicationType { get; set; }
        public string DistributorEmailNotifyType { get; set; }
        /// <summary>
        /// This is a full DateTime?, so a copy keeps both the date and time parts and any
        /// DateTimeKind attached to the value.
        /// </summary>
        public Nullable<System.DateTime> DistributorEmailNotifyTimings { get; set; }
        public Nullable<bool> ValidateScheduleDate { get; set; }
        public Nullable<bool> IncludeVATValue { get; set; }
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
        public string TimeZone { get; set; }
        public Nullable<bool> ManageDelegations { get; set; }
        public Nullable<bool> EnableObjectValidity { get; set; }
        public string ObjectValidityIntervals { get; set; }
        public string ObjectValidityIntervalType { get; set; }
        public Nullable<int> ValidityRemindDays { get; set; }
        public string Culture { get; set; }
        public string TicketTemplate { get; set; }
        public Nullable<bool> EnableBackToList { get; set; }
        /// <summary>
        /// Here these are plain nullable keys, and with no navigations on this class nothing
        /// resolves them to rows.
        /// </summary>
        public Nullable<long> ID_Languages { get; set; }
        public Nullable<long> ID_PI_Currency { get; set; }
        /// <summary>
        /// These two fields have no counterpart on CH_tblClientBasic, so copying a Temp row onto a
        /// client drops them, and copying the other way leaves them null.
        /// </summary>
        public Nullable<bool> IsEnableERPTransactionProcess { get; set; }
        public Nullable<System.DateTime> ERPTransactionStartTime { get; set; }
        /// <summary>
        /// These ERP URL and code fields match the last four scalar fields before the navigations
        /// on CH_tblClientBasic by name and type.
        /// </summary>
        public string ERP_Customer_URL { get; set; }
        public string ERP_CurrentAccount_URL { get; set; }
        public string ERP_BusinessUnit { get; set; }
        public string ERP_CompanyCode { get; set; }
    }
}

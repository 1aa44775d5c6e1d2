/*
 * Flat set of about one hundred and fifty read-only values for one schedule. It covers project,
 * establishment, entity, inspection, distributor, invoice, contact, signature, price and validity
 * columns. The class computes nothing: every value, including full addresses and VAT totals, is
 * whatever the producer filled in. Most dates and times are strings, so their format is decided by
 * the producer, not here.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_vwCommonColumnsForTemplateMappping
    {
        /// <summary>
        /// ScheduleId is a non-nullable int, so a row that never set it reads as zero.
        /// </summary>
        public int ScheduleId { get; set; }
        public string ProjectShortName { get; set; }
        public string ProjectCode { get; set; }
        public string EstabelecimentoName { get; set; }
        public string EntityName { get; set; }
        public string ClientName { get; set; }
        public string ProjectRequestedDate { get; set; }
        public string ProjectRegisteredDate { get; set; }
        public string ProjectEndDate { get; set; }
        public string EstabelecimentoRegisteredDate { get; set; }
        public string EstabelecimentoEndDate { get; set; }
        public string ExecutionStartdate { get; set; }
        /// <summary>
        /// ExecutionStartdate and ExecutionEnddate are strings, while ExecutionStarttime and
        /// ExecutionEndtime are non-nullable DateTime values that default to DateTime.MinValue when
        /// unset.
        /// </summary>
        public System.DateTime ExecutionStarttime { get; set; }
        public string ExecutionEnddate { get; set; }
        public System.DateTime ExecutionEndtime { get; set; }
        public string CheckListName { get; set; }
        public string ProductName { get; set; }
        public string PrincipalCAE { get; set; }
        public string ReportNumber { get; set; }
        /// <summary>
        /// ReportGeneratedDateandTime is one of the few nullable DateTime values, so a missing
        /// report time stays null instead of becoming a string.
        /// </summary>
        public Nullable<System.DateTime> ReportGeneratedDateandTime { get; set; }
        public string TechnicoName { get; set; }
        public string LocaldeTecnico { get; set; }
        public string LocaldeEstabelecimento { get; set; }
        public string CurrentDate { get; set; }
        /// <summary>
        /// CheckListExecutionId and ReportGenId are nullable, but ProjectId, ProjectObjectId and
        /// projectserviceid below are not, so those three read as zero when absent.
        /// </summary>
        public Nullable<long> CheckListExecutionId { get; set; }
        public Nullable<long> ReportGenId { get; set; }
        public int ProjectId { get; set; }
        public int ProjectObjectId { get; set; }
        public int projectserviceid { get; set; }
        public string EstabelecimentoContactName { get; set; }
        public string EstabelecimentoRole { get; set; }
        public string ClientAddress { get; set; }
        public string Establishment { get; set; }
        public string EstablishmentAddress { get; set; }
        public string EstablishmentPostalCode { get; set; }
        public string EstablishmentDoor { get; set; }
        /// <summary>
        /// Field names here, such as EstablishmentFoor, are kept as written, because code that maps
        /// by property name needs an exact match.
        /// </summary>
        public string EstablishmentFoor { get; set; }
        public string EstablishmentBlock { get; set; }
        public string EstablishmentLocation { get; set; }
        /// <summary>
        /// EstablishmentFullAddress is a separate string and is not assembled here from the
        /// address, door, floor, block and postal code parts above. The entity, inspection,
        /// distributor and invoice address groups work the same way.
        /// </summary>
        public string EstablishmentFullAddress { get; set; }
        public string EstablishmentRegion { get; set; }
        public string EntityTelephone { get; set; }
        public string EntityFax { get; set; }
        public string EntityEMail { get; set; }
        public string EntityURL { get; set; }
        public string EntityNIF { get; set; }
        public string EntityOtherCompany { get; set; }
        public string EntityAddress { get; set; }
        public string EntityDoorNo { get; set; }
        public string EntityFloor { get; set; }
        public string EntityBlock { get; set; }
        public string EntityPostalCode { get; set; }
        public string EntityLocality { get; set; }
        public string EntityFullAddress { get; set; }
        public string EntityRegion { get; set; }
        public string EntityContactName { get; set; }
        public string AssetNumber { get; set; }
        public string ObjectSeniority { get; set; }
        /// <summary>
        /// NoOfEmployees is a nullable int, so null means no value, not zero employees.
        /// </summary>
        public Nullable<int> NoOfEmployees { get; set; }
        public string DateOfPolicy { get; set; }
        public string AgendamentorData { get; set; }
        public string AgendamentorTecnico { get; set; }
        public string CodTRICEA { get; set; }
        public string CodCAEPrincipal { get; set; }
        public string TechnicoWorkProfile { get; set; }
        public string ReferenceNumber { get; set; }
        public string ScheduleCode { get; set; }
        public string InspectionDate { get; set; }
        public string InspectionTime { get; set; }
        /// <summary>
        /// Latitude and Longitude, like InspectionLatitude and InspectionLongitude, are strings and
        /// are not parsed or range-checked here.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string InspectionType { get; set; }
        public string InstallationType { get; set; }
        public string InstallationText { get; set; }
        public string InspectionFullAddress { get; set; }
        public string InspectionName { get; set; }
        public string InspectionNIF { get; set; }
        public string InspectionAddress { get; set; }
        public string InspectionPostalCode { get; set; }
        public string InspectionDoor { get; set; }
        public string InspectionFoor { get; set; }
        public string InspectionBlock { get; set; }
        public string InspectionLocation { get; set; }
        public string InspectionRegion { get; set; }
        public string InspectionCounty { get; set; }
        public string InspectionLatitude { get; set; }
        public string InspectionLongitude { get; set; }
        public string InspectionPhoneNumber { get; set; }
        public string InspectionEmail { get; set; }
        public string ScheduleDate { get; set; }
        public string ScheduleTime { get; set; }
        public string InspectionResultText { get; set; }
        /// <summary>
        /// InspectionPrice and InspectionVATPercent are non-nullable decimals that default to zero.
        /// The with-VAT total and VAT value below are nullable and are not computed from these two.
        /// </summary>
        public decimal InspectionPrice { get; set; }
        public decimal InspectionVATPercent { get; set; }
        public Nullable<decimal> InspectionPriceWithVAT { get; set; }
        public Nullable<decimal> InspectionVATValue { get; set; }
        /// <summary>
        /// All four invoice amounts are non-nullable decimals, so a missing invoice value reads as
        /// zero rather than null.
        /// </summary>
        public decimal InvoicePrice { get; set; }
        public decimal InvoiceVATPercent { get; set; }
        public decimal InvoicePriceWithVAT { get; set; }
        public decimal InvoiceVATValue { get; set; }
        public string ContactName { get; set; }
        public string ContactTelephone { get; set; }
        public string ContactEMail { get; set; }
        public string ContactObservations { get; set; }
        public string EntitySignName { get; set; }
        public string DistributorSignName { get; set; }
        public string TechnicoSignName { get; set; }
        public string DistributorName { get; set; }
        public string DistributorAddress { get; set; }
        public string DistributorDoorNo { get; set; }
        public string DistributorFloor { get; set; }
        public string DistributorBlock { get; set; }
        public string DistributorPostalCode { get; set; }
        public string DistributorLocation { get; set; }
        public string DistributorNIF { get; set; }
        public string DistributorTelephone { get; set; }
        public string DistributorFax { get; set; }
        public string DistributorEmail { get; set; }
        public string DistributorFullAddress { get; set; }
        public string Telephone_Support { get; set; }
        /// <summary>
        /// Grupo_Económico and Nº_Id_Fornecimento use non-ASCII letters, which are valid in C#
        /// identifiers, and any name-based mapping must spell them exactly the same way.
        /// </summary>
        public string Grupo_Económico { get; set; }
        public string DistributorCounty { get; set; }
        public string Nº_Id_Fornecimento { get; set; }
        public string InvoiceObjFullAddress { get; set; }
        public string InvoiceObjNIF { get; set; }
        public string InvoiceObjName { get; set; }
        public string InvoiceObjAddress { get; set; }
        public string InvoiceObjDoorNo { get; set; }
        public string InvoiceObjFloor { get; set; }
        public string InvoiceObjBlock { get; set; }
        public string InvoiceObjPostalCode { get; set; }
        public string InvoiceObjLocation { get; set; }
        public string InvoiceObjEmail { get; set; }
        public string InvoiceObjPhone { get; set; }
        public string InvoiceObjCounty { get; set; }
        public string EntityCounty { get; set; }
        public string EstablishmentCounty { get; set; }
        /// <summary>
        /// ValidityDate is a nullable DateTime, while ObjectValidityDate and
        /// ObjectValidityRemindDate at the end are strings.
        /// </summary>
        public Nullable<System.DateTime> ValidityDate { get; set; }
        public string UserProfile { get; set; }
        public string ProjectObservation { get; set; }
        public string InspectionSystemResult { get; set; }
        public string EntityEmployee { get; set; }
        public string EntityEmployeeProfile { get; set; }
        public string EstablishmentEmployee { get; set; }
        public string EstablishmentEmployeeProfile { get; set; }
        public string CustomerReferenceNumber { get; set; }
        public string EstablishmentTelephone { get; set; }
        /// <summary>
        /// Duration is a string, so no unit or arithmetic is applied here.
        /// </summary>
        public string Duration { get; set; }
        public string ObjectValidityDate { get; set; }
        public string ObjectValidityRemindDate { get; set; }
    }
}

/*
 * Carries one service type definition: product code and descriptions, prices with VAT, client
 * links, display and notification switches, reschedule settings and several nullable workflow IDs.
 * Most switches are nullable bools, so each can be true, false or null.
 */
using System;

namespace LORLARIA.Entity
{
    public class BLPIServiceTypes
    {
        public int dbPIServiceTypeId { get; set; }
        public string dbProductCode { get; set; }
        public string dbDescription { get; set; }
        public string dbPIServiceGroup { get; set; }
        public string dbCodeDescription { get; set; }
        /// <summary>
        /// dbUnitPrice, dbVat and dbUnitPriceWithVat are stored independently and may each be null.
        /// Nothing here derives the VAT-inclusive price from the other two, so keeping them
        /// consistent is up to whatever fills them.
        /// </summary>
        public decimal? dbUnitPrice { get; set; }
        public decimal? dbVat { get; set; }
        public decimal? dbUnitPriceWithVat { get; set; }
        public string dbResultType { get; set; }
        /// <summary>
        /// dbDefault is nullable while ConfirmDefault is a plain bool that defaults to false. The
        /// two are separate, and neither updates the other.
        /// </summary>
        public bool? dbDefault { get; set; }
        public bool ConfirmDefault { get; set; }
        public string dbGenerateCertificate { get; set; }
        public string dbContractRefNo { get; set; }
        /// <summary>
        /// dbClientID is a plain int that reads 0 when unset, whereas ClientID_CH_tblClientBasic
        /// may be null.
        /// </summary>
        public int dbClientID { get; set; }
        public int? ClientID_CH_tblClientBasic { get; set; }
        public bool? isDynamicResultMapping { get; set; }
        public bool? dbEnableRepeatQuestion { get; set; }
        public int? CreatedUser { get; set; }
        public DateTime? CreationDate { get; set; }
        public int? ModifiedUser { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public long? dbID_AttributesFamily { get; set; }
        public bool? dbIsProductAsMenu { get; set; }
        public string dbMenuImageUrl { get; set; }
        public bool? dbIsTaskProduct { get; set; }
        public long? dbTaskNCWorkflowId { get; set; }
        public long? dbEscalationNCWorkflowId { get; set; }
        public long? dbTaskObservationWorkflowId { get; set; }
        public long? dbEscalationObservationWorkflowId { get; set; }
        public bool? IsAllUser { get; set; }
        public long? dbEscalationInspectionWorkflowId { get; set; }
        public bool? isEnableNotification { get; set; }
        public int? rescheduleAuditConfiguration { get; set; }
        public bool? dbisObjectTypeMapping { get; set; }
        /// <summary>
        /// dbObjectTypes stays null until assigned, so check it before reading its length or
        /// elements.
        /// </summary>
        public int[] dbObjectTypes { get; set; }
        public bool? dbShowInspectionSummary { get; set; }
        public bool? dbShowResult { get; set; }
        public bool? dbShowTimeSummary { get; set; }
        public bool? dbShowRecomendation { get; set; }
        public bool? SendforAcceptance { get; set; }
        public int? ReScheduleBufferDays { get; set; }
        public string dbScheduleType { get; set; }
        public bool? dbAssetNumberRequired { get; set; }
    }
}

/*
 * Holds one document header as a flat set of properties: identifiers, audit fields, client and
 * address details copied onto the header, monetary amounts, print count, posting state and keys to
 * related rows. The class has no behaviour, so outside code sets and reads every value. Two
 * reference properties sit beside the AgendamentorId_CH_tblAgendamentor and ID_PI_PaymentMethod
 * keys for the related CH_tblAgendamentor and PI_PaymentMethod rows.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_DocumentHeader
    {
        public long ID { get; set; }
        public string InspectionCode { get; set; }
        public string DocumentId { get; set; }
        public string DocType { get; set; }
        public string DocRef { get; set; }
        /// <summary>
        /// Nullable, so Removed has three states, and code that tests only for true treats null the
        /// same as false.
        /// </summary>
        public Nullable<bool> Removed { get; set; }
        public int CreatedUserId { get; set; }
        /// <summary>
        /// CreatedUserId and CreatedDate are non-nullable, so a new instance holds 0 and
        /// DateTime.MinValue until they are set.
        /// </summary>
        public System.DateTime CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> AgendamentorId_CH_tblAgendamentor { get; set; }
        public string CertificationNumber { get; set; }
        /// <summary>
        /// None of these four amounts is computed here. Setting NetValue or VATValue leaves
        /// TotalValue as it was, so the caller has to keep them consistent.
        /// </summary>
        public Nullable<decimal> VAT { get; set; }
        public Nullable<decimal> NetValue { get; set; }
        public Nullable<decimal> VATValue { get; set; }
        public Nullable<decimal> TotalValue { get; set; }
        public string ClientNIF { get; set; }
        public string Erp_ClientName { get; set; }
        public string Erp_ClientCode { get; set; }
        public string Erp_AddressCode { get; set; }
        public string ClientAddress { get; set; }
        public string Location { get; set; }
        public string PostalCode { get; set; }
        public string Telephone { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Starts at 0 on a new instance, and nothing in this class increments it.
        /// </summary>
        public long PrintCount { get; set; }
        public Nullable<System.DateTime> InvoiceDate { get; set; }
        public Nullable<long> ID_PI_Title { get; set; }
        public Nullable<int> CountryId_CH_tblMastCountry { get; set; }
        public string Addresses { get; set; }
        public string DoorNo { get; set; }
        public string Floor { get; set; }
        public string Block { get; set; }
        public string Observation { get; set; }
        public Nullable<System.DateTime> InspectionDate { get; set; }
        public Nullable<bool> IsCreditInvoice { get; set; }
        public string PostingFileName { get; set; }
        public string ReceivedFileName { get; set; }
        /// <summary>
        /// The two posting timestamps and PostingStatus are independent properties, and changing
        /// one does not update the others.
        /// </summary>
        public Nullable<System.DateTime> PostingPreparationOn { get; set; }
        public Nullable<System.DateTime> PostingCompletedOn { get; set; }
        public string PostingStatus { get; set; }
        public Nullable<long> ID_PI_PaymentMethod { get; set; }
        public string PaymentMethodReference { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
        public virtual PI_PaymentMethod PI_PaymentMethod { get; set; }
    }
}

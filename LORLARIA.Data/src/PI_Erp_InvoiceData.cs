/*
 * Holds invoice data from an ERP: the document number, type and company, certification and hash
 * codes, amounts, and a copy of the client's name, codes and address. It has no navigation
 * properties, and ProInspectorInvoiceId is a plain nullable number with no linked object here.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_Erp_InvoiceData
    {
        public long ID { get; set; }
        public string InvoiceNumber { get; set; }
        public Nullable<int> ProInspectorInvoiceId { get; set; }
        public Nullable<System.DateTime> InvoiceDate { get; set; }
        public string DocType { get; set; }
        public string DocumentCompany { get; set; }
        public string CertificationNumber { get; set; }
        public string HashCode { get; set; }
        /// <summary>
        /// VAT is text, while the three amounts are nullable decimals. No property here computes
        /// GrossAmount or checks it against TaxableAmount plus TaxAmount.
        /// </summary>
        public string VAT { get; set; }
        public Nullable<decimal> TaxableAmount { get; set; }
        public Nullable<decimal> GrossAmount { get; set; }
        public Nullable<decimal> TaxAmount { get; set; }
        public string ClientNIF { get; set; }
        public string Erp_ClientName { get; set; }
        public string Erp_ClientCode { get; set; }
        public string Erp_AddressCode { get; set; }
        public string ClientAddress { get; set; }
        public string DoorNo { get; set; }
        public string Floor { get; set; }
        public string Block { get; set; }
        public string Location { get; set; }
        public string PostalCode { get; set; }
        public string Telephone { get; set; }
        public string Email { get; set; }
        public string Country_Code { get; set; }
        public string Observation { get; set; }
    }
}

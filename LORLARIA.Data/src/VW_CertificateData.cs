/*
 * Carries the values for one certificate as a flat set of settable properties, grouped by company,
 * client, technician, inspection and schedule. It has no methods, so nothing checks, converts or
 * fills in any value it holds. Most dates and times are kept as strings, so their format is
 * whatever the code filling them writes.
 */
using System;

namespace LORLARIA.Data
{
    public class VW_CertificateData
    {
        public string CompanyName { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyPostalCode { get; set; }
        public string CompanyLocalidade { get; set; }
        public string CompanyTelephone { get; set; }
        public string CompanyLicense { get; set; }
        public string CompanyLicenseNumber { get; set; }
        public string ClientName { get; set; }
        public string ClientAddress { get; set; }
        public string ClientPostalCode { get; set; }
        public string ClientLocalidade { get; set; }
        public string ClientTelephone { get; set; }
        public string InspectionDate { get; set; }
        public string TechnicianProfile { get; set; }
        public string TechnicianName { get; set; }
        public string TechnicianLicense { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value reads as 0 rather than null; its lowercase name differs
        /// in case from the ExecutionId used by the custom-field classes.
        /// </summary>
        public long executionId { get; set; }
        public string InspectionType { get; set; }
        public string InspectionDescription { get; set; }
        public string DTName { get; set; }
        public Int64 InspectionTypeId { get; set; }
        public string InstallationType { get; set; }
        public string CurrentDate { get; set; }
        public string DTLicense { get; set; }
        /// <summary>
        /// The only date held here as a nullable DateTime. PreviousCertificateApprovedDate below is
        /// a string, so comparing the two needs a parse first.
        /// </summary>
        public DateTime? CertificateApprovedDate { get; set; }
        public string Concelho { get; set; }
        public string Towncode { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string ScheduleCode { get; set; }
        public string InspectionTime { get; set; }

        public string ScheduleDate { get; set; }
        public string ScheduleTime { get; set; }
        public string PreviousCertificateApprovedDate { get; set; }
        public string Telephone_Support { get; set; }

    }  
}

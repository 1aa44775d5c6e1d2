/*
 * Holds one row of an inspection listing. It has service type, code, asset number, object name,
 * NIF, address, region, country, postal code, result, installation and inspection types,
 * inspector, schedule and inspection dates, status and AgendamentorId.
 */
using System;

namespace LORLARIA.Data
{
    public class GetInspectionList_Result
    {
        /// <summary>
        /// ROW is nullable, so a row may arrive without a number.
        /// </summary>
        public Nullable<long> ROW { get; set; }
        public Nullable<int> PIServiceTypeID { get; set; }
        public string Code { get; set; }
        public string AssetNumber { get; set; }
        public string ObjectName { get; set; }
        public string NIF { get; set; }
        public string Address { get; set; }
        public string Region { get; set; }
        public string Country { get; set; }
        public string CodigoPostal { get; set; }
        public string Result { get; set; }
        public string InstallationType { get; set; }
        public string InspectionType { get; set; }
        public string Inspector { get; set; }
        public Nullable<System.DateTime> ScheduleDate { get; set; }
        public Nullable<System.DateTime> InspectionDate { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// AgendamentorId, unlike most fields here, is a plain int and never null.
        /// </summary>
        public int AgendamentorId { get; set; }
    }
}

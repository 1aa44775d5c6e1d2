/*
 * Represents one row of an inspection report list. It combines object address, schedule and
 * inspection timing, invoicing, project codes and status ids in one settable property bag with no
 * behavior. Most ids and dates are nullable, so null means no value was supplied, and
 * InspectionPrice is the exception that defaults to 0. Schedule and inspection moments appear
 * twice, as nullable DateTime and as separate date and time strings, and nothing keeps the two
 * forms in step.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq.Expressions;

namespace LORLARIA.Data
{
    public class VW_InspectionReportList
    {
        /// <summary>
        /// Nullable here, unlike the non-nullable execution ids in the other classes, so code
        /// copying it across must handle null.
        /// </summary>
        public long? ExecutionID { get; set; }
        public int? AgendamentorId { get; set; }
        public string InspectionAddress { get; set; }
        public string InspectionLocation { get; set; }
        public string ObjectAddress { get; set; }
        public string ObjectDoorNo { get; set; }
        public string ObjectFloor { get; set; }
        public string ObjectBlock { get; set; }
        public string ObjectCounty { get; set; }
        public string ObjectEMail { get; set; }
        public string ObjectTelephone { get; set; }
        public string Certificate_Number { get; set; }
        /// <summary>
        /// Spelled ObejctPostalCode; any reference must use this exact name.
        /// </summary>
        public string ObejctPostalCode { get; set; }
        public string RequestType { get; set; }
        public DateTime? Schedule_DateTime { get; set; }
        public DateTime? Inspection_DateTime { get; set; }
        public string Schedule_Date { get; set; }
        public string Schedule_Time { get; set; }
        public string Inspection_Date { get; set; }
        public string Inspection_Time { get; set; }
        public string Instalation_Type { get; set; }
        public string NameofEstablishment { get; set; }
        public string Distributor_Name { get; set; }
        public string District_Desc { get; set; }
        public string Reference_Code { get; set; }
        public string ObjectAssetNumber { get; set; }
        /// <summary>
        /// Non-nullable decimal, so an unset price reads 0 and cannot be told apart from a real
        /// zero price.
        /// </summary>
        public decimal InspectionPrice { get; set; }
        public string InvoiceClient_Name { get; set; }
        public string ProductName { get; set; }
        public string ChecklistName { get; set; }
        public DateTime? Validity_Date { get; set; }
        public string StatusInformation { get; set; }
        public string Inspector_Name { get; set; }
        public string ObjectRegion_Name { get; set; }
        public string InvoiceRegion { get; set; }
        public string InvoiceAddress { get; set; }
        public string InvoiceLocation { get; set; }
        public string Supplier_No { get; set; }
        public string Service_No { get; set; }
        public string CUI_Id { get; set; }
        public string Consumer_No { get; set; }
        public DateTime? ProjectCreationDate { get; set; }
        public string Project_Code { get; set; }
        public string ProjectObject_Code { get; set; }
        public string Inspection_Code { get; set; }
        public int? Product_Id { get; set; }
        public int? ClientAddressId_CH_tblClientAddress { get; set; }
        /// <summary>
        /// Status_Id is separate from the project, project object and schedule status ids below;
        /// each is nullable and set independently.
        /// </summary>
        public int? Status_Id { get; set; }
        public string Result_DisplayText { get; set; }
        public string InspectionResult { get; set; }
        public int? Project_StatusID { get; set; }
        public int? ProjectObject_StatusID { get; set; }
        public int? Schedule_StatusID { get; set; }
    }
}

/*
 * Describes one project object: names and ids, address and location text, ERP codes, status, audit
 * stamps and a set of integer counts. It can carry its project as a nested ProjectBasics in
 * ProjectData, and ProjectServices and Schedule nest it in turn, so a Schedule reaches a project
 * through ProjectServiceData, then ProjectObjectData, then ProjectData. All members are
 * auto-properties with no checks.
 */
using System;

namespace LORLARIA.Entity
{
    public class ProjectObjects
    {
        public int ProjectObjectId { get; set; }
        public int ProjectId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectNIF { get; set; }
        /// <summary>
        /// ParentId is nullable and shares ProjectObjectId's int type; it stays null when not set.
        /// </summary>
        public Nullable<int> ParentId { get; set; }
        public string GoObjectType { get; set; }
        public string Address { get; set; }
        public string Localidade { get; set; }
        /// <summary>
        /// Lattitude and Longitude are strings, so they carry no numeric range check and must be
        /// parsed before any distance math.
        /// </summary>
        public string Lattitude { get; set; }
        public string Longitude { get; set; }
        public string Conselho { get; set; }
        public string Distrito { get; set; }
        public string CodigoPostal { get; set; }
        public Nullable<int> CountryId { get; set; }
        public string Observations { get; set; }
        public Nullable<int> NaturezaId { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public string EmailId { get; set; }
        public string Phone { get; set; }
        public Nullable<long> EstablishmentID { get; set; }
        public Nullable<int> StatusID_PI_StatusInformation { get; set; }
        /// <summary>
        /// RowNo is a plain long with no link to the other fields; it is 0 unless set.
        /// </summary>
        public long RowNo { get; set; }
        public string Code { get; set; }
        public Nullable<long> ID_PI_Entity_Distributor { get; set; }
        public Nullable<long> ID_Establishment_InvoiceAddress { get; set; }

        /// <summary>
        /// The four counts and TOTAL_COUNT are set independently; nothing here makes TOTAL_COUNT
        /// equal their sum, so the code that fills them has to keep them in step.
        /// </summary>
        public int INS_DIS_COUNT { get; set; }
        public int INS_NO_DISP_COUNT { get; set; }
        public int REINS_DIS_COUNT { get; set; }
        public int REINS_NO_DISP_COUNT { get; set; }
        public int TOTAL_COUNT { get; set; }

        public string Source { get; set; }
        public string CancelledReason { get; set; }
        public string Erp_CompanyCode { get; set; }
        public Nullable<long> ID_PI_Title { get; set; }
        public Nullable<long> ID_PI_PostalCode { get; set; }
        public Nullable<int> RegionId_CH_tblMastRegions { get; set; }
        public string NIF { get; set; }
        public string DoorNo { get; set; }
        public string Floor { get; set; }
        public string Block { get; set; }
        public string Erp_AddressCode { get; set; }
        public string Erp_ClientName { get; set; }
        public Nullable<long> ID_PI_EconomicActivities_Brand { get; set; }
        /// <summary>
        /// IsAddressInherited and IsRelatorioapplicable are plain bools, so an unset object reads
        /// false for both.
        /// </summary>
        public bool IsAddressInherited { get; set; }
        public bool IsRelatorioapplicable { get; set; }
        public Nullable<long> ID_LocationMaster { get; set; }
        public Nullable<long> ID_RigMaster { get; set; }
        /// <summary>
        /// ProjectData stays null unless assigned, so readers must check for null before using it.
        /// </summary>
        public ProjectBasics ProjectData { get; set; }

        public string LocationMasterDescription { get; set; }
        public string RigMasterDescription { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}

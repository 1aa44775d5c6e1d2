/*
 * Gathers, in one flat record, a project object with its address and location, its service, its
 * schedule and its counts by inspection type, so one instance carries values from several levels
 * at once.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class InspectionDetails
    {
        /// <summary>
        /// ProjectObjectId and ProjectId are non-nullable and read 0 when unset, whereas ParentId
        /// can be null.
        /// </summary>
        public int ProjectObjectId { get; set; }
        public int ProjectId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectNIF { get; set; }
        public Nullable<int> ParentId { get; set; }
        public string GoObjectType { get; set; }
        public string Address { get; set; }
        public string Localidade { get; set; }
        /// <summary>
        /// Lattitude and Longitude are strings under these exact names, so numeric use needs
        /// parsing with an explicit culture.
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
        public Nullable<int> ProjectObjectStatusID { get; set; }
        public string ProjectObjectCode { get; set; }
        public Nullable<long> ID_PI_Entity_Distributor { get; set; }

        public string InspectionType { get; set; }
        /// <summary>
        /// The five counts are ints that start at 0, and nothing here computes TOTAL_COUNT from the
        /// other four. With INS_DIS_COUNT 2 and REINS_DIS_COUNT 1, TOTAL_COUNT still holds whatever
        /// was assigned.
        /// </summary>
        public int INS_DIS_COUNT { get; set; }
        public int INS_NO_DISP_COUNT { get; set; }
        public int REINS_DIS_COUNT { get; set; }
        public int REINS_NO_DISP_COUNT { get; set; }
        public int TOTAL_COUNT { get; set; }
        public string Source { get; set; }
        
        public Nullable<long> ID_PI_PostalCode { get; set; }
        public Nullable<int> RegionId_CH_tblMastRegions { get; set; }
        public string NIF { get; set; }
        public string DoorNo { get; set; }
        public string Floor { get; set; }
        public string Block { get; set; }
        
        /// <summary>
        /// Setting ID_LocationMaster or ID_RigMaster does not fill the matching description string.
        /// </summary>
        public Nullable<long> ID_LocationMaster { get; set; }
        public Nullable<long> ID_RigMaster { get; set; }
        public string LocationMasterDescription { get; set; }
        public string RigMasterDescription { get; set; }

        /// <summary>
        /// ProjectServiceId, ServiceId and IsRelatorio default to 0, 0 and false, while Carga is an
        /// optional decimal.
        /// </summary>
        public int ProjectServiceId { get; set; }
        public int ServiceId { get; set; }
        public bool IsRelatorio { get; set; }
        public Nullable<decimal> Carga { get; set; }
        public Nullable<int> ProjectServiceStatusID { get; set; }

        /// <summary>
        /// AgendamentorId and AgendamentorStatusId are required ints. TechnicoId, ScheduleStatusID
        /// and the times can be null, and StartTime and EndTime are full DateTime values separate
        /// from ScheduleDate.
        /// </summary>
        public int AgendamentorId { get; set; }
        public Nullable<int> TechnicoId { get; set; }
        public string ReferenceNumber { get; set; }
        public Nullable<System.DateTime> ScheduleDate { get; set; }
        public int AgendamentorStatusId { get; set; }
        public Nullable<System.DateTime> StartTime { get; set; }
        public Nullable<System.DateTime> EndTime { get; set; }
        public Nullable<int> ScheduleStatusID { get; set; }
        public string ScheduleCode { get; set; }
        public string CustomerReferenceNumber { get; set; }
        public Nullable<long> ID_PI_RequestType { get; set; }

        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}

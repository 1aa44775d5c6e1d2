/*
 * Holds one result row for a BPM activity execution. It carries its status, project code and name,
 * service and service type, start and creation dates, and technician, creator and client IDs. It
 * also holds the definition and execution IDs and an email address.
 */
using System;

namespace LORLARIA.Data
{
    public class GetEscalationInspectionExecutionItems_Result
    {
        public long id { get; set; }
        public int ID_PI_BPMActivityStatus { get; set; }
        public int ProjectId { get; set; }
        public string ProjectCode { get; set; }
        public string ProjectName { get; set; }
        public System.DateTime StartDate { get; set; }
        public Nullable<int> TechnicoId { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public int ServiceId { get; set; }
        public string ServiceType { get; set; }
        public int AgendamentorId { get; set; }
        public Nullable<int> ClientId { get; set; }
        public Nullable<int> PIServiceTypeID { get; set; }
        public long ID_PI_BPMDefinitionActivites { get; set; }
        public long ID_PI_BPMActivitiesExecution { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        /// <summary>
        /// A second activity status value, kept distinct from ID_PI_BPMActivityStatus; the row
        /// carries both.
        /// </summary>
        public int ID_PI_BPMActivityStatus1 { get; set; }
        public string EmailId { get; set; }
    }
}

/*
 * Holds one status entry with optional ids for an agendamentor, project, project object and
 * project service, a StatusID, requested, status and created dates, a service type id and a
 * TechnicoId. It has no object-valued properties, so related records are held only as ids.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_StatusHistory
    {
        public long Id { get; set; }
        public Nullable<int> AgendamentorId_CH_tblAgendamentor { get; set; }
        public Nullable<int> ProjectId_CH_tblProjectBasics { get; set; }
        public Nullable<int> ProjectObjectId_CH_tblProjectObjects { get; set; }
        public Nullable<int> ProjectServiceId_CH_tblProjectServices { get; set; }
        public Nullable<int> StatusID { get; set; }
        public Nullable<System.DateTime> RequestedDate { get; set; }
        public Nullable<System.DateTime> StatusDate { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<long> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public Nullable<long> TechnicoId { get; set; }
    }
    
}

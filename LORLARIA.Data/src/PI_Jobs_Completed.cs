/*
 * Record of one completed job run, with its schedule name, type, status, start and end times,
 * inspection and success counts, and links to email, service-communication and report templates.
 * It also links to a service type, an entity, an entity type and an establishment. The
 * PI_ServiceCommunication collection holds the communications tied to the run.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Jobs_Completed
    {
        /// <summary>
        /// Sets PI_ServiceCommunication to an empty HashSet so a new record can take communications
        /// at once, without a null check.
        /// </summary>
        public PI_Jobs_Completed()
        {
            this.PI_ServiceCommunication = new HashSet<PI_ServiceCommunication>();
        }
    
        public long ID { get; set; }
        /// <summary>
        /// ConditionField and IntervalDays are non-nullable ints, so an unset record holds 0 in
        /// each rather than null, unlike the nullable counts below.
        /// </summary>
        public int ConditionField { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<long> ID_PI_EmailTemplates { get; set; }
        public Nullable<long> ID_PI_ServiceCommunicationTemplate { get; set; }
        public Nullable<int> InspectionCount { get; set; }
        public int IntervalDays { get; set; }
        /// <summary>
        /// IsResend is a nullable bool with three states; a test such as IsResend == true treats
        /// null the same as false.
        /// </summary>
        public Nullable<bool> IsResend { get; set; }
        public Nullable<System.DateTime> JobEndDateTime { get; set; }
        public Nullable<System.DateTime> JobStartDateTime { get; set; }
        public string JobStatus { get; set; }
        public string JobType { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public Nullable<int> RelatorioTemplateId_CH_tblRelatorioTemplate { get; set; }
        public string ScheduleName { get; set; }
        public Nullable<int> SuccessCount { get; set; }
    
        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
        public virtual PI_EmailTemplates PI_EmailTemplates { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
        public virtual PI_EntityType PI_EntityType { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
        public virtual ICollection<PI_ServiceCommunication> PI_ServiceCommunication { get; set; }
        public virtual PI_ServiceCommunicationTemplate PI_ServiceCommunicationTemplate { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}

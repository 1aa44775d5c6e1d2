/*
 * Holds one communication record: optional ids for a completed job, entity, establishment,
 * contract, contract asset, mail, email template and report template. It also has status, type and
 * notification strings, the communication date, a reference file path, audit fields and an
 * IsViewed flag. Eight object-valued properties sit beside the ids, and this class does not keep
 * an id and its object in step.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_ServiceCommunication
    {
        public long ID { get; set; }
        public Nullable<long> ID_PI_Jobs_Completed { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
        public Nullable<long> ID_PI_ContractMaster { get; set; }
        public Nullable<long> ID_PI_ContractAssets { get; set; }
        public Nullable<long> Mail_ID_TblMail { get; set; }
        public Nullable<long> ID_PI_EmailTemplates { get; set; }
        public Nullable<int> RelatorioTemplateId_CH_tblRelatorioTemplate { get; set; }
        /// <summary>
        /// Status, CommunicationType, NotificationType and NotificationFrom are plain strings, so
        /// no set of allowed values is enforced here.
        /// </summary>
        public string Status { get; set; }
        public string CommunicationType { get; set; }
        public Nullable<System.DateTime> CommunicationDate { get; set; }
        public string ReferenceFilePath { get; set; }
        public string NotificationType { get; set; }
        public string NotificationFrom { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// IsViewed is nullable, so null stays distinct from false when it is read.
        /// </summary>
        public Nullable<bool> IsViewed { get; set; }
    
        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
        public virtual PI_ContractAssets PI_ContractAssets { get; set; }
        public virtual PI_ContractMaster PI_ContractMaster { get; set; }
        public virtual PI_EmailTemplates PI_EmailTemplates { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
        public virtual PI_Jobs_Completed PI_Jobs_Completed { get; set; }
        public virtual tblMail tblMail { get; set; }
    }
    
}

/*
 * Holds one mail template, with its language, subject and message text, and optional keys to two
 * different service-type tables, an entity type, a mail type, a client and a user group. It also
 * lists the job, communication and template-group rows that point back to it. The constructor sets
 * each of the five collections to an empty HashSet, so callers can add to them straight away.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public class PI_EmailTemplates
    {
        public PI_EmailTemplates()
        {
            this.PI_Jobs_Completed = new HashSet<PI_Jobs_Completed>();
            this.PI_Jobs_Schedule = new HashSet<PI_Jobs_Schedule>();
            this.PI_ServiceCommunication = new HashSet<PI_ServiceCommunication>();
            this.PI_ServiceCommunicationTemplate = new HashSet<PI_ServiceCommunicationTemplate>();
            this.PI_EmailTemplatesUserGroups = new HashSet<PI_EmailTemplatesUserGroups>();
        }
    
        public long ID { get; set; }
        public string LanguageCode { get; set; }
        public string Description { get; set; }
        public string MAIL_MESSAGE { get; set; }
        public string MAIL_SUBJECT { get; set; }
        /// <summary>
        /// These two keys go to different tables, PI_TblMasterServiceType and
        /// CH_tblMastserviceType, and each is paired with its own reference property.
        /// </summary>
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public Nullable<int> ServiceTypeId_CH_tblMastserviceType { get; set; }
        public Nullable<bool> FileAttachment { get; set; }
        public string NotificationType { get; set; }
        public Nullable<long> Id_PI_EntityType { get; set; }
        /// <summary>
        /// An int key, unlike the long keys around it.
        /// </summary>
        public Nullable<int> ID_PI_MailType { get; set; }
        public Nullable<int> ClientID { get; set; }
        /// <summary>
        /// A single user-group key sits beside the PI_EmailTemplatesUserGroups collection, and the
        /// class does not keep the two in step.
        /// </summary>
        public Nullable<long> ID_PI_UserGroup { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual PI_EntityType PI_EntityType { get; set; }
        public virtual PI_MailType PI_MailType { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
        public virtual ICollection<PI_Jobs_Completed> PI_Jobs_Completed { get; set; }
        public virtual ICollection<PI_Jobs_Schedule> PI_Jobs_Schedule { get; set; }
        public virtual ICollection<PI_ServiceCommunication> PI_ServiceCommunication { get; set; }
        public virtual ICollection<PI_ServiceCommunicationTemplate> PI_ServiceCommunicationTemplate { get; set; }
        public virtual ICollection<PI_EmailTemplatesUserGroups> PI_EmailTemplatesUserGroups { get; set; }
    }
}

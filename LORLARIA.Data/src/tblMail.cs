/*
 * A mail message whose subject, body, sender, To and Cc recipients and attachment are all strings.
 * It keeps collections of the notification, entity registration, escalation execution and service
 * communication rows that refer to it.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class tblMail
    {
        /// <summary>
        /// All four collections start as empty HashSets, so related rows can be added to a new mail
        /// without a null check.
        /// </summary>
        public tblMail()
        {
            this.PI_BMNotifications = new HashSet<PI_BMNotifications>();
            this.PI_EntityRegistration = new HashSet<PI_EntityRegistration>();
            this.PI_EscalationExecution = new HashSet<PI_EscalationExecution>();
            this.PI_ServiceCommunication = new HashSet<PI_ServiceCommunication>();
        }
    
        /// <summary>
        /// The key is MAIL_ID rather than the ID used by the other tables.
        /// </summary>
        public long MAIL_ID { get; set; }
        public string MAIL_MESSAGE { get; set; }
        public string MAIL_SUBJECT { get; set; }
        public string MAIL_CC { get; set; }
        public string MAIL_FROM { get; set; }
        public string MAIL_TO { get; set; }
        public string MAIL_ATTACHMENT { get; set; }
    
        public virtual ICollection<PI_BMNotifications> PI_BMNotifications { get; set; }
        public virtual ICollection<PI_EntityRegistration> PI_EntityRegistration { get; set; }
        public virtual ICollection<PI_EscalationExecution> PI_EscalationExecution { get; set; }
        public virtual ICollection<PI_ServiceCommunication> PI_ServiceCommunication { get; set; }
    }
}

/*
 * Describes a stored document with its name, file, public-access flag, audit fields, validity date
 * and alert recipients, plus optional keys to a client, a service type, a lookup value and an
 * escalation workflow. The constructor gives it an empty escalation-execution set, so a new
 * instance can take entries without a null check.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public class PI_Documents
    {
        public PI_Documents()
        {
            this.PI_EscalationExecution = new HashSet<PI_EscalationExecution>();
        }
    
        /// <summary>
        /// This class does not generate the Guid, so a new instance keeps the default value until
        /// the caller assigns one.
        /// </summary>
        public System.Guid ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string FileName { get; set; }
        public Nullable<bool> PublicAccess { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ClientID_Ch_tblClientBasic { get; set; }
        public Nullable<int> PIServiceTypeId_PI_tblMasterServiceType { get; set; }
        public Nullable<long> ID_PI_lookupvalues { get; set; }
        public Nullable<long> ID_PI_EscalationWorkFlow { get; set; }
        public Nullable<System.DateTime> ValidityDate { get; set; }
        public string AlertEmailTo { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
        public virtual PI_EscalationWorkFlow PI_EscalationWorkFlow { get; set; }
        public virtual ICollection<PI_EscalationExecution> PI_EscalationExecution { get; set; }
        /// <summary>
        /// This is a second reference to PI_EscalationWorkFlow, but the class has only one
        /// ID_PI_EscalationWorkFlow key, and nothing here says which reference that key belongs to.
        /// </summary>
        public virtual PI_EscalationWorkFlow PI_EscalationWorkFlow1 { get; set; }
    }
}

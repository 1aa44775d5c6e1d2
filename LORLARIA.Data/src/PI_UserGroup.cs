/*
 * Describes a user group with a description, nullable audit fields, optional client and
 * business-vertical ids, and eight collections of related rows. The constructor is the only place
 * here that fills those collections. The single-object navigation properties start as null.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public class PI_UserGroup
    {
        /// <summary>
        /// A new group starts with eight empty HashSet collections, so callers can add to any of
        /// them without a null check, as long as no setter has replaced one.
        /// </summary>
        public PI_UserGroup()
        {
            this.CH_tblEmployeeBasics = new HashSet<CH_tblEmployeeBasics>();
            this.PI_BPMDefinition = new HashSet<PI_BPMDefinition>();
            this.PI_BPMDefinitionActivityResponsible = new HashSet<PI_BPMDefinitionActivityResponsible>();
            this.PI_EmployeeUserGroups = new HashSet<PI_EmployeeUserGroups>();
            this.PI_NotificationDefinitionUserGroup = new HashSet<PI_NotificationDefinitionUserGroup>();
            this.PI_TaskWorkFlowDetails = new HashSet<PI_TaskWorkFlowDetails>();
            this.PI_TaskWorkFlowExecutionDetails = new HashSet<PI_TaskWorkFlowExecutionDetails>();
            this.PI_EmailTemplatesUserGroups = new HashSet<PI_EmailTemplatesUserGroups>();
        }

        public long ID { get; set; }
        public string Description { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// Both the client id and the business-vertical id are nullable, so a group does not have
        /// to carry either. Their navigation objects are the last and first single references
        /// below.
        /// </summary>
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }

        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        /// <summary>
        /// The constructor's HashSet is exposed only as ICollection, so a setter can swap in any
        /// other collection type, or null.
        /// </summary>
        public virtual ICollection<CH_tblEmployeeBasics> CH_tblEmployeeBasics { get; set; }
        public virtual ICollection<PI_BPMDefinition> PI_BPMDefinition { get; set; }
        public virtual ICollection<PI_BPMDefinitionActivityResponsible> PI_BPMDefinitionActivityResponsible { get; set; }
        public virtual ICollection<PI_EmployeeUserGroups> PI_EmployeeUserGroups { get; set; }
        public virtual ICollection<PI_NotificationDefinitionUserGroup> PI_NotificationDefinitionUserGroup { get; set; }
        public virtual ICollection<PI_TaskWorkFlowDetails> PI_TaskWorkFlowDetails { get; set; }
        public virtual ICollection<PI_TaskWorkFlowExecutionDetails> PI_TaskWorkFlowExecutionDetails { get; set; }
        public virtual ICollection<PI_EmailTemplatesUserGroups> PI_EmailTemplatesUserGroups { get; set; }
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
    }
}

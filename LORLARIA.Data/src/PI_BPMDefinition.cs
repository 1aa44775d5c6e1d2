/*
 * Defines a BPM process by name and description. It can be tied to one client, user group,
 * PI_TblMasterServiceType and notification definition, and it owns its PI_BPMDefinitionActivites
 * steps. The constructor creates the activity, CH_tblMastserviceType and CH_tblProjectBasics
 * collections empty; the last two hold rows that point back at this definition.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_BPMDefinition
    {
        public PI_BPMDefinition()
        {
            this.CH_tblMastserviceType = new HashSet<CH_tblMastserviceType>();
            this.CH_tblProjectBasics = new HashSet<CH_tblProjectBasics>();
            this.PI_BPMDefinitionActivites = new HashSet<PI_BPMDefinitionActivites>();
        }
    
        public long ID { get; set; }
        public string BPMName { get; set; }
        public string BPMDescription { get; set; }
        /// <summary>
        /// ParallelExecution, IsScheduleApproval and IsSnagFlow are nullable, so null is a third
        /// state alongside true and false.
        /// </summary>
        public Nullable<bool> ParallelExecution { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ClientID_CH_tblclientBasic { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        /// <summary>
        /// ID_PI_NotificationDefinition has no navigation property in this class, so the
        /// notification definition must be loaded by key.
        /// </summary>
        public Nullable<long> ID_PI_NotificationDefinition { get; set; }
        public string Separator { get; set; }
        public Nullable<int> StartNo { get; set; }
        public Nullable<bool> IsScheduleApproval { get; set; }
        public Nullable<bool> IsSnagFlow { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ICollection<CH_tblMastserviceType> CH_tblMastserviceType { get; set; }
        public virtual ICollection<CH_tblProjectBasics> CH_tblProjectBasics { get; set; }
        public virtual PI_UserGroup PI_UserGroup { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
        public virtual ICollection<PI_BPMDefinitionActivites> PI_BPMDefinitionActivites { get; set; }
    }
}

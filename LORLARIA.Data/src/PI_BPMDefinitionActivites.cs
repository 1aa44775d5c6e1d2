/*
 * One activity of a workflow definition (ID_PI_BPMDefinition): its name and type, a duration,
 * notification definitions for normal and failed outcomes, a go-to activity id, parent and phase
 * ids, start number and separator, and switches for multiple users, parallel work, review,
 * re-inspection, layout and bill of materials.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_BPMDefinitionActivites
    {
        public long ID { get; set; }
        public string ActivityName { get; set; }
        public string ActivityType { get; set; }
        /// <summary>
        /// Every flag here is nullable, so readers must decide how null behaves, for example by
        /// testing == true rather than treating null as false.
        /// </summary>
        public Nullable<bool> AllowDynamicActivity { get; set; }
        public Nullable<bool> BOMNotRequired { get; set; }
        public Nullable<bool> CompleteWorkflow { get; set; }
        public Nullable<int> DurationInterval { get; set; }
        public string DurationType { get; set; }
        public Nullable<long> Failed_ID_PI_NotificationDefinition { get; set; }
        public Nullable<long> ID_PI_BPMDefinition { get; set; }
        public Nullable<long> ID_PI_BPMDefinitionActivites_GoTo { get; set; }
        public Nullable<long> ID_PI_NotificationDefinition { get; set; }
        public Nullable<bool> IsAllUserEditAccess { get; set; }
        public Nullable<bool> IsAllowDisagree { get; set; }
        public Nullable<bool> IsAllowMultipleUsers { get; set; }
        public Nullable<bool> IsAllowParallel { get; set; }
        public Nullable<bool> IsAllowToChangeResponse { get; set; }
        public Nullable<bool> IsEnableResult { get; set; }
        public Nullable<bool> LayoutNotRequired { get; set; }
        public Nullable<int> ParentId { get; set; }
        public Nullable<long> PhaseID { get; set; }
        public Nullable<bool> ReInspectionRequired { get; set; }
        public Nullable<bool> ReviewAll { get; set; }
        public Nullable<bool> RevisionRequired { get; set; }
        public string Separator { get; set; }
        public Nullable<int> ServiceTypeId_CH_TblMastServiceType { get; set; }
        public Nullable<bool> ShowHiddenQuestions { get; set; }
        public Nullable<int> StartNo { get; set; }
        public string Type { get; set; }
    
        /// <summary>
        /// Navigation to the activity's service type and to its owning definition.
        /// </summary>
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual PI_BPMDefinition PI_BPMDefinition { get; set; }
    }
}

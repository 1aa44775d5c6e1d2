/*
 * Entity record for one inspection of an asset, with start, end and inspection dates, three result
 * strings, creation and modification stamps, and links to CH_tblAgendamentor, PI_AssetMaster and
 * its checklist execution details. Apart from ID, every scalar is either a nullable value type or
 * a string, so a row can exist before any date or owner is filled in.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_InspectionAssets
    {
        /// <summary>
        /// Starts PI_ChecklistExecutionDetails as an empty HashSet so callers can add details to a
        /// new record at once, without a null check; the public setter can still replace it later,
        /// even with null.
        /// </summary>
        public PI_InspectionAssets()
        {
            this.PI_ChecklistExecutionDetails = new HashSet<PI_ChecklistExecutionDetails>();
        }
    
        public long ID { get; set; }
        public Nullable<int> AgendamentorId_CH_tblAgendamentor { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public Nullable<long> ID_PI_AssetMaster { get; set; }
        public Nullable<long> ID_PI_ContractAssets { get; set; }
        public Nullable<System.DateTime> InspectionDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        /// <summary>
        /// Result, ResultDisplayText and SystemResult are independent strings; nothing here keeps
        /// them in step, so setting one leaves the other two unchanged.
        /// </summary>
        public string Result { get; set; }
        public string ResultDisplayText { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public string SystemResult { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
        public virtual PI_AssetMaster PI_AssetMaster { get; set; }
        public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }
    }
}

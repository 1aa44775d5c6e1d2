/*
 * Records one result set for a formula header. It holds an optional overall ResultValue, the
 * per-detail values in PI_FormulaResultsDetails, and the checklist execution details linked to it.
 * The constructor starts both collections empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_FormulaResultsHeader
    {
        public PI_FormulaResultsHeader()
        {
            this.PI_FormulaResultsDetails = new HashSet<PI_FormulaResultsDetails>();
            this.PI_ChecklistExecutionDetails = new HashSet<PI_ChecklistExecutionDetails>();
        }
    
        public long ID { get; set; }
        public long ID_PI_FormulaHeader { get; set; }
        /// <summary>
        /// ResultValue is nullable, unlike FormulaValue in each detail, so null can mean that no
        /// total is stored. Nothing here sums it or computes it from the details.
        /// </summary>
        public Nullable<decimal> ResultValue { get; set; }
        public int CreatorUserID { get; set; }
        public System.DateTime CreationDate { get; set; }
        public Nullable<int> ModifierUserID { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
    
        public virtual ICollection<PI_FormulaResultsDetails> PI_FormulaResultsDetails { get; set; }
        public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual PI_FormulaHeader PI_FormulaHeader { get; set; }
    }
}

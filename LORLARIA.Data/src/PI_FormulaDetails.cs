/*
 * Holds one expression and its value text for a formula header, and collects the result details
 * recorded for it, starting with an empty set.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_FormulaDetails
    {
        public PI_FormulaDetails()
        {
            this.PI_FormulaResultsDetails = new HashSet<PI_FormulaResultsDetails>();
        }
    
        public long ID { get; set; }
        public long ID_PI_FormulaHeader { get; set; }
        /// <summary>
        /// Expressions and Value are plain strings, and nothing here parses or evaluates them.
        /// </summary>
        public string Expressions { get; set; }
        public string Value { get; set; }
        public int CreatorUserID { get; set; }
        public System.DateTime CreationDate { get; set; }
        public Nullable<int> ModifierUserID { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual PI_FormulaHeader PI_FormulaHeader { get; set; }
        public virtual ICollection<PI_FormulaResultsDetails> PI_FormulaResultsDetails { get; set; }
    }
}

/*
 * Describes an element record with scalar fields for its id, the service and natureza ids it
 * points to, description, weighting, active flag, row number and import id, plus navigation
 * references and collections of related records. The constructor fills all five collections with
 * empty HashSets, so callers can add items at once without a null check. The public setters still
 * let a caller swap in another collection or null.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{       
    public partial class CH_tblMastElements
    {
        public CH_tblMastElements()
        {
            this.CH_tblMastElementClass = new HashSet<CH_tblMastElementClass>();
            this.CH_tblServiceExecution = new HashSet<CH_tblServiceExecution>();
            // CH_tblServiceExecution, CH_tblServiceExecution1 and CH_tblServiceExecution2 are
            // three separate sets of the same type, and nothing here keeps them in step.
            this.CH_tblServiceExecution1 = new HashSet<CH_tblServiceExecution>();
            this.CH_tblMastParameters = new HashSet<CH_tblMastParameters>();
            this.CH_tblServiceExecution2 = new HashSet<CH_tblServiceExecution>();
        }
    
        public int ElementID { get; set; }
        public int ServiceId { get; set; }
        public int NaturezaId { get; set; }
        public string Description { get; set; }
        public Nullable<decimal> Weigtage { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> RowNo { get; set; }
        public Nullable<int> ImportId { get; set; }
    
        public virtual ICollection<CH_tblMastElementClass> CH_tblMastElementClass { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution1 { get; set; }
        /// <summary>
        /// ServiceId and NaturezaId are plain ints with no code linking them to these references,
        /// so setting one leaves the other unchanged.
        /// </summary>
        public virtual CH_tblMastNatureza CH_tblMastNatureza { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual ICollection<CH_tblMastParameters> CH_tblMastParameters { get; set; }
        public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution2 { get; set; }
    }
}

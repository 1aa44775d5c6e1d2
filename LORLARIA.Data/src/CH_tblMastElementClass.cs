/*
 * Links an element to an optional classification through ids and navigation references, and holds
 * a nullable decimal Maximum; null there means no maximum is set.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_tblMastElementClass
    {
        public int ElementClassID { get; set; }
        public int ElementId { get; set; }
        public Nullable<decimal> Maximum { get; set; }
        public Nullable<int> ClassificationId { get; set; }
    
        public virtual CH_tblMastClassifications CH_tblMastClassifications { get; set; }
        public virtual CH_tblMastElements CH_tblMastElements { get; set; }
    }
}

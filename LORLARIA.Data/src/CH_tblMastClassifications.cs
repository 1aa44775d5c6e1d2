/*
 * Stores a classification with a description and an integer OrderNo, plus two collections of
 * element and service classes that start empty.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;
    
    public partial class CH_tblMastClassifications
    {
        public CH_tblMastClassifications()
        {
            this.CH_tblMastElementClass = new HashSet<CH_tblMastElementClass>();
            this.CH_tblMastServiceClass = new HashSet<CH_tblMastServiceClass>();
        }
    
        public int ClassificationId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// OrderNo is a plain int, so it defaults to 0; nothing here keeps it unique among
        /// classifications.
        /// </summary>
        public int OrderNo { get; set; }
    
        public virtual ICollection<CH_tblMastElementClass> CH_tblMastElementClass { get; set; }
        public virtual ICollection<CH_tblMastServiceClass> CH_tblMastServiceClass { get; set; }
    }
}

/*
 * Stores one value for one formula detail within one results header, and links to both of them.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_FormulaResultsDetails
    {
        public long ID { get; set; }
        public long ID_PI_FormulaResultsHeader { get; set; }
        public long ID_PI_FormulaDetails { get; set; }
        /// <summary>
        /// FormulaValue is a non-nullable decimal, so an unset value reads 0, not null.
        /// </summary>
        public decimal FormulaValue { get; set; }
        public int CreatorUserID { get; set; }
        public System.DateTime CreationDate { get; set; }
        public Nullable<int> ModifierUserID { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual PI_FormulaDetails PI_FormulaDetails { get; set; }
        public virtual PI_FormulaResultsHeader PI_FormulaResultsHeader { get; set; }
    }
}

/*
 * Defines a formula by its description and preview text, which a client and a business vertical
 * may own. It is the parent of its detail expressions and of the results headers recorded against
 * it, and checklist configurations link to it. The constructor starts these three collections as
 * empty HashSets.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_FormulaHeader
    {
        public PI_FormulaHeader()
        {
            this.PI_ChecklistConfiguration = new HashSet<PI_ChecklistConfiguration>();
            this.PI_FormulaDetails = new HashSet<PI_FormulaDetails>();
            this.PI_FormulaResultsHeader = new HashSet<PI_FormulaResultsHeader>();
        }
    
        public long ID { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// FormulaPreview is stored text, and nothing here builds it from the PI_FormulaDetails
        /// rows.
        /// </summary>
        public string FormulaPreview { get; set; }
        public int CreatorUserID { get; set; }
        public System.DateTime CreationDate { get; set; }
        public Nullable<int> ModifierUserID { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ICollection<PI_ChecklistConfiguration> PI_ChecklistConfiguration { get; set; }
        public virtual ICollection<PI_FormulaDetails> PI_FormulaDetails { get; set; }
        public virtual ICollection<PI_FormulaResultsHeader> PI_FormulaResultsHeader { get; set; }
    }
}

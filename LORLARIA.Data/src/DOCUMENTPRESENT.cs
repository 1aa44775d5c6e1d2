/*
 * A document kind kept per client, with its description and creation and modification fields,
 * linked to checklist-configuration and execution rows through two collections.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class DOCUMENTPRESENT
    {
        public DOCUMENTPRESENT()
        {
            // Both collections start empty, so a newly built object can take child links before
            // saving without a null check.
            this.CHECKLISTCONFIGDOCUMENTPRESENT = new HashSet<CHECKLISTCONFIGDOCUMENTPRESENT>();
            this.EXECDOCUMENTPRESENT = new HashSet<EXECDOCUMENTPRESENT>();
        }
    
        public long ID { get; set; }
        public int ClientID_CH_tblClientBasic { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatorUserID { get; set; }
        public string DESCRIPTION { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifierUserID { get; set; }
    
        public virtual ICollection<CHECKLISTCONFIGDOCUMENTPRESENT> CHECKLISTCONFIGDOCUMENTPRESENT { get; set; }
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ICollection<EXECDOCUMENTPRESENT> EXECDOCUMENTPRESENT { get; set; }
    }
}

/*
 * Stores a cascading dropdown definition together with its values, held in
 * lstCascadingDropdownValues.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.Collections.Generic;
    
    public partial class CascadingDropdownMaster
    {
        public CascadingDropdownMaster()
        {
            // Creating the list here means a new master starts with an empty, non-null collection,
            // so callers can Add without a null check.
            this.lstCascadingDropdownValues = new List<CascadingDropdown>();
        }
    
        public int ID { get; set; }
        public string CascadingDescription { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// This is a public field, not a property, so code that enumerates only properties, such as
        /// GetProperties, will not see it.
        /// </summary>
        public List<CascadingDropdown> lstCascadingDropdownValues;
    }
}

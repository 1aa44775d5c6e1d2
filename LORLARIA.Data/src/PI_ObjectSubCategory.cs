/*
 * Subcategory entity under a PI_ObjectCategory id, holding a Description, creation and
 * modification stamps, and the PI_ChecklistExecutionDetails rows linked to it.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ObjectSubCategory
    {
        /// <summary>
        /// Starts PI_ChecklistExecutionDetails empty so details can be added to a new subcategory
        /// directly.
        /// </summary>
        public PI_ObjectSubCategory()
        {
            this.PI_ChecklistExecutionDetails = new HashSet<PI_ChecklistExecutionDetails>();
        }
    
        public long ID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// ID_PI_ObjectCategory is non-nullable, so a new subcategory holds 0 here until a category
        /// id is assigned.
        /// </summary>
        public long ID_PI_ObjectCategory { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
    
        public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }
    }
}

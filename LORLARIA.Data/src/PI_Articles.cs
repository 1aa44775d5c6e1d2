/*
 * Describes an article by its description and audit fields, and collects the checklist
 * configuration rows and checklist execution detail rows that refer to it. The constructor creates
 * both collections empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Articles
    {
        public PI_Articles()
        {
            this.PI_ChecklistConfiguration = new HashSet<PI_ChecklistConfiguration>();
            this.PI_ChecklistExecutionDetails = new HashSet<PI_ChecklistExecutionDetails>();
        }
    
        public long ID { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Unlike most entities here, the creator and creation date are non-nullable. An unset
        /// value is therefore sent as 0 and DateTime.MinValue rather than as null.
        /// </summary>
        public int CreatedUserId { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual ICollection<PI_ChecklistConfiguration> PI_ChecklistConfiguration { get; set; }
        public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }
    }
}

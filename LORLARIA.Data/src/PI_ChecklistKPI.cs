/*
 * Describes one KPI with a code, description, usage, sort order, an optional business-vertical
 * link and audit stamps. Configuration items and execution answer lines point at it through a
 * nullable ID_PI_ChecklistKPI, and its two collections start as empty sets.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public class PI_ChecklistKPI
    {
        public PI_ChecklistKPI()
        {
            this.PI_ChecklistConfiguration = new HashSet<PI_ChecklistConfiguration>();
            this.PI_ChecklistExecutionDetails = new HashSet<PI_ChecklistExecutionDetails>();
        }
    
        public long ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string Usage { get; set; }
        public Nullable<int> SortOrder { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        /// <summary>
        /// This property is named ModifiedUserId here, where the other entities use ModifierUserId,
        /// so shared audit code must handle this name separately.
        /// </summary>
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual ICollection<PI_ChecklistConfiguration> PI_ChecklistConfiguration { get; set; }
        public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }
    }
}

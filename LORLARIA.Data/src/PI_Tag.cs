/*
 * Holds one tag: optional group and type ids with their objects, a description, an observation, a
 * TagGroupBy flag, a BookMark string and audit fields. It also has collections of PI_CED_TagValues
 * and PI_ChecklistConfiguration records.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Tag
    {
        public PI_Tag()
        {
            // Both collections start as separate empty HashSets, so a new tag can be filled
            // without null checks.
            this.PI_CED_TagValues = new HashSet<PI_CED_TagValues>();
            this.PI_ChecklistConfiguration = new HashSet<PI_ChecklistConfiguration>();
        }
    
        public long ID { get; set; }
        /// <summary>
        /// Setting ID_PI_TagGroup or ID_PI_TagType does not update PI_TagGroup or PI_TagType here,
        /// nor the reverse.
        /// </summary>
        public Nullable<long> ID_PI_TagGroup { get; set; }
        public Nullable<long> ID_PI_TagType { get; set; }
        public string Description { get; set; }
        public string Observation { get; set; }
        public Nullable<bool> TagGroupBy { get; set; }
        public string BookMark { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual ICollection<PI_CED_TagValues> PI_CED_TagValues { get; set; }
        public virtual PI_TagGroup PI_TagGroup { get; set; }
        public virtual PI_TagType PI_TagType { get; set; }
        public virtual ICollection<PI_ChecklistConfiguration> PI_ChecklistConfiguration { get; set; }
    }
    
}

/*
 * Stores a checklist KPI with a code, a description, a separate CodeDescription string, a usage
 * label, an optional sort order and audit stamps.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class ChecklistKPI
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string CodeDescription { get; set; }
        public string Usage { get; set; }
        /// <summary>
        /// SortOrder is nullable, so any ordering by it must place null rows. With LINQ to Objects,
        /// null sorts before every value.
        /// </summary>
        public Nullable<int> SortOrder { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
    }
}

/*
 * Stores a seal code and description with an optional active flag and creation and modification
 * stamps.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class Seals
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Null stays distinct from false here.
        /// </summary>
        public Nullable<bool> Active { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}

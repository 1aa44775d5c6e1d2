/*
 * Describes one level of a cascading dropdown master: its level number, description and bookmark,
 * plus a selected value, its description and its parent.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class CascadingLevelDetails
    {
        public long ID { get; set; }
        public int ID_PI_CCCascadingDropdownMaster { get; set; }
        public Nullable<int> Level { get; set; }
        public string Description { get; set; }
        public string Bookmark { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }

        /// <summary>
        /// SelectedID and ParentID are non-nullable, so an unset instance reads 0 for both, and 0
        /// is the only way these types can express no selection.
        /// </summary>
        public long SelectedID { get; set; }
        public string DropdownDesc { get; set; }
        public long ParentID { get; set; }
    }
}

/*
 * Stores one value of a cascading dropdown. It points to its master through the int
 * ID_PI_CCCascadingDropdownMaster, which matches the int ID of CascadingDropdownMaster, and to its
 * parent value through ParentID.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class CascadingDropdown
    {
        public long ID { get; set; }
        public int ID_PI_CCCascadingDropdownMaster { get; set; }
        public string Description { get; set; }
        public long SelectedID { get; set; }
        public string BookMarkText { get; set; }
        /// <summary>
        /// A null ParentID lets a value have no parent. LevelNo is likewise optional, while LevelID
        /// and SelectedID read 0 when unset.
        /// </summary>
        public Nullable<long> ParentID { get; set; }
        public Nullable<int> LevelNo { get; set; }
        public long LevelID { get; set; }
        public string Level { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}

/*
 * Header of a cascading dropdown set, with a CascadingDescription and creator and modifier stamps.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_CCCascadingDropdownMaster
    {
        /// <summary>
        /// An int, not a long; the dropdown and level-type records store this value in int fields.
        /// </summary>
        public int ID { get; set; }
        public string CascadingDescription { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
    }
}

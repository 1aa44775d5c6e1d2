/*
 * Holds a subject description with audit fields, plus a collection of PI_BMNotifications that the
 * constructor starts as an empty HashSet.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Subjects
    {
        public PI_Subjects()
        {
            this.PI_BMNotifications = new HashSet<PI_BMNotifications>();
        }
    
        public int ID { get; set; }
        public string Description { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        /// <summary>
        /// CreatedUser and ModifiedUser hold DateTime values; the user ids are in the matching
        /// UserId properties.
        /// </summary>
        public Nullable<System.DateTime> CreatedUser { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedUser { get; set; }
    
        public virtual ICollection<PI_BMNotifications> PI_BMNotifications { get; set; }
    }
    
}

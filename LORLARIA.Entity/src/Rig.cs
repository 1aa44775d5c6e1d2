/*
 * Describes one rig by id, code and description under a required location id, with optional audit
 * fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class Rig
    {
        public long ID { get; set; }
        public long ID_LocationMaster { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public Nullable<int> CreatedUserID { get; set; }
        public Nullable<DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// LocationDescription is a separate string; it is not looked up from ID_LocationMaster
        /// here.
        /// </summary>
        public string LocationDescription { get; set; }
    }
}

/*
 * Stores one lookup value, with a description and audit stamps.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class LookUpValues
    {
        public long ID { get; set; }
        /// <summary>
        /// This is a long, like LookUpMaster.ID, and null leaves the value with no master.
        /// </summary>
        public Nullable<long> ID_PI_LookupMaster { get; set; }
        public string Description { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}

/*
 * Stores a bookmark record with a description, an optional client key, and creation and
 * modification stamps.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class BookmarkMaster
    {
        public long ID { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nullable, so a bookmark can exist with no client, and an unset value reads null rather
        /// than 0.
        /// </summary>
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}

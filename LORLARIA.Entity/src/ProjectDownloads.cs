/*
 * Stores a download record for an entity, with a NIF string, an optional client key, and creation
 * and modification stamps.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class ProjectDownloads
    {
        public int ID { get; set; }
        /// <summary>
        /// Non-nullable, so every record carries an entity key, and it reads 0 when unset.
        /// </summary>
        public long EntityId_PI_Entity { get; set; }
        public string NIF { get; set; }
        public Nullable<int> ClientId_CH_tblClientBasic { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}

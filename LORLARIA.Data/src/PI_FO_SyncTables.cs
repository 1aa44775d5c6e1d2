/*
 * Sync bookkeeping for each table: a TableName and TableCode, a RefreshValue string, RecordCounts,
 * a ReferenceId, a client, an IsDeleted flag and audit stamps.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_FO_SyncTables
    {
        public long ID { get; set; }
        public Nullable<int> ClientID { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<long> RecordCounts { get; set; }
        /// <summary>
        /// Non-nullable, so it is 0 until assigned, unlike the nullable ClientID.
        /// </summary>
        public long ReferenceId { get; set; }
        public string RefreshValue { get; set; }
        public string TableCode { get; set; }
        public string TableName { get; set; }
    }
}

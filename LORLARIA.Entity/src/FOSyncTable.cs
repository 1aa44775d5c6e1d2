namespace LORLARIA.Entity
{
    using System;

    /// <summary>
    /// A record of a table that the front office must refresh on its next sync.
    /// </summary>
    public class FOSyncTable
    {
        public Nullable<int> dbClientID { get; set; }
        public string dbTableName { get; set; }
        public long dbReferenceId { get; set; }
        public string dbRefreshValue { get; set; }
    }
}

using System;

namespace LORLARIA.Business
{
    /// <summary>
    /// A reference that the front office has to refresh, read from the sync table by table code.
    /// </summary>
    public class FOSyncTable
    {
        public Nullable<int> dbClientID { get; set; }
        public string dbTableName { get; set; }
        public long dbReferenceId { get; set; }
        public string dbRefreshValue { get; set; }
    }
}

namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_FO_SyncTables
    {
        public long ID { get; set; }
    }
}

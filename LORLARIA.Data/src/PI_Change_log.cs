/*
 * Change log entry holding a table name, a data string, the user and update time, and a navigation
 * to a client.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Change_log
    {
        public string data { get; set; }
        /// <summary>
        /// This lowercase id is an int, unlike the long ID used by most records here.
        /// </summary>
        public int id { get; set; }
        public string tablename { get; set; }
        public Nullable<System.DateTime> updatedTime { get; set; }
        public string userName { get; set; }
        public Nullable<int> userid { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
    }
}

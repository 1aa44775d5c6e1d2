/*
 * Holds one change entry: table name, user name and nullable ID, an optional update time, and the
 * data as one string.
 */
using System;

namespace LORLARIA.Entity
{
    public class ChangeLog
    {
        public int id { get; set; }
        public string tablename { get; set; }
        public string userName { get; set; }
        public Nullable<int> userid { get; set; }
        public Nullable<System.DateTime> updateTime { get; set; }
        public string data { get; set; }
    }
}

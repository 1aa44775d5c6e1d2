/*
 * Holds one database row: a nullable short dbid and its name.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    using System;
    public partial class ch_dvSysDatabases
    {
        public Nullable<short> dbid { get; set; }
        public string name { get; set; }
    }
}

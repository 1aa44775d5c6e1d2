/*
 * Holds one dashboard row with a serial, an id, a description, a nullable parent id, a colour
 * type, answer and execution counts, a host name and question text.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_vwDashboardTempResult
        {
        public long Serial { get; set; }
        public Nullable<int> ColorType { get; set; }
        public long id { get; set; }
        public string description { get; set; }
        public Nullable<long> parentid { get; set; }
        public Nullable<int> AnsCnt { get; set; }
        public Nullable<int> ExeCount { get; set; }
        public string Hostname { get; set; }
        public string QuestionDes { get; set; }
        }
}

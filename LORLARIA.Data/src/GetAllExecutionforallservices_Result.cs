/*
 * Holds one result row: an id with an optional parentid and a description. It also carries a color
 * type, answer and execution counts, a host name and question text.
 */
using System;

namespace LORLARIA.Data
{
    public class GetAllExecutionforallservices_Result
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

/*
 * Holds one sent message row: group, client and project ids, subject, body, send time, sender, a
 * sender delete flag, and client and project names. It has no read or receiver fields.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    using System;
    public partial class CH_dvSentMessage
    {
        public int MessageID { get; set; }
        public Nullable<int> GroupId { get; set; }
        public Nullable<int> ClientId { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public Nullable<System.DateTime> MessageTime { get; set; }
        public Nullable<int> SenderId { get; set; }
        public bool IsSenderDelete { get; set; }
        public string ClientName { get; set; }
        public string ProjectName { get; set; }
    }
}

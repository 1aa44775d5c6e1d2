/*
 * Holds one message row for an employee: group, client, project and sender ids, subject and body,
 * read state, per-side delete flags and display names. Only MessageId, EmployeeId and the three
 * flags are required.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    using System;
    public partial class CH_dvReadorUnreadMessage
    {
        public int MessageId { get; set; }
        public Nullable<int> GroupId { get; set; }
        /// <summary>
        /// The property casing here (projectId, Clientid, subject) differs from CH_dvSentMessage,
        /// so code that copies between the two must match names by hand.
        /// </summary>
        public Nullable<int> projectId { get; set; }
        public Nullable<int> Clientid { get; set; }
        public string subject { get; set; }
        public string Message { get; set; }
        public Nullable<System.DateTime> MessageTime { get; set; }
        public Nullable<int> SenderId { get; set; }
        public bool IsSenderDelete { get; set; }
        public bool IsMessageRead { get; set; }
        public string MessageStatus { get; set; }
        public bool IsReceiverDelete { get; set; }
        public int EmployeeId { get; set; }
        public string ToPerson { get; set; }
        public string ClientName { get; set; }
        public string ProjectName { get; set; }
        public string EmployeeName { get; set; }
        public string UserName { get; set; }
        public string UploadedFile { get; set; }
    }
}

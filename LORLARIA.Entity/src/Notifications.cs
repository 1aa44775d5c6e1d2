/*
 * Records one notification for an employee and device, with a code, reference value, status
 * string, audit fields and a system flag. Message and NotificationMessage are two separate
 * strings, and CreatedUser is a string beside the numeric CreatorUserId; nothing here keeps them
 * in step.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class Notifications
    {
        public long ID { get; set; }
        public Nullable<int> EmployeeId { get; set; }
        public string Message { get; set; }
        public string DeviceID { get; set; }
        public string NotificationCode { get; set; }
        public string ReferenceValue { get; set; }
        public string Status { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<bool> IsSystemNotification { get; set; }
        public string NotificationMessage { get; set; }
        public string CreatedUser { get; set; }
    }
}

/*
 * Holds per-product notification settings: nullable ints for object contact, main contact and
 * inspector, flags for schedule create, reschedule and cancel alerts, and audit fields. Every
 * field except ID is nullable, so an unset value reads null, not false or 0.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class NotificationSetting
    {
        public long ID { get; set; }
        public Nullable<int> ProductId { get; set; }
        public Nullable<int> ObjectContact { get; set; }
        public Nullable<int> ObjectMainContact { get; set; }
        public Nullable<int> Inspector { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiyedBy { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<bool> ScheduleCreateAlert { get; set; }
        public Nullable<bool> ReScheduleAlert { get; set; }
        public Nullable<bool> ScheduleCancelAlert { get; set; }
    }
}

/*
 * Holds one validity rule selected by service type, ID_CH_tblMastNatureza, object type and
 * inspection result, giving an interval type and length, reinspection and close flags, reminder
 * days and audit fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class ValidityDateSetting
    {
        public long ID { get; set; }
        public Nullable<int> ID_CH_tblMastServiceType { get; set; }
        public Nullable<int> ID_CH_tblMastNatureza { get; set; }
        public string ObjectType { get; set; }
        public string InspectionResult { get; set; }
        public string IntervalType { get; set; }
        /// <summary>
        /// Interval and ValidityRemindDays are int? values the class never checks, so zero or
        /// negative numbers pass through unchanged.
        /// </summary>
        public Nullable<int> Interval { get; set; }
        public Nullable<bool> IsReInspection { get; set; }
        public Nullable<bool> IsCloseInspection { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        public string ObjectValidityIntervals { get; set; }
        public Nullable<int> ValidityRemindDays { get; set; }
    }
}

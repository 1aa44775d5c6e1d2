/*
 * Holds one validity rule: nullable service type and nature ids, an inspection result, an interval
 * with its type, reinspection and close flags, a reminder day count, and audit fields.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_ValidityDateSetting
    {
        public long ID { get; set; }
        public Nullable<int> ID_CH_tblMastServiceType { get; set; }
        public Nullable<int> ID_CH_tblMastNatureza { get; set; }
        public string InspectionResult { get; set; }
        public string IntervalType { get; set; }
        /// <summary>
        /// Interval is a bare nullable count, and nothing here ties it to IntervalType.
        /// ObjectValidityIntervals is a separate string.
        /// </summary>
        public Nullable<int> Interval { get; set; }
        /// <summary>
        /// Both flags are nullable, so readers have to treat null apart from false.
        /// </summary>
        public Nullable<bool> IsReInspection { get; set; }
        public Nullable<bool> IsCloseInspection { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string ObjectValidityIntervals { get; set; }
        public Nullable<int> ValidityRemindDays { get; set; }

        public virtual CH_tblMastNatureza CH_tblMastNatureza { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
    }
}

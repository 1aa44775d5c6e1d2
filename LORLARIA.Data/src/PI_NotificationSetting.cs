/*
 * Alert settings for a PI_TblMasterServiceType, made of three nullable bool switches for schedule
 * creation, cancellation and rescheduling alerts.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_NotificationSetting
    {
        public long ID { get; set; }
        public Nullable<int> ID_PI_TblMasterServiceType { get; set; }
        public Nullable<bool> ReScheduleAlert { get; set; }
        public Nullable<bool> ScheduleCancelAlert { get; set; }
        public Nullable<bool> ScheduleCreateAlert { get; set; }
    
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}

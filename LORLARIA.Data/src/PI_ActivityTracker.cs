/*
 * Holds one time-tracking row for a user. It has a required start date and start time, plus
 * optional end, execution, travel, break and total durations, all stored as TimeSpan values. The
 * two virtual properties reach the related CH_tblAgendamentor and PI_LookupValues rows.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_ActivityTracker
    {
        public long ID { get; set; }
        public int UserID { get; set; }
        public Nullable<int> ScheduleID { get; set; }
        public System.DateTime StartDate { get; set; }
        public System.TimeSpan StartTime { get; set; }
        /// <summary>
        /// EndTime and the durations below are nullable, so a row can be saved with them left unset
        /// and filled in later.
        /// </summary>
        public Nullable<System.TimeSpan> EndTime { get; set; }
        public Nullable<System.TimeSpan> ExecutionTime { get; set; }
        public Nullable<System.TimeSpan> TravelTime { get; set; }
        public Nullable<System.TimeSpan> BreakTime { get; set; }
        public string BreakDecription { get; set; }
        public Nullable<System.TimeSpan> TotalTime { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> ID_PI_LookupValues { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
        public virtual PI_LookupValues PI_LookupValues { get; set; }
    }
}

namespace LORLARIA.Entity
{
    using System;

    /// <summary>
    /// A user's scheduled inspection offered for replacement, with its object and times.
    /// </summary>
    public class ScheduleReplacement
    {
        public long ObjectID { get; set; }
        public Nullable<int> ProductID { get; set; }
        public string ObjectTypeDesc { get; set; }
        public Nullable<int> ScheduleID { get; set; }
        public string ScheduleCode { get; set; }
        public string AssetNumber { get; set; }
        public string ParentObject { get; set; }
        /// <summary>
        /// The result code (A, P, F), replaced by its translated text before it is returned.
        /// </summary>
        public string InspectionResult { get; set; }
        public Nullable<DateTime> StartTime { get; set; }
        public Nullable<DateTime> EndTime { get; set; }
    }
}

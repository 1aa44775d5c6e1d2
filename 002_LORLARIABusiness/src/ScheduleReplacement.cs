using System;

namespace LORLARIA.Business
{
    /// <summary>
    /// A schedule shown in the replacement calendar, with its object and translated result.
    /// </summary>
    public class ScheduleReplacement
    {
        public Nullable<long> ObjectID { get; set; }
        public Nullable<long> ProductID { get; set; }
        public string ObjectTypeDesc { get; set; }
        public Nullable<long> ScheduleID { get; set; }
        public string ScheduleCode { get; set; }
        public string AssetNumber { get; set; }
        public string ParentObject { get; set; }
        public string InspectionResult { get; set; }
        public Nullable<DateTime> StartTime { get; set; }
        public Nullable<DateTime> EndTime { get; set; }
    }
}

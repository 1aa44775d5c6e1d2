using System;

namespace LORLARIA.Data
{
    /// <summary>
    /// One scheduled inspection shown on the replacement calendar: the object (ID) with its type,
    /// asset number and parent, the product (ID_CH_tblPLSEQDetGlob), the schedule and its result.
    /// </summary>
    public class GetAllSchedulesForReplacement_Result
    {
        public long ID { get; set; }
        public Nullable<int> ID_CH_tblPLSEQDetGlob { get; set; }
        public string ObjectType { get; set; }
        public Nullable<int> ScheduleID { get; set; }
        public string ScheduleCode { get; set; }
        public string AssetNumber1 { get; set; }
        public string ParentObject { get; set; }
        public string InspectionResult { get; set; }
        public Nullable<DateTime> StartTime { get; set; }
        public Nullable<DateTime> EndTime { get; set; }
    }
}

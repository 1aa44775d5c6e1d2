namespace LORLARIA.Entity
{
    using System;

    /// <summary>
    /// A question's response in a schedule, and the count of negative responses ranked on the
    /// dashboard.
    /// </summary>
    public class NegativeResponseDetails
    {
        public long QuestionID { get; set; }
        public string Question { get; set; }
        public long ScheduleID { get; set; }
        /// <summary>
        /// The response as a boolean string; "1" or "True" is positive.
        /// </summary>
        public string Type { get; set; }
        public DateTime InspectionDate { get; set; }
        public int Count { get; set; }
    }
}

/*
 * Job request record made of a JobType, a Parameter string and a Status string, with nullable
 * request, start and end times. Any of these times is null when no time has been recorded for that
 * stage.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_JOBRunner
    {
        public long ID { get; set; }
        public Nullable<System.DateTime> EndTime { get; set; }
        public string JobType { get; set; }
        public string Parameter { get; set; }
        public Nullable<System.DateTime> RequestTime { get; set; }
        public Nullable<System.DateTime> StartTime { get; set; }
        public string Status { get; set; }
    }
}

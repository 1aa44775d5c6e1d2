/*
 * Holds one timing slot for an agendamentor record: a schedule date and start and end times, each
 * nullable, with AgendamentorId and its navigation.
 */
using System;

namespace LORLARIA.Data
{
    public class CH_tblAgendamentorTimings
    {
        public int AgendamentorTimingsId { get; set; }
        public int AgendamentorId { get; set; }
        public Nullable<System.DateTime> ScheduleDate { get; set; }
        public Nullable<System.DateTime> StartTime { get; set; }
        public Nullable<System.DateTime> EndTime { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
    }
}

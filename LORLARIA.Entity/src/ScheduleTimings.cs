/*
 * Pairs a timing id with its agendamentor id and an optional date, start and end; nothing checks
 * that the end follows the start.
 */
using System;

namespace LORLARIA.Entity
{
    public class ScheduleTimings
    {
        public int AgendamentorTimingsId { get; set; }
        public int AgendamentorId { get; set; }

        public Nullable<System.DateTime> ScheduleDate { get; set; }
        public Nullable<System.DateTime> StartTime { get; set; }
        public Nullable<System.DateTime> EndTime { get; set; }
    }
}

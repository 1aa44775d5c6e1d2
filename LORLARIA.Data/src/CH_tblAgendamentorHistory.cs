/*
 * Holds one history entry for an Agendamentor: the user, technico, object, service, status,
 * schedule date, and start and end times, together with an UpdateDateTime. Only
 * AgendamentorHistoryId is required; every other field, including AgendamentorId, is nullable.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    using System;

    public partial class CH_tblAgendamentorHistory
    {
        public int AgendamentorHistoryId { get; set; }
        public Nullable<int> AgendamentorId { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<int> TechnicoId { get; set; }
        public Nullable<System.DateTime> UpdateDateTime { get; set; }
        public Nullable<int> ProjectObjectId { get; set; }
        public Nullable<int> ProjectServiceId { get; set; }
        public Nullable<int> AgendamentorStatusId { get; set; }
        public Nullable<System.DateTime> ScheduleDate { get; set; }
        public Nullable<System.DateTime> StartTime { get; set; }
        public Nullable<System.DateTime> EndTime { get; set; }
    }
}

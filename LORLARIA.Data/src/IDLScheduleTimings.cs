/*
 * Adds to the CH_tblAgendamentorTimings repository a single timing lookup by schedule id.
 */
using LORLARIA.Entity;


namespace LORLARIA.Data
{
    public interface IDLScheduleTimings : IRepository<CH_tblAgendamentorTimings>
    {
        CH_tblAgendamentorTimings GetScheduleTimingbyScheduleId(long scheduleId);
    }
}

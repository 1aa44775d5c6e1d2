/*
 * Looks up the timing row that belongs to a schedule. Each call opens and disposes its own
 * pidevEntities context.
 */
using LORLARIA.Entity;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace LORLARIA.Data
{
    public class DLScheduleTimings : Repository <CH_tblAgendamentorTimings> ,IDLScheduleTimings
    {
        public CH_tblAgendamentorTimings GetScheduleTimingbyScheduleId(long scheduleId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Returns the first timing row whose AgendamentorId equals the schedule ID, or
                // null when there is none.
                return db.CH_tblAgendamentorTimings.Where(a => a.AgendamentorId == scheduleId).FirstOrDefault();
            }
        }
    }
}

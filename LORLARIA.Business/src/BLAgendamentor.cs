using CH.Business;
using LORLARIA.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    /// <summary>
    /// A technician's appointment (CH_tblAgendamentor) as the schedule checks read it.
    /// </summary>
    public class BLAgendamentor
    {
        /// <summary>
        /// Which appointments of the technician to read: Today reads those that start within the
        /// given window.
        /// </summary>
        public enum ScheduleFilter { Today }

        public int dbAgendamentorId { get; set; }
        public DateTime? dbStartTime { get; set; }
        public DateTime? dbEndTime { get; set; }

        /// <summary>
        /// The technician's timed appointments (start and end time set) that start from fromDate to
        /// toDate (both included).
        /// </summary>
        public List<BLAgendamentor> GetAgendamentorByScheduleFilter(int technicoId, ScheduleFilter filter, DateTime fromDate, DateTime toDate)
        {
            try
            {
                using (pidevEntities context = new pidevEntities())
                {
                    return context.CH_tblAgendamentor
                        .Where(a => a.TechnicoId == technicoId && a.StartTime >= fromDate && a.StartTime <= toDate
                            && a.EndTime != null)
                        .Select(a => new { a.AgendamentorId, a.StartTime, a.EndTime }).ToList()
                        .Select(a => new BLAgendamentor { dbAgendamentorId = a.AgendamentorId, dbStartTime = a.StartTime, dbEndTime = a.EndTime }).ToList();
                }
            }
            catch (WebFaultException<ExceptionContainer> loWcfEx)
            {
                throw loWcfEx;
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "GetAgendamentorByScheduleFilter");
            }
        }
    }
}

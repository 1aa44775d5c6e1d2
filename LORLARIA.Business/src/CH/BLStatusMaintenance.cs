using System;
using System.Linq;
using LORLARIA.Data;

namespace CH.Business
{
    /// <summary>
    /// Moves a schedule (CH_tblAgendamentor) to a status and records the change in the status
    /// history.
    /// </summary>
    public class BLStatusMaintenance
    {
        /// <summary>
        /// Sets the schedule's status and adds a history row for it, with the schedule's project,
        /// object, service and technician. An unknown schedule id changes nothing.
        /// </summary>
        public static void UpdateStatus(int agendamentorId, BLStatusInformation.StatusInformation status)
        {
            CH_tblAgendamentor schedule;
            try
            {
                using (pidevEntities context = new pidevEntities())
                {
                    schedule = context.CH_tblAgendamentor.Where(a => a.AgendamentorId == agendamentorId).FirstOrDefault();
                    if (schedule == null) return;
                    if (schedule.StatusID_PI_StatusInformation != (int)status)
                    {
                        schedule.StatusID_PI_StatusInformation = (int)status;
                        context.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "UpdateStatus");
            }
            BLStatusHistory.InsertStatusHistory(schedule.AgendamentorId, schedule.ProjectId, schedule.ProjectObjectId, schedule.ProjectServiceId, (int)status, DateTime.Now,
                schedule.TechnicoId.GetValueOrDefault(0));
        }
    }
}

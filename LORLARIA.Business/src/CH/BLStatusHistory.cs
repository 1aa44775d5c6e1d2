using System;
using LORLARIA.Data;

namespace CH.Business
{
    /// <summary>
    /// Writes the status history (PI_StatusHistory) of schedules, projects, project objects and
    /// project services.
    /// </summary>
    public class BLStatusHistory
    {
        /// <summary>
        /// Adds one history row with the given status and status date. A technician or service type
        /// of 0 and a requested date of DateTime.MinValue are stored as null.
        /// </summary>
        public static long InsertStatusHistory(int? agendamentorId, int? projectId, int? projectObjectId, int? projectServiceId, int statusId, DateTime statusDate,
            long technicoId = 0, DateTime? requestedDate = null, long piServiceTypeId = 0)
        {
            try
            {
                using (pidevEntities context = new pidevEntities())
                {
                    PI_StatusHistory history = new PI_StatusHistory();
                    history.AgendamentorId_CH_tblAgendamentor = agendamentorId;
                    history.ProjectId_CH_tblProjectBasics = projectId;
                    history.ProjectObjectId_CH_tblProjectObjects = projectObjectId;
                    history.ProjectServiceId_CH_tblProjectServices = projectServiceId;
                    history.StatusID = statusId;
                    history.StatusDate = statusDate;
                    history.RequestedDate = requestedDate == DateTime.MinValue ? null : requestedDate;
                    history.TechnicoId = technicoId > 0 ? (long?)technicoId : null;
                    history.PIServiceTypeId_PI_TblMasterServiceType = piServiceTypeId > 0 ? (long?)piServiceTypeId : null;
                    history.CreatedDate = DateTime.Now;
                    context.PI_StatusHistory.Add(history);
                    context.SaveChanges();
                    return history.Id;
                }
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "InsertStatusHistory");
            }
        }
    }
}

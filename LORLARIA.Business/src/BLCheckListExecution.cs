using CH.Business;
using LORLARIA.Data;
using System;
using System.Linq;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business rules of one checklist execution (the answers given during an inspection).
    /// </summary>
    public class BLCheckListExecution
    {
        /// <summary>
        /// The scale value of the question's scale (PI_TblMastScale.Scale), or null when the
        /// question has no scale or is unknown.
        /// </summary>
        public decimal? GetScaleValueForConfigurationId(long configurationId)
        {
            try
            {
                using (pidevEntities context = new pidevEntities())
                {
                    return context.PI_ChecklistConfiguration.Where(a => a.ID == configurationId)
                        .Select(a => a.PI_TblMastScale.Scale).FirstOrDefault();
                }
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "GetScaleValueForConfigurationId");
            }
        }

        /// <summary>
        /// Once answers are saved for a schedule, a schedule not yet under way (request sent,
        /// pending, scheduled, planned or new) goes in progress, with its project service; a
        /// schedule further on keeps its status.
        /// </summary>
        public void UpdateStatusInformationsforV3(int scheduleId)
        {
            try
            {
                int[] notStarted = {
                    (int)BLStatusInformation.StatusInformation.RequestSent,
                    (int)BLStatusInformation.StatusInformation.Pending,
                    (int)BLStatusInformation.StatusInformation.ScheduledForCurrentSchedule,
                    (int)BLStatusInformation.StatusInformation.Planned,
                    (int)BLStatusInformation.StatusInformation.SCH_NEW };
                int? projectServiceId;
                using (pidevEntities context = new pidevEntities())
                {
                    CH_tblAgendamentor schedule = context.CH_tblAgendamentor.Where(a => a.AgendamentorId == scheduleId).FirstOrDefault();
                    if (schedule == null || !notStarted.Contains(schedule.StatusID_PI_StatusInformation.GetValueOrDefault())) return;
                    projectServiceId = schedule.ProjectServiceId;
                    CH_tblProjectServices service = context.CH_tblProjectServices.Where(a => a.ProjectServiceId == projectServiceId).FirstOrDefault();
                    if (service != null)
                    {
                        service.StatusID_PI_StatusInformation = (int)BLStatusInformation.StatusInformation.InProgess;
                        context.SaveChanges();
                    }
                }
                BLStatusMaintenance.UpdateStatus(scheduleId, BLStatusInformation.StatusInformation.InProgess);
            }
            catch (WebFaultException<ExceptionContainer> loWcfEx)
            {
                throw loWcfEx;
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "UpdateStatusInformationsforV3");
            }
        }
    }
}

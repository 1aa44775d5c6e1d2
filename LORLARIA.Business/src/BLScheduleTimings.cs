/*
 * Stores and removes the single timing row kept per schedule, keyed by the schedule's
 * AgendamentorId. Both methods first look the row up by schedule id through the data layer created
 * in the constructor. From what that lookup returns, they then decide between update and add, or
 * whether to remove.
 */
using CH.Business;
using System;
using System.Collections.Generic;
using LORLARIA.Data;
using LORLARIA.Entity;
using CH.Data;
using PI.Utilities;

using System.ServiceModel.Web;

using PI.TranslationLayer;
using Welmeria = WELMERIA.Utilities;
using System.Drawing.Imaging;

using System.Net.Mail;
using TaskSupport;


namespace LORLARIA.Business
{
    public class BLScheduleTimings : BaseBusiness
    {
        private readonly IDLScheduleTimings _dlScheduleTiming;

        public BLScheduleTimings()
        {
            _dlScheduleTiming = new DLScheduleTimings();
        }
        #region Schedule Timings
        /// <summary>
        /// Upserts the timing row of loData.AgendamentorId: an existing row is overwritten,
        /// otherwise a new one is added. The returned value is the stored row's id.
        /// </summary>
        public int SaveScheduleTimings(int clientId, int languageId, int verticalId, LORLARIA.Entity.ScheduleTimings loData)
        {
            try
            {
                CH_tblAgendamentorTimings tblObj = new CH_tblAgendamentorTimings();
                tblObj = _dlScheduleTiming.GetScheduleTimingbyScheduleId(loData.AgendamentorId);
                // No row yet for this schedule: a fresh object with id 0 steers the branch below
                // to Add instead of Update.
                if (tblObj == null) {
                    tblObj = new CH_tblAgendamentorTimings();
                    tblObj.AgendamentorTimingsId = 0;
                }
                // Set on both paths; for a new row this is what links it to its schedule.
                tblObj.AgendamentorId = loData.AgendamentorId;
                tblObj.ScheduleDate = loData.ScheduleDate;
                tblObj.StartTime = loData.StartTime;
                tblObj.EndTime = loData.EndTime;
                // The choice rests only on the id: a positive AgendamentorTimingsId from the
                // lookup means the row already exists.
                if(tblObj.AgendamentorTimingsId > 0)
                    _dlScheduleTiming.Update(tblObj);
                else
                    _dlScheduleTiming.Add(tblObj);
                return tblObj.AgendamentorTimingsId;
            }
            catch(WebFaultException<ExceptionContainer> ex)
            {
                // Already-built service faults pass through; other exceptions are wrapped with the
                // method name.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveScheduleTimings");
            }
        }

        public bool DeleteScheduleTimingbyScheduleId(long scheduleId)
        {
            try
            {
                // Returns false without touching the data layer for a non-positive id, and false
                // when the schedule has no timing row; true means a row was passed to Remove.
                if (scheduleId > 0)
                {
                    CH_tblAgendamentorTimings tblObj = new CH_tblAgendamentorTimings();
                    tblObj = _dlScheduleTiming.GetScheduleTimingbyScheduleId(scheduleId);
                    if (tblObj == null)
                        return false;
                    _dlScheduleTiming.Remove(tblObj);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteScheduleTimingbyScheduleId");
            }
        }
        #endregion
    }
}

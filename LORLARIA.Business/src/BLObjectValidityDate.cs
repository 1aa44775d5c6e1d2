using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business layer over the validity dates of objects per checklist (PI_ObjectValidityDate),
    /// each tied to the schedule that set it and to the next inspection.
    /// </summary>
    public class BLObjectValidityDate
    {
        readonly IDLObjectValidityDate _dlObjectValidityDate;

        public BLObjectValidityDate()
        {
            _dlObjectValidityDate = new DLObjectValidityDate();
        }

        /// <summary>
        /// Stores a new validity record and returns its id.
        /// </summary>
        public long SaveObjectValidityDate(PI_ObjectValidityDate loData)
        {
            try
            {
                _dlObjectValidityDate.Add(loData);
                return loData.ID;
            }
            catch (WebFaultException<ExceptionContainer> loWcfEx)
            {
                throw loWcfEx;
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "SaveObjectValidityDate");
            }
        }

        public ObjectValidity GetObjectValidityDateByScheduleID(long scheduleId)
        {
            try
            {
                return _dlObjectValidityDate.GetObjectValidityDateByScheduleID(scheduleId);
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "GetObjectValidityDateByScheduleID");
            }
        }

        /// <summary>
        /// Links the next inspection to the validity record of the schedule; returns the record's
        /// id, or 0 when the schedule has none.
        /// </summary>
        public long UpdateNextInspectionbyScheduleID(long scheduleId, int nextScheduleId)
        {
            try
            {
                return _dlObjectValidityDate.UpdateNextInspectionbyScheduleID(scheduleId, nextScheduleId);
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "UpdateNextInspectionbyScheduleID");
            }
        }

        /// <summary>
        /// Rewrites the validity date of the schedule's record; returns the record's id, or 0 when
        /// the schedule has none.
        /// </summary>
        public long UpdateObjectValidityDatebyScheduleID(long scheduleId, DateTime validityDate)
        {
            try
            {
                return _dlObjectValidityDate.UpdateObjectValidityDatebyScheduleID(scheduleId, validityDate);
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "UpdateObjectValidityDatebyScheduleID");
            }
        }
    }
}

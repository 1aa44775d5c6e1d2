using LORLARIA.Entity;
using System;

namespace LORLARIA.Data
{
    /// <summary>
    /// ObjectValidityDate DataLayer.
    /// </summary>
    public interface IDLObjectValidityDate : IRepository<PI_ObjectValidityDate>
    {
        /// <summary>
        /// ObjectValidityDate by scheduleID
        /// </summary>
        /// <param name="ScheduleID">scheduleID</param>
        /// <returns>ObjectValidity</returns>
        ObjectValidity GetObjectValidityDateByScheduleID(long ScheduleID);

        /// <summary>
        /// Update ObjectValidityDate using ScheduleID
        /// </summary>
        /// <param name="ScheduleID">scheduleID</param>
        /// <param name="ValidityDate">validityDate</param>
        /// <returns>Update Result</returns>
        long UpdateObjectValidityDatebyScheduleID(long ScheduleID, DateTime ValidityDate);

        /// <summary>
        /// NextInspection by scheduleID
        /// </summary>
        /// <param name="ScheduleID">scheduleID</param>
        /// <param name="NextScheduleID">NextScheduleID</param>
        /// <returns>Update Result</returns>
        long UpdateNextInspectionbyScheduleID(long ScheduleID, int NextScheduleID);
    }
}

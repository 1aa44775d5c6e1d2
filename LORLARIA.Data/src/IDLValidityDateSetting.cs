/*
 * Repository contract for PI_ValidityDateSetting. It offers paged and full reads per CheckListID,
 * a fetch by id, a uniqueness test, and a lookup by the CheckListID, ObjectId and InspectionResult
 * triple. It also reads schedules across a date range and updates one schedule's start and end
 * times.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLValidityDateSetting : IRepository<PI_ValidityDateSetting>
    {
        /// <summary>
        /// RecordCount is by ref, so the caller passes an initialized long that can receive the
        /// total beside the page.
        /// </summary>
        List<LORLARIA.Entity.ValidityDateSetting> GetPagingValiditySetting(string Search, int jtStartIndex, int jtPageSize, string jtSorting, int CheckListID, ref long RecordCount);
        List<LORLARIA.Entity.ValidityDateSetting> GetAllValiditySetting(int CheckListID);
        PI_ValidityDateSetting GetValiditySettingByID(long ID);
        /// <summary>
        /// Takes the same triple as GetValiditySettingBySchedule, plus the record's own Id.
        /// </summary>
        bool CheckAlreadyExists(long Id, int CheckListID, int ObjectId, string InspectionResult);
        LORLARIA.Entity.ValidityDateSetting GetValiditySettingBySchedule(int CheckListID, int ObjectId, string InspectionResult);
        /// <summary>
        /// UserId holds one inspector id or several separated by commas.
        /// </summary>
        List<GetAllSchedulesForReplacement_Result> GetAllSchedulesForReplacement(string UserId, DateTime StartDate, DateTime EndDate);
        bool UpdateSchedule(int scheduleId, DateTime startTime, DateTime endTime);
    }
}

/*
 * Declares data access for CH_tblAgendamentor schedules: lookups by id, project, service or code,
 * row and pin number helpers, and insert. It also covers status and timing updates, unlocking,
 * closing and hold changes, deletes of related records by schedule id, and lookups of product,
 * notification and attribute family. Ids appear as int, long and their nullable forms across
 * members, so callers may need casts between them.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
namespace LORLARIA.Data
{
    public interface IDLSchedule : IRepository<CH_tblAgendamentor>
    {
        /// <summary>
        /// id is nullable, so a caller may pass null.
        /// </summary>
        CH_tblAgendamentor GetSchedulebyId(long? id);

        List<CH_tblAgendamentor> GetBulkSchedulebyId(List<long> ids);

        long GetMaximumRowNo(int projectObjectId);

        /// <summary>
        /// The highest map pin number of a schedule and of the schedules made under it.
        /// </summary>
        int GetMaximumPinNumber(int AgendamentorId);

        List<CH_tblAgendamentor> GetAgendamentorsByProjectId(int ProjectId);

        string GetProjectObjectCode(int projectObjectId);


        List<CH_tblAgendamentor> GetScheduleByServiceID(int ProjectServiceID);

        long InsertData(CH_tblAgendamentor objData);

        void DeleteScheduleTimings(long ScheduleID);

        /// <summary>
        /// Despite its name, this returns an int rather than schedules.
        /// </summary>
        int GetScheduleByProjectID(int ProjectID);

        int GetChecklistByScheduleId(long pkId);

        void DeleteInspectionAssetsbyScheduleID(int ScheduleID);

        void DeleteInspImportDetailsbyScheduleID(int ScheduleID);

        void DeleteNotificationLogsbyScheduleID(int ScheduleID);

        bool ValidateReferenceNumber(string refNo, long ID, string refColumnName);

        /// <summary>
        /// Takes the schedule date and separate from and to times, and reports the outcome as a
        /// bool.
        /// </summary>
        bool UpdateUnScheduledStatus(int ScheduleId, int TechnicoId, int StatusId, DateTime scheduleDate, DateTime fromtime, DateTime toTime);

        string getLockedByUser(int? UserID);

        bool UnlockInspectionByScheduleID(int ScheduleId);

        bool UpdateChecklist(int ProjectServiceId, int ChecklistId);

        void CloseInspection(long ScheduleID, int UserID);

        void UpdateInspectorComments(long ScheduleID, string Comment);

        /// <summary>
        /// Returns List&lt;Object&gt;, so callers must cast each item before using it.
        /// </summary>
        List<Object> GetEvents(long ClientId, long VerticalID, DateTime StartDate, DateTime EndDate);

        void UpdateSchduleTiming(int SchduleID, int TechnicoId, DateTime ScheduleDate, DateTime EndTime, int UserId);

        void UpdateObjectandTiming(int SchduleID, int ObjectId, DateTime ScheduleDate, DateTime EndTime, int UserId);

        QuickInspectionInfo GetQuickInspectionInfo(int SchduleID);

        List<UnscheduleInspection> GetUnscheduledInspectionList(long ClientID);

        int GetProductIdbyProjectID(int ProjectID);

        PI_NotificationSetting GetNotificationDetails(int? productID);

        int? GetProductID(int? ProjectId);

        List<ProjectBasics> GetIDs(int? scheduleId);

        List<int> GetScheduleIds(int ScheduleId, int ProjectId);

        long GetAttributeFamilyId(int projectId, int scheduleId);

        /// <summary>
        /// Returns int?, so a caller must handle null.
        /// </summary>
        int? GetParentAgendamentor(string agendamentorCode, int userID, int clientId);

        bool IsDisagreeInspection(int clientId, int parentScheduleId);

        /// <summary>
        /// The caller supplies modifiedDate.
        /// </summary>
        bool UpdateHoldCloneInspection(int userId, int agendamentorId, bool onHold, DateTime modifiedDate);
    }
}

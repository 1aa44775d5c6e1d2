/*
 * Declares the data-layer contract for PI_ChecklistExecution records: lookups by execution id and
 * by schedule id, insert and update that each return a long, and a bool check over schedule,
 * observation text, inspection date, checklist and technician result.
 */
namespace LORLARIA.Data
{
    using System;

    /// <summary>
    /// Contains all DL functions of Check LIst Execution
    /// </summary>
    public interface IDLCheckListExecution : IRepository<PI_ChecklistExecution>
    {
        PI_ChecklistExecution GetChecklistExecutionbyID(long ID);
        PI_ChecklistExecution GetChecklistExecutionbyScheduleID(long ID);
        long InsertData(PI_ChecklistExecution objData);
        long UpdateData(PI_ChecklistExecution objData);
        bool CheckChangeInObservationDateOrStatus(int scheduleId, string observation, DateTime inspectionDate, int checklistId, string technicianResult);
    }
}

using System;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// Class having data layer methods of checklist execution
    /// </summary>
    public class DLCheckListExecution:Repository<PI_ChecklistExecution>,IDLCheckListExecution
    {
        /// <summary>
        /// Method to get checklist execution by ID
        /// </summary>
        /// <param name="ID">Checklist execution id</param>
        /// <returns>Checklist execution details</returns>
        public PI_ChecklistExecution GetChecklistExecutionbyID(long ID)
        {
            // Returns null when no execution has this ID. The entity is detached once the context
            // is disposed.
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_ChecklistExecution.Where(CE => CE.ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Method to get checklist execution by schedule id
        /// </summary>
        /// <param name="ID">Schdule id</param>
        /// <returns>Checklist execution details</returns>
        public PI_ChecklistExecution GetChecklistExecutionbyScheduleID(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // No ordering is applied, so if several executions share a schedule, which one is
                // returned is not fixed.
                return context.PI_ChecklistExecution.Where(CE => CE.AgendamentorId_CH_tblAgendamentor == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Method to insert checklist execution details into database
        /// </summary>
        /// <param name="objData">Checklist execution object</param>
        /// <returns>Newly inserted checklist execution ID</returns>
        public long InsertData(PI_ChecklistExecution objData)
        {
            // Add saves immediately, so ID holds the generated key by the time it is returned.
            Add(objData);
            return objData.ID;
        }

        /// <summary>
        /// Method to update checklist execution details in database
        /// </summary>
        /// <param name="objData">Checklist execution object</param>
        /// <returns>Checklist execution ID</returns>
        public long UpdateData(PI_ChecklistExecution objData)
        {
            Update(objData);
            return objData.ID;
        }

        /// <summary>
        /// Method to check if observation / inspection date / result is updated in schedule
        /// </summary>
        /// <param name="scheduleId">Schedule id</param>
        /// <param name="observation">Observation on schedule</param>
        /// <param name="inspectionDate">Inspection date of schedule</param>
        /// <param name="checklistId">Checklist id</param>
        /// <returns>True / False</returns>
        public bool CheckChangeInObservationDateOrStatus(int scheduleId, string observation, DateTime inspectionDate, int checklistId, string technicianResult)
        {
            using (pidevEntities context = new pidevEntities())
            {
                bool isResultChanged = false;
                // The result type of the checklist's product decides the check below.
                string serviceTypeResult = (from P in context.PI_TblMasterServiceType
                                            join C in context.CH_tblMastserviceType on P.PIServiceTypeId equals C.PIServiceTypeId
                                            where C.ServiceTypeId == checklistId
                                            select P.ResultType).FirstOrDefault();

                var execution = context.PI_ChecklistExecution.Where(CE => CE.AgendamentorId_CH_tblAgendamentor == scheduleId).FirstOrDefault();
                if (execution != null)
                {
                    // The technician result is only compared when the result type is "M".
                    if (serviceTypeResult == "M" && execution.Result != technicianResult)
                    {
                        isResultChanged = true;
                    }
                    
                    // Observation is compared exactly, so null and empty string count as
                    // different. The date is compared including its time part.
                    if (execution.Observations != observation || execution.InspectionDate != inspectionDate)
                        isResultChanged = true;
                }
                
                // Returns false when the schedule has no execution.
                return isResultChanged;
            }
        }
    }
}

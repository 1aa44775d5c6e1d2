/*
 * Holds one comment on an AgendamentorId together with its text, creation time and schedule code.
 * It has nullable fields for both an external user (ID and name) and an employee ID.
 */
using System;

namespace LORLARIA.Entity
{
    public class InspectionComments
    {
        public long Id { get; set; }
        public int AgendamentorId { get; set; }
        public long? Id_PI_ExternalUsers { get; set; }
        public int? EmployeeID_Ch_EmployeeBasics { get; set; }
        public string ExternalUserName { get; set; }
        public string Comments { get; set; }
        public DateTime CreationDate { get; set; }
        public string ScheduleCode { get; set; }
    }
}

/*
 * Assigns an employee to a PI_BPMActivitiesExecution through a plain EmployeeId, with no employee
 * navigation property, unlike the supervisor rows. Its audit fields start with lower-case letters.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_BPMActivitiesExecutionUsers
    {
        public long ID { get; set; }
        public Nullable<long> ID_PI_BPMActivitiesExecution { get; set; }
        public Nullable<int> EmployeeId { get; set; }
        public Nullable<int> createdUserId { get; set; }
        public Nullable<System.DateTime> createdDate { get; set; }
    
        public virtual PI_BPMActivitiesExecution PI_BPMActivitiesExecution { get; set; }
    }
}

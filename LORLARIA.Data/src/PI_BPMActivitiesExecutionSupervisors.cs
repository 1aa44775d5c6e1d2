/*
 * Assigns one CH_tblEmployeeBasics employee as supervisor of one PI_BPMActivitiesExecution. Both
 * keys are nullable, so a row can lack either side.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_BPMActivitiesExecutionSupervisors
    {
        public long ID { get; set; }
        public Nullable<long> ID_PI_BPMActivitiesExecution { get; set; }
        public Nullable<int> EmployeeId_CH_tblEmployeeBasics { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual PI_BPMActivitiesExecution PI_BPMActivitiesExecution { get; set; }
    }
}

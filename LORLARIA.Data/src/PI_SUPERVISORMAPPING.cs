/*
 * Holds an ImmediateSupervisorID and an EmployeeId_CH_tblEmployeeBasics, both required ints, with
 * nullable audit fields and an optional ID_PI_Entity. Only the employee id has an object property
 * here.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_SUPERVISORMAPPING
    {
        public int Id { get; set; }
        public int ImmediateSupervisorID { get; set; }
        public int EmployeeId_CH_tblEmployeeBasics { get; set; }
        public Nullable<int> CreateUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ID_PI_Entity { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
    }
    
}

/*
 * Associates an employee with a service through nullable ids, with two differently typed
 * service-type navigations and an IsDefault flag. The flag is Nullable<bool>, so null is a third
 * state beside true and false, and nothing here limits how many rows carry it.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_tblEmployeeServices
    {
        public int EmployeeServicesId { get; set; }
        public Nullable<int> EmployeeId { get; set; }
        public Nullable<int> ServiceId { get; set; }
        public Nullable<int> ID_PI_TblMasterServiceType { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        public Nullable<int> ServiceTypeId_CH_tblMastServiceType { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
    }
}

/*
 * Checklist management record keyed by a long ID; its other seven members are virtual navigations
 * to an employee, a natureza, two service-type tables, an economic activity, a request type and a
 * vertical.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ChecklistManagement
    {
        public long ID { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual CH_tblMastNatureza CH_tblMastNatureza { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual PI_EconomicActivities PI_EconomicActivities { get; set; }
        public virtual PI_RequestType PI_RequestType { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
        public virtual Vertical Vertical { get; set; }
    }
}

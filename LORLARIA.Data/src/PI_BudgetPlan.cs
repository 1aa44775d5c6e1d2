/*
 * Budget plan with commission plan text, an export file name, an optional ERP flag, a Quarter kept
 * as text beside a nullable Year, and three virtual navigations.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_BudgetPlan
    {
        public long ID { get; set; }
        public string CommisionPlan { get; set; }
        /// <summary>
        /// Three states: true, false, or null when unset.
        /// </summary>
        public Nullable<bool> ERPIntegration { get; set; }
        public string ExportFileName { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        /// <summary>
        /// Quarter is free text while Year is numeric, and neither is checked here.
        /// </summary>
        public string Quarter { get; set; }
        public Nullable<int> Year { get; set; }
    
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}

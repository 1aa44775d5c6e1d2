/*
 * Links an employee record to a region through nullable ids and matching navigation references,
 * and carries a separate nullable designation id. Any of the three ids may be null.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_tblEmployeeRegions
    {
        public int EmployeeRegionId { get; set; }
        public Nullable<int> EmployeeId { get; set; }
        public Nullable<int> RegionId { get; set; }
        public Nullable<int> DesignationId_CH_tblMastDesignation { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual CH_tblMastRegions CH_tblMastRegions { get; set; }
    }
}

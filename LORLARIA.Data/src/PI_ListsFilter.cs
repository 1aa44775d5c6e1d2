/*
 * Saved filter entity: a FilterName owned by a CH_tblEmployeeBasics employee and attached by id to
 * a PI_Lists row; both ids are nullable.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ListsFilter
    {
        public long ID { get; set; }
        public Nullable<int> EmployeeId_CH_tblEmployeeBasics { get; set; }
        public string FilterName { get; set; }
        public Nullable<long> ID_PI_Lists { get; set; }
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
    }
}

/*
 * Records whether one grid column, named by GridCode and ColumnName, is visible. It is tied to an
 * external user or an employee through nullable keys and their navigation properties.
 */
using System;

namespace LORLARIA.Data
{
    public class GridColumn
    {
        public long ID { get; set; }
        public string GridCode { get; set; }
        public string ColumnName { get; set; }
        public Nullable<bool> Visible { get; set; }
        public Nullable<long> Id_PI_ExternalUsers { get; set; }
        public Nullable<int> EmployeeId_CH_tblEmployeeBasics { get; set; }
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual PI_ExternalUsers PI_ExternalUsers { get; set; }
    }
}

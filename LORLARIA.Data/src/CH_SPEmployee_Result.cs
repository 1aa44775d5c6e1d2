/*
 * Holds one employee dashboard row: nullable employee and designation ids, plus a description and
 * a count stored as text.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    using System;

    public partial class CH_SPEmployee_Result
    {
        public Nullable<int> EmployeeId { get; set; }
        public Nullable<int> DesignationId { get; set; }
        public string DashboardDiscription { get; set; }
        public string DashboardCount { get; set; }
    }
}

/*
 * Entity assigning an employee to a business vertical, with a default page, a dashboard date
 * filter and an optional WELMERIA_UI reference; every key is nullable, so each link may be absent.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class BUSINESSVERTICALUSER
    {
        public long ID { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public Nullable<int> EmployeeId_ch_tblEmployeeBasics { get; set; }
        public Nullable<long> Defaultpage { get; set; }
        public Nullable<int> DashboardDateFilter { get; set; }
        /// <summary>
        /// This is the foreign key for the WELMERIA_UI navigation property.
        /// </summary>
        public Nullable<long> ID_WELMERIA_UI_CP { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual WELMERIA_UI WELMERIA_UI { get; set; }
    }
}

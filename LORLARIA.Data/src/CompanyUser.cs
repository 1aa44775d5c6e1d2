/*
 * Row joining an employee and a client by required integer keys, with an optional WELMERIA_UI key
 * and creation audit fields. Each key has its own navigation reference, while the row's own ID is
 * a long.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CompanyUser
    {
        /// <summary>
        /// Links an employee to a client. The ID_WELMERIA_UI link is optional.
        /// </summary>
        public long ID { get; set; }
        public int EmployeeId_CH_tblEmployeeBasics { get; set; }
        public int ClientID_CH_tblClientBasic { get; set; }
        public Nullable<long> ID_WELMERIA_UI { get; set; }
        public Nullable<int> CreatorUserID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
        public virtual WELMERIA_UI WELMERIA_UI { get; set; }
    }
    
}

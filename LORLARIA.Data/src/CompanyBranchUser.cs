/*
 * Ties an employee to a client address through two required keys with matching navigation
 * references. Only creation is recorded, through an optional creator user ID and date.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CompanyBranchUser
    {
        public int ID { get; set; }
        public int EmployeeId_CH_tblEmployeeBasics { get; set; }
        public int ClientAddressId_CH_tblClientAddress { get; set; }
        public Nullable<int> CreatorUserID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
    
        public virtual CH_tblClientAddress CH_tblClientAddress { get; set; }
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
    }
    
}

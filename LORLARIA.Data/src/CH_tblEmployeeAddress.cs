/*
 * Plain data holder for one employee address, with text address parts, numeric Country, State and
 * City values, and a link to the owning employee record.
 */
using System;

namespace LORLARIA.Data
{
    using System;
    
    /// <summary>
    /// Address of an employee; EmployeeId is nullable, so an address may exist without its
    /// CH_tblEmployeeBasics row.
    /// </summary>
    public class CH_tblEmployeeAddress
    {
        public int EmployeeAddressId { get; set; }
        public Nullable<int> EmployeeId { get; set; }
        public string Address { get; set; }
        public string Localidade { get; set; }
        public string Conselho { get; set; }
        public string Distrito { get; set; }
        public string CodigoPostal { get; set; }
        public string ADDRESS1 { get; set; }
        public string ADDRESS2 { get; set; }
        public string ADDRESS3 { get; set; }
        /// <summary>
        /// Country, State and City hold numbers rather than names, and each may be left null.
        /// </summary>
        public Nullable<long> Country { get; set; }
        public Nullable<long> State { get; set; }
        public Nullable<long> City { get; set; }
        public string Zip_P_CODE { get; set; }
        public string Source_SIGN_URL { get; set; }
    
        /// <summary>
        /// Virtual, so a derived type can override how the linked employee is supplied.
        /// </summary>
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
    }
}

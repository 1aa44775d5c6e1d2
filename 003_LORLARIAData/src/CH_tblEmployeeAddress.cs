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
    
        public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }
    }
}

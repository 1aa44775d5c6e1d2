/*
 * Flat employee row with code, name, address, login name, sex and optional designation, region and
 * service keys; EmployeeId is the only required numeric key, and IsTecnico is a plain bool that is
 * never null.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_dvEmployeeDetails
    {
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string Address { get; set; }
        public string Localidade { get; set; }
        public string CodigoPostal { get; set; }
        public bool IsTecnico { get; set; }
        public string UserName { get; set; }
        public Nullable<int> DesignationId { get; set; }
        public string Sex { get; set; }
        public Nullable<int> RegionId { get; set; }
        public Nullable<int> ServiceId { get; set; }
        public int EmployeeId { get; set; }
    }
}

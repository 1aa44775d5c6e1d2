/*
 * Holds one row pairing an employee id and name with a user group id and two string fields.
 */
namespace LORLARIA.Data
{
    public partial class udp_GetUserEntityProductLookUp_Result
    {
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public long ID_PI_UserGroup { get; set; }
        public string EntityList { get; set; }
        public string ProductList { get; set; }
    }
}

/*
 * Pairs an enterprise ID with an employee ID under its own Id.
 */
namespace LORLARIA.Data
{
    public class EnterpriseUser
    {
        // Properties
        public int Id { get; set; }
        public int EnterpriseId { get; set; }
        public int EmployeeId { get; set; }
    }
}

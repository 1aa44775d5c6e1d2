/*
 * Carries a named saved filter as plain properties; its list and employee links are nullable.
 */
namespace LORLARIA.Entity.DashBoard
{
    public class ListsFilter
    {
        public long ID { get; set; }
        public long? ID_PI_Lists { get; set; }
        public int? EmployeeId_CH_tblEmployeeBasics { get; set; }
        public string FilterName { get; set; }
    }
}

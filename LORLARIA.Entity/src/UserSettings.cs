/*
 * Holds one employee-services row with two optional int service type keys.
 */
namespace LORLARIA.Entity 
{
    public class UserSettings
    {
        public int EmployeeServicesId { get; set; }

        public int? ID_PI_TblMasterServiceType { get; set; }

        public int? ServiceTypeId_CH_tblMastServiceType { get; set; }
    }
}

/*
 * Adds to the PI_EmployeeAccessLevels repository a lookup, a description lookup and a delete, all
 * three keyed by user id and business vertical id.
 */
using LORLARIA.Entity;


namespace LORLARIA.Data
{
    public interface IDLUserAccessLevel : IRepository<PI_EmployeeAccessLevels>
    {
        PI_EmployeeAccessLevels GetAccessLevelByUserID(int UserID, long BusinessVerticalId);
        string GetAccessLevelDescriptionByUserID(int UserID, long BusinessVerticalId);
        int DeleteAccessLevelByUserID(int UserID, long BusinessVerticalId);
    }
}

/*
 * Declares the repository for PI_LicenseInfo with a read keyed by an int user id, plus insert and
 * UpdatetData, each returning a long.
 */
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public interface IDLLicenseInfo : IRepository<PI_LicenseInfo>
    {
        PI_LicenseInfo GetLicenseInfobyEmployeeID(int UserID);
        long InsertData(PI_LicenseInfo objdata);
        long UpdatetData(PI_LicenseInfo objdata);

    }
}

using LORLARIA.Entity;
using System;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// Repository for licence details, looked up by employee.
    /// </summary>
    public class DLLicenseInfo : Repository<PI_LicenseInfo>, IDLLicenseInfo
    {
        /// <summary>
        /// Function to get License Information based on User ID.
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public PI_LicenseInfo GetLicenseInfobyEmployeeID(int UserID)
        {
            try
            {
                using (pidevEntities DataEntities = new pidevEntities())
                {

                    // If several rows exist for the employee, only the first one returned is used.
                    // When there is none, the result is null.
                    PI_LicenseInfo objLicenseInfo = DataEntities.PI_LicenseInfo.Where(LI => LI.EmployeeId_CH_tblEmployeeBasics == UserID).FirstOrDefault();

                    return objLicenseInfo;
                }
            }
            catch(Exception ex)
            {
                // Rethrowing with "throw ex" resets the exception's stack trace to this line.
                throw ex;
            }

        }

        /// <summary>
        /// Function to insert LicenseInfo
        /// </summary>
        /// <param name="objdata"></param>
        /// <returns></returns>
        public long InsertData(PI_LicenseInfo objdata)
        {
            // The returned ID is the new key only once Add has saved.
            Add(objdata);
            return objdata.ID;
        }

        /// <summary>
        /// Function to update LicenseInfo
        /// </summary>
        /// <param name="objdata"></param>
        /// <returns></returns>
        public long UpdatetData(PI_LicenseInfo objdata)
        {
            Update(objdata);
            return objdata.ID;
        }
    }
}

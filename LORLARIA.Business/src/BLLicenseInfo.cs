/*
 * Maps employee license records between the data-layer entity PI_LicenseInfo and the
 * UserLicenseInfo business object, reading one record by employee ID and saving one by insert or
 * update. Both methods go through a single DLLicenseInfo built in the constructor. Each rethrows a
 * WebFaultException<ExceptionContainer> unchanged and wraps any other exception with
 * ExceptionContainer.PIException, tagged with the method name.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    public class BLLicenseInfo : BaseBusiness
    {
        #region Variables
        /// <summary>
        /// Data-access object created once per instance; every read and write of this class goes
        /// through it.
        /// </summary>
        private readonly IDLLicenseInfo _IDLLicenseInfo;
        #endregion

        #region Constructor
        public BLLicenseInfo()
        {
            _IDLLicenseInfo = new DLLicenseInfo();
        }
        #endregion
        #region Public Methods
        public UserLicenseInfo GetUserLicenseInfoByUserID(int ID)
        {

            try
            {
                // Created before the lookup so that an employee with no license record yields an
                // empty UserLicenseInfo rather than null.
                UserLicenseInfo obj = new UserLicenseInfo();
                PI_LicenseInfo oEntity = _IDLLicenseInfo.GetLicenseInfobyEmployeeID(ID);
                if (oEntity != null)
                {
                    obj.ID = oEntity.ID;
                    // The entity's employee key becomes UserID here, and SaveLicenseInfo maps
                    // UserID back onto the same entity field.
                    obj.UserID = oEntity.EmployeeId_CH_tblEmployeeBasics;
                    obj.License = oEntity.License;
                    obj.LicenseNumber = oEntity.LicenseNumber;
                    obj.ValidFrom = oEntity.ValidFrom;
                    obj.ValidThru = oEntity.ValidThru;
                    obj.CreateUserId = oEntity.CreateUserId;
                    obj.ModifiedUserId = oEntity.ModifiedUserId;
                    obj.CreationDate = oEntity.CreationDate;
                    obj.ModifiedDate = oEntity.ModifiedDate;

                }
                return obj;
            }
            catch (WebFaultException<ExceptionContainer> exec)
            {
                throw exec;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetUserLicenseInfoByUserID");
            }
        }
        public long SaveLicenseInfo(UserLicenseInfo obj)
        {
            try
            {

                // A UserID of zero or less saves nothing and returns 0.
                if (obj.UserID > 0)
                {
                    PI_LicenseInfo objLicenseInfo = new PI_LicenseInfo();
                    objLicenseInfo.ID = obj.ID;
                    objLicenseInfo.EmployeeId_CH_tblEmployeeBasics = obj.UserID;
                    objLicenseInfo.License = obj.License;
                    objLicenseInfo.LicenseNumber = obj.LicenseNumber;
                    objLicenseInfo.ValidFrom = obj.ValidFrom;
                    objLicenseInfo.ValidThru = obj.ValidThru;
                  
                    
                    // An ID above zero is treated as an existing row and updated; zero or a
                    // negative ID is inserted. The data layer's return value is passed straight
                    // back.
                    if (objLicenseInfo.ID > 0)
                    {
                        return _IDLLicenseInfo.UpdatetData(objLicenseInfo);
                    }
                    else
                    {
                       return  _IDLLicenseInfo.InsertData(objLicenseInfo);
                    }
               }
                return 0;
            }
            catch (WebFaultException<ExceptionContainer> exec)
            {
                throw exec;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveLicenseInfo");
            }
        }
        #endregion
    }
}

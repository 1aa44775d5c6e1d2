/*
 * Saves one employee address by copying the address fields from UserDetails into a
 * CH_tblEmployeeAddress entity, then inserting or updating it through a DLUserAddress built in the
 * constructor. Exceptions other than WebFaultException<ExceptionContainer> are wrapped by
 * ExceptionContainer.PIException under the method name.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer;
using System;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    public class BLUserAddress : BaseBusiness
    {
        #region Variables
        private readonly IDLEmployeeAddress _DLUserAddress;
        #endregion

        #region Constructor
        public BLUserAddress()
        {
            _DLUserAddress = new DLUserAddress();
        }
        #endregion

        #region Public Methods
        #region User Address

        /// <summary>
        /// when edit/update the user and add/edit address details
        /// </summary>
        public int SaveUserAddress(UserDetails obj)
        {
            try
            {
                CH_tblEmployeeAddress cEntity = new CH_tblEmployeeAddress();
                cEntity.EmployeeAddressId=obj.UserAddressID;
                cEntity.Address=obj.Address;
                // Postal code, county, district and location map onto CodigoPostal, Conselho,
                // Distrito and Localidade.
                cEntity.CodigoPostal=obj.PostalCode;
                cEntity.Conselho=obj.County;
                cEntity.Distrito=obj.District;
                cEntity.EmployeeId=obj.UserID;
                cEntity.Localidade=obj.Location;


              
                // An address ID of 0 marks a new address; any other value, negatives included,
                // goes to update. The data layer's return value replaces EmployeeAddressId and is
                // what the method returns.
                if (cEntity.EmployeeAddressId==0)
                {
                    cEntity.EmployeeAddressId = _DLUserAddress.InsertData(cEntity);
                }
                else
                {
                    cEntity.EmployeeAddressId = _DLUserAddress.UpdateData(cEntity);
                }
                return cEntity.EmployeeAddressId;
            }
            catch (WebFaultException<ExceptionContainer> exec)
            {
                throw exec;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveUserAddress");
            }
        }
        #endregion
        #endregion
    }
}

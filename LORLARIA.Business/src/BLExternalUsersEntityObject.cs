using LORLARIA.Data;
using System;
using System.ServiceModel.Web;
using CH.Business;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business layer for the links between external users and the entities and objects they
    /// may see.
    /// </summary>
    public class BLExternalUsersEntityObject
    {
        #region Declarations
        private readonly IDLExternalUsers_Entity_Object _dlExternalUsersEntityObject;
        #endregion Declarations

        #region Constructor
        public BLExternalUsersEntityObject()
        {
            _dlExternalUsersEntityObject = new DLExternalUsersEntityObject();
        }
        #endregion

        /// <summary>
        /// Deletes the user links of the entity, when the entity is deleted.
        /// </summary>
        public bool DeleteExternalUsersEntityWhenEntityDelete(long entityID)
        {
            try
            {
                return _dlExternalUsersEntityObject.DeleteExternalUsersEntityWhenEntityDelete(entityID);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteExternalUsersEntityWhenEntityDelete");
            }
        }

        /// <summary>
        /// Deletes the user links of the object (establishment), when the object is deleted.
        /// </summary>
        public bool DeleteExternalUserEntityObjectWhenObjectDelete(long establishmentID)
        {
            try
            {
                return _dlExternalUsersEntityObject.DeleteExternalUsersObjectWhenObjectDelete(establishmentID);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteExternalUserEntityObjectWhenObjectDelete");
            }
        }
    }
}

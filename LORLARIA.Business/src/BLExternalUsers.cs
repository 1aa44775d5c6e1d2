using LORLARIA.Data;
using System;
using System.ServiceModel.Web;
using CH.Business;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business layer for the external (portal) users of entities and establishments.
    /// </summary>
    public class BLExternalUsers
    {
        #region Declarations
        private readonly IDLExternalUsers _dlExternalUsers;
        #endregion Declarations

        #region Constructor
        public BLExternalUsers()
        {
            _dlExternalUsers = new DLExternalUsers();
        }
        #endregion

        /// <summary>
        /// Counts the external users of this client that already hold the email.
        /// </summary>
        public int CheckDuplicateEmailForEntityRegistration(string email, int clientId)
        {
            try
            {
                return _dlExternalUsers.CheckDuplicateEmailForEntityRegistration(email, clientId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckDuplicateEmailForEntityRegistration");
            }
        }

        /// <summary>
        /// Deletes the external users that belong to the entity, when the entity is deleted.
        /// </summary>
        public bool DeleteExternalUsersEntityWhenEntityDelete(long entityID)
        {
            try
            {
                return _dlExternalUsers.DeleteExternalUsersEntityWhenEntityDelete(entityID);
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
    }
}

/*
 * Stores service tokens issued to callers, together with the user name or app type, the caller IP
 * address and the creation time, and updates a stored token by stamping its modified date. Every
 * write goes through one IDLServiceToken created in the constructor. SaveServiceToken first checks
 * the user name and password through BLUsers and stores nothing if the check fails. The feedback
 * and SSO variants store the token directly. Each step is written to the trace log.
 */
using LORLARIA.Data;
using LORLARIA.Data.Users;
using WELMERIA.Utilities;
using System;

namespace LORLARIA.Business
{
    public class BLServiceToken
    {
        #region Variables

        /// <summary>
        /// Shared data-access object that every method uses to insert, look up and update tokens.
        /// </summary>
        private readonly IDLServiceToken _IDLUserToken;

        #endregion

        #region Constructor

        public BLServiceToken()
        {
            _IDLUserToken = new DLServiceToken();
        }

        #endregion

        #region Service Token
        public bool SaveServiceToken(string userName, string password, string token, string ipAddress)
        {
            try
            {
                Logger.TraceLog("Service Token User Name: " + userName + " IP Address: " + ipAddress, "SaveServiceToken");

                BLUsers bLUsers = new BLUsers();
                // If BLUsers does not accept the credentials, the call returns false and no token
                // row is written.
                if (!bLUsers.CheckUserExistsOrNot(userName, password))
                {
                    Logger.TraceLog("Service Token Failed", "SaveServiceToken");
                    return false;
                }

                ServiceToken objUsers = new ServiceToken();
                objUsers.Token = token;
                objUsers.UserName = userName;
                objUsers.IpAddress = ipAddress;
                // The creation time is local server time taken from DateTime.Now.
                objUsers.CreatedDate = DateTime.Now;
                _IDLUserToken.InsertData(objUsers);

                Logger.TraceLog("Service Token Success", "SaveServiceToken");
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool SaveFeedbackServiceToken(string Apptype, string token, string ipAddress)
        {
            try
            {
                Logger.TraceLog("Service Token App Type: " + Apptype + " IP Address: " + ipAddress, "SaveServiceToken");

                BLUsers bLUsers = new BLUsers();

                ServiceToken objUsers = new ServiceToken();
                objUsers.Token = token;
                // The app type is stored in the UserName field, so feedback tokens are saved with
                // the same entity shape as user tokens.
                objUsers.UserName = Apptype;
                objUsers.IpAddress = ipAddress;
                objUsers.CreatedDate = DateTime.Now;
                _IDLUserToken.InsertData(objUsers);

                Logger.TraceLog("Service Token Success", "SaveServiceToken");
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool SaveServiceTokenSSO(string userName, string password, string token, string ipAddress)
        {
            try
            {
                Logger.TraceLog("Service Token User Name: " + userName + " IP Address: " + ipAddress, "SaveServiceToken");

                // No credential check happens here; the token is stored under the given user name
                // as it stands.
                ServiceToken objUsers = new ServiceToken();
                objUsers.Token = token;
                objUsers.UserName = userName;
                objUsers.IpAddress = ipAddress;
                objUsers.CreatedDate = DateTime.Now;
                _IDLUserToken.InsertData(objUsers);

                Logger.TraceLog("Service Token Success", "SaveServiceTokenSSO");
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Plain pass-through to the data layer, with no logging and no exception handling.
        /// </summary>
        public bool CheckServiceTokenAvailableOrNot(string token)
        {
            return _IDLUserToken.CheckServiceTokenAvailableOrNot(token);
        }
        public bool UpdateServiceToken(string token)
        {
            try
            {
                // Loads the stored token by its value so that only ModifiedDate changes before the
                // row is written back.
                ServiceToken objST = _IDLUserToken.getServiceToken(token);
                objST.ModifiedDate = DateTime.Now;
                // Success means UpdateData reported a result greater than zero. Any other result
                // logs a failure and returns false.
                if (_IDLUserToken.UpdateData(objST) > 0)
                {
                    Logger.TraceLog("Service Token Update Success", "UpdateServiceToken");
                    return true;
                }
                else
                {
                    Logger.TraceLog("Service Token Update Failed", "UpdateServiceToken");
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}

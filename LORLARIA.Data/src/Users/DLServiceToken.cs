using LORLARIA.Data.Users;
using LORLARIA.Entity;
using System;
using System.Linq;

namespace LORLARIA.Data.Users
{
    public class DLServiceToken : Repository<ServiceToken>, IDLServiceToken
    {

        /// <summary>
        /// Insert the service Token
        /// </summary>
        /// <param name="objData">Service Token Object</param>
        /// <returns>Response: returns Service Token ID</returns>
        public long InsertData(ServiceToken objData)
        {
            // The returned ID is whatever objData.ID holds once Add has run, so callers get the
            // key only if Add fills it in.
            Add(objData);
            return objData.ID;
        }

        /// <summary>
        /// Verify whether the service Token exists.
        /// </summary>
        /// <param name="token">Token</param>
        /// <returns>true/false. If token exists returns true. If not returns false</returns>
        public Boolean CheckServiceTokenAvailableOrNot(String token)
        {
            using (pidevEntities pIdevEntities = new pidevEntities())
            {
                // Matching is by exact equality on Token, so one match or several duplicates both
                // make the method return true.
                var tokenInfo = pIdevEntities.ServiceTokens.Where(s => s.Token == token);
                if (tokenInfo != null && tokenInfo.Count() > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Get the service token data
        /// </summary>
        /// <param name="token">Token</param>
        /// <returns>Service Token data</returns>
        public ServiceToken getServiceToken(String token)
        {
            using (pidevEntities pIdevEntities = new pidevEntities())
            {
                // Returns null when no token matches. The entity comes back after its context is
                // disposed, so it is detached when the caller sees it.
                return pIdevEntities.ServiceTokens.Where(s => s.Token == token).FirstOrDefault();
            }
        }

        /// <summary>
        /// Updates the service token
        /// </summary>
        /// <param name="objData">Service Token Object</param>
        /// <returns>Response: returns Service Token ID</returns>
        public long UpdateData(ServiceToken objData)
        {
            // The returned ID is simply the one on the object passed in; Update does not change
            // which record is addressed.
            Update(objData);
            return objData.ID;
        }

    }
}

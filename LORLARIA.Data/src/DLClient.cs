using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// Class DLClient implements Repository functions to perform 
    /// Database logic for Client
    /// </summary>
    public class DLClient : Repository<CH_tblClientBasic>, IDLClient
    {
        /// <summary>
        /// Check if client have access to a module identified by code
        /// </summary>
        /// <param name="clientId">client id</param>
        /// <param name="Code">module code</param>
        /// <returns>true if the module is enabled for the client</returns>
        public bool IsModuleEnabled(int clientId, string Code)
        {
            using (var pm = new pidevEntities())
            {
                // Any matching module row, including duplicates, counts as enabled; the Code
                // comparison follows the database collation.
                if ((pm.Modules.Where(a => a.ClientID_CH_tblClientBasic == clientId && a.Code == Code).Count()) > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// to get the Enterprise based on Id
        /// </summary>
        /// <param name="clientId">client id</param>
        /// <returns>Enterprise details</returns>
        public CH_tblClientBasic GetEnterprisebyId(long clientId)
        {
            using (var pm = new pidevEntities())
            {
                // Returns null when no client has this id.
                return pm.CH_tblClientBasic.Where(a => a.ClientID == clientId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns ClientId
        /// </summary>
        /// <param name="clientCode">Client Code</param>
        /// <returns>ClientId</returns>
        public int GetClientId(string clientCode)
        {
            using (var pm = new pidevEntities())
            {
                // Both sides are lower-cased so the match ignores case, and a null clientCode
                // becomes a null comparison that matches nothing, giving 0.
                return pm.CH_tblClientBasic.Where(a => a.ClientCode.ToLower() == clientCode.ToLower()).Select(a => a.ClientID).FirstOrDefault();
            }
        }
    }
}

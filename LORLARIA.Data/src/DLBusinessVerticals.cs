using System.Linq;
using LORLARIA.Entity;
namespace LORLARIA.Data
{
    /// <summary>
    /// Class DLBusinessVerticals implements Repository functions to perform 
    /// Database logic for BusinessVerticals
    /// </summary>
    public class DLBusinessVerticals : Repository<BUSINESSVERTICAL>, IDLBusinessVerticals
    {
        /// <summary>
        /// Fetched BusinessVerticalID using client id and vertical id.
        /// </summary>
        /// <param name="clientId">client id</param>
        /// <param name="verticalId">vertical id</param>
        /// <returns>BusinessVerticalID</returns>
        public long GetBusinessVerticalId(int clientId, long verticalId)
        {
            // Each call opens its own context and disposes it on return, so nothing is shared
            // across calls and the result holds no open connection.
            using (var pm = new pidevEntities())
            {
                // Returns 0 when no row matches the client and vertical pair; with several
                // matches, the row taken is unspecified because there is no OrderBy.
                return pm.BUSINESSVERTICALS.Where(BV => BV.ID_CLIENTBASIC == clientId && BV.ID_VERTICALS == verticalId).Select(BV => BV.ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Return BusinessVertical object using clientId and Vertical Id.
        /// </summary>
        /// <param name="clientId">clientId</param>
        /// <param name="verticalId">verticalId</param>
        /// <returns>BusinessVerticals</returns>
        public BUSINESSVERTICAL GetBusinessVertical(int clientId, long verticalId)
        {
            // The entity is read inside a disposed context, so its navigation properties cannot be
            // lazy-loaded after return.
            using (var pm = new pidevEntities())
            {
                return pm.BUSINESSVERTICALS.Where(BV => BV.ID_CLIENTBASIC == clientId && BV.ID_VERTICALS == verticalId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Fetched Vertical Id using client id.
        /// </summary>
        /// <param name="clientId">client id</param>        
        /// <returns>Vertical Id</returns>
        public long GetVerticalId(int clientId)
        {
            using (var pm = new pidevEntities())
            {
                // A client with several verticals yields an arbitrary one of them, and a client
                // with none yields 0.
                return pm.BUSINESSVERTICALS.Where(BV => BV.ID_CLIENTBASIC == clientId).Select(BV => BV.ID_VERTICALS).FirstOrDefault();
            }
        }

        /// <summary>
        /// Return BusinessVerticals object using clientId and Vertical Id
        /// </summary>
        /// <param name="clientId">clientId</param>
        /// <param name="verticalId">verticalId</param>
        /// <returns>Business Verticals</returns>
        public BusinessVerticals GetBusinessVerticalsByID(int clientId, long verticalId)
        {
            using (var pm = new pidevEntities())
            {
                // Projecting straight into BusinessVerticals builds the object in the query, so
                // only these ten columns are read and no tracked entity escapes the context.
                return pm.BUSINESSVERTICALS.Where(BV => BV.ID_CLIENTBASIC == clientId && BV.ID_VERTICALS == verticalId)
                    .Select(BV => new BusinessVerticals
                    {
                        ID = BV.ID,
                        ID_CLIENTBASIC = BV.ID_CLIENTBASIC,
                        ID_VERTICALS = BV.ID_VERTICALS,
                        IsActive = BV.IsActive,
                        IsScannerEnable = BV.IsScannerEnable,
                        LicenseType = BV.LicenseType,
                        LicenseKey = BV.LicenseKey,
                        QRScanner = BV.QRScanner,
                        LPRScanner = BV.LPRScanner,
                        PortalLink = BV.PortalLink
                    })
                   .FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets ClientId by License Key
        /// </summary>
        /// <param name="licenseKey">License Key</param>
        /// <returns>Long</returns>
        public long GetClientIdByLicenseKey(string licenseKey)
        {
            using (var pm = new pidevEntities())
            {
                // A null or unmatched key gives 0; a key shared by several rows returns one
                // unordered client.
                return pm.BUSINESSVERTICALS.Where(BV => BV.LicenseKey == licenseKey)
                    .Select(BV => BV.ID_CLIENTBASIC).FirstOrDefault();
            }
        }
    }
}

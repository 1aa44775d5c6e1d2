/*
 * Two repository contracts, one for business verticals and one for the users attached to them.
 * Each extends IRepository with its own entity type, so callers get the shared repository members
 * plus the lookups listed here. Neither interface holds state or requires an order of calls; all
 * behaviour comes from the class that implements it.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System.Data.Common;
using System.Transactions;
using System.Data.Entity;

namespace LORLARIA.Data
{
    #region Business Verticals

    public interface IDLBusinessVerticals : IRepository<BUSINESSVERTICAL>
    {
        long GetBusinessVerticalId(int clientId, long verticalId);
        BUSINESSVERTICAL GetBusinessVertical(int clientId, long verticalId);
        long GetVerticalId(int clientId);
        BusinessVerticals GetBusinessVerticalsByID(int clientId, long verticalId);
        
        long GetClientIdByLicenseKey(string licenseKey);
    }

    #endregion

    #region Business Vertical Users

    public interface IDLBusinessVerticalUsers : IRepository<BUSINESSVERTICALUSER>
    {
        BUSINESSVERTICALUSER GetBusinessVerticalUserbyUserID(int UserID, long businessverticalId);
        long InsertData(BUSINESSVERTICALUSER objData);
        long UpdateData(BUSINESSVERTICALUSER objData);
        long DeleteData(int UserID, long businessverticalId);
    }
    #endregion
}

/*
 * Declares read-only lookups over CH_tblClientBasic keyed by an int client id, returning strings,
 * a bool, an enterprise settings record or a details list.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public interface IDLClientBasics : IRepository<CH_tblClientBasic>
    {
        string GetClientTimeZonebyClientID(int ClientID);
        string GetClientCodebyClientID(int ClientID);
        string GetClientCulturebyClientID(int ClientID);
        string GetClientNameByClientId(int clientId);
        bool CheckNifValidationExists(int clientId);
        PI_EnterpriseSettings GetEnterpriseInfo(int ClientID);
        /// <summary>
        /// Passes RecordCount by ref although the call takes no start index or page size.
        /// </summary>
        List<EnterpriseDetails> GetEnterpriseDetails(int UserId,int EmployeeID, ref long RecordCount);
        CH_tblClientBasic GetClientDetails(int clientId);
    }
}

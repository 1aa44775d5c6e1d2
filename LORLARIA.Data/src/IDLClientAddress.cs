/*
 * Declares the data-layer contract for CH_tblClientAddress records together with client-level
 * lookups: a paged address list that writes RecordCount back through ref, address lookups,
 * vertical, language and home-screen lists as Lookup items, vertical activation, and language save
 * and delete. Results come back as entity records, Lookup lists, CustomerLanguage or
 * BUSINESSVERTICAL lists, or bool flags.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public interface IDLClientAddress : IRepository<CH_tblClientAddress>
    {
        List<CH_tblClientAddress> GetEnterpriseAddressList(int clientId, string searchText, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        CH_tblClientAddress GetAddressbyClientAddressId(int clientAddressId);
        CH_tblClientAddress GetMainAddressbyClientId(int clientId);
        List<Lookup> GetEnterpriseVertical(int ClientId);
        /// <summary>
        /// Both activation methods take the same parameters, including a database name string, and
        /// return bool.
        /// </summary>
        bool ActivateFranchiseeVertical(string databaseName, int clientId, int verticalId, int languageId, int userId);
        bool ActivateGeneralVertical(string databaseName, int clientId, int verticalId, int languageId, int userId);
        int CheckClientVerticalExists(int clientId, int verticalId);
        List<Lookup> GetLanguages();
        /// <summary>
        /// ui_Type is a long, while the client and user ids are int.
        /// </summary>
        List<Lookup> GetEnterpriseHomeScreens(int ClientId,long ui_Type, int UserId);
        bool SaveLanguage(int language, int clientId);
        CH_tblClientBasic GetClientDetails(int clientId);
        List<CustomerLanguage> GetCustomerLanguages(int clientId);
        List<BUSINESSVERTICAL> GetScannerTypes(int clientId);
        bool DeleteCustomerLanguages(int clientId);
    }
}

/*
 * Declares client lookups over CH_tblClientBasic: a module flag by client and code, a record by
 * id, and an id by code.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace LORLARIA.Data
{
   public interface IDLClient : IRepository<CH_tblClientBasic>
    {
        bool IsModuleEnabled(int clientId, string Code);
        CH_tblClientBasic GetEnterprisebyId(long clientId);
        int GetClientId(string clientCode);
    }
}

/*
 * Declares the data-layer contract for PI_EnterpriseAPI records: a list per client as
 * EnterpriseAPI objects, a lookup by id and an update returning long.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;
    /// <summary>
    /// DL Interface for EnterpriseAPI
    /// </summary>
    public interface IDLEnterpriseAPI : IRepository<PI_EnterpriseAPI>
    {
        List<LORLARIA.Entity.EnterpriseAPI> GetEnterpriseAPI(int clientID);
        PI_EnterpriseAPI GetEnterpriseValues(long enterpriseId);
        long UpdateEnterpriseApi(PI_EnterpriseAPI obj);
    }
}

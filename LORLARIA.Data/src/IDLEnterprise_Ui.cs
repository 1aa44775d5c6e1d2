/*
 * Declares the data-layer contract for Enterprise_UI records keyed by business id, service id and
 * UI type.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;

   public interface IDLEnterprise_Ui:IRepository<Enterprise_UI>
    {
       bool IsMenuExistByProductbyId(long businessId, int piServiceId, string UiType);

       long IsnertEnterpriseUi(Enterprise_UI obj);

       /// <summary>
       /// Takes the record along with the UI type, business id and service id, and returns a long.
       /// </summary>
       long UpdateEnterpriseUi(Enterprise_UI enterprise_UI, string UiType, long businessId, int piServiceId);
       /// <summary>
       /// Returns nullable longs for the given service id.
       /// </summary>
       List<long?> GetIdsFromEnterPrise_UI(int piServiceId);
       void DeleteEnterpriseUI(int piServiceId);
    }
}

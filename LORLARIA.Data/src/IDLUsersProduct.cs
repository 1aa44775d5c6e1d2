/*
 * Repository contract for CH_tblEmployeeServices. It reads products by user or team, deletes in
 * bulk by user, inserts and deletes single rows, and grants product access from six int ids.
 */
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLUsersProduct : IRepository<CH_tblEmployeeServices>
    {
        List<CH_tblEmployeeServices> GetProductsByUserID(int UserID);
        /// <summary>
        /// Returns PI_UserGroupProduct rows rather than the repository's own entity type.
        /// </summary>
        List<PI_UserGroupProduct> GetProductsByTeamID(int TeamID);
        List<CH_tblEmployeeServices> GetUsersDefaultProductChecklist(int UserID);
        int DeleteAllProductsBuUserID(int UserID);
        int InsertData(CH_tblEmployeeServices objData);
        bool ProvideProductAccessToUser(int userId, int verticalId, int languageId, int clientId, int businessverticalsID, int PIServiceTypeId);
        int DeleteUserProductbyProductId(int ID);
    }
}

/*
 * Extends the PI_TblCorrectiveActions repository with a paged listing filtered by product, group
 * and group type, a duplicate check and a lookup by id.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLPICorrectiveActions : IRepository<PI_TblCorrectiveActions>
    {
        /// <summary>
        /// RecordCount is passed by ref, so the caller must assign it before the call.
        /// </summary>
        List<LORLARIA.Entity.CorrectiveActions> GetAllCorrectiveActionsPaging(int productId, int CorrectiveActionGroupId, string GroupType, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        int CheckDuplicationCorrectiveActions(string description, int Id_PI_CorrectiveActionsGroup, int ID);
        PI_TblCorrectiveActions GetCorrectiveActions(long Id);
    }
}

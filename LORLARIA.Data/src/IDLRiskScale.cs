/*
 * Adds to the PI_TblMastScale repository lookup, insert, update and delete of scales, a
 * client-scoped paged listing, and a duplicate check by client, id and description.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLRiskScale : IRepository<PI_TblMastScale>
    {
        PI_TblMastScale GetRiskScalebyID(long scaleId);
        List<PI_TblMastScale> GetAllRiskScalePaging(int clientId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(PI_TblMastScale objRiskScale);
        long UpdateData(PI_TblMastScale objRiskScale);
        void DeleteRiskScale(long scaleId);
        int CheckDuplicateRecords(int ClientID, long ID, string Description);
    }
}

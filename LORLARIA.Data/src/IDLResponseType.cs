/*
 * Adds to the PI_TblMastTypes repository a lookup by int id, a paged listing filtered by an
 * optional business vertical, a duplicate check, and dependency checks in checklist configuration
 * and execution details.
 */
using LORLARIA.Entity;

using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLResponseType : IRepository<PI_TblMastTypes>
    {
        PI_TblMastTypes GetResponseTypebyID(int ID);

        List<ResponseType> GetAllResponseTypePaging(Int64? BusinessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        int CheckDuplicateRecords(int ID, long BusinessVerticalID, string Description);

        int CheckDependencyRecordsInChecklistConfiguration(int ID);
        int CheckDependencyRecordsInChecklistExecutionDetails(int ID);
    }
}

/*
 * Adds to the PI_QuaterlyObjectiveDetails repository a lookup by id, an insert, a paged listing
 * keyed by an id, a delete, and a dependency check by establishment.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLQuarterlyObjectiveImportDetail : IRepository<PI_QuaterlyObjectiveDetails>
    {
        PI_QuaterlyObjectiveDetails GetQuarterlyObjectiveImportDetailbyID(long ID);
        long InsertData(PI_QuaterlyObjectiveDetails objQuarterlyObjective);
        /// <summary>
        /// The listing takes no sort argument, and recordcount is ref.
        /// </summary>
        List<PI_QuaterlyObjectiveDetails> GetImportDetailsPaging(long ID, string Search, int jtStartIndex, int jtPageSize, ref long recordcount);
        bool DeleteQuarterlyObjectiveDetails(long ID);
        int CheckDependencyRecordsWhenObjectDeleted(long establishmentID);
    }
}

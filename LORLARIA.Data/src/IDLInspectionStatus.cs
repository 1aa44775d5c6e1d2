/*
 * Declares the repository for PI_StatusInformation with a read by int id, a paged list scoped to a
 * business vertical, and a duplicate-description check.
 */
using System.Collections.Generic;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public interface IDLInspectionStatus : IRepository<PI_StatusInformation>
    {
        PI_StatusInformation GetInspectionStatusbyID(int ID);

        List<PI_StatusInformation> GetAllInspectionStatusPaging(long businessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);

        /// <summary>
        /// businessVerticalId is nullable here, while the paged list above takes a non-nullable
        /// long.
        /// </summary>
        int CheckDuplicateDescription(int ID, long? businessVerticalId, string InspectionStatusDescription);

    }
}

/*
 * Data contract for PI_TblObservationDetails: a bool check by id, the list item strings of one
 * observation, and an insert returning a long.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLObservationDetails : IRepository<PI_TblObservationDetails>
    {
        bool GetObservationDetailsByID(long ID);

        List<string> GetListItemsByObservationId(long parentId);

        long InsertData(PI_TblObservationDetails objObservationDetails);
    }
}

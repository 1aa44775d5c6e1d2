/*
 * Declares the repository for PI_ListsFilterDetails with an existence count and delete by list id,
 * a bulk insert, a read of favourite filter conditions, and a delete of a user filter.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLListsFilterDetails : IRepository<PI_ListsFilterDetails>
    {

        int GetListFilterExists(long ListID);
        void DeleteFilterDetails(long ListID);

        /// <summary>
        /// The whole list goes in one call, and the result is a bool, not an id.
        /// </summary>
        bool InsertList(List<PI_ListsFilterDetails> objData);

       List<LORLARIA.Entity.DashBoard.FilterCondition> GetMyFavoriteConditions(int filterID);

        bool DeleteUserFavFilter(long filterId);
    }
}

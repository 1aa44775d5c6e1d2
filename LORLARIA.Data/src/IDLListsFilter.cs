/*
 * Declares the repository for PI_ListsFilter with a read by id, insert and update returning a
 * long, and a duplicate filter-name check within a list code.
 */
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public interface IDLListsFilter : IRepository<PI_ListsFilter>
    {
        PI_ListsFilter GetListByID(long id);

        long InsertList(PI_ListsFilter objData);

        long UpdateList(PI_ListsFilter objData);

        bool CheckforDuplicationFilterNames(string ListCode, string filterName);
    }
}

/*
 * Data contract for PI_ObjectCategory over IRepository: paged listing with search and sort, fetch
 * by id, insert, update, delete, and duplicate and dependency checks.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLObjectCategory : IRepository<PI_ObjectCategory>
    {
        PI_ObjectCategory GetCategorybyID(long ID);
        /// <summary>
        /// Takes no client id, so this signature gives no client filter.
        /// </summary>
        List<PI_ObjectCategory> GetAllObjectCategoryPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(PI_ObjectCategory objCategory);
        long UpdateData(PI_ObjectCategory objCategory);
        void DeleteCategory(long ID);
        int CheckDuplicateRecord(long ID, string Description);
        int CheckDependencyRecord(long ID);
    }
}

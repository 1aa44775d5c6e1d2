/*
 * Data contract for PI_ObjectSubCategory over IRepository, with the same operations as the
 * category contract but tied to a parent category.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLObjectSubCategory : IRepository<PI_ObjectSubCategory>
    {
        PI_ObjectSubCategory GetSubCategorybyID(long ID);
        /// <summary>
        /// ID_ObjectCategory narrows the paged list to one parent category.
        /// </summary>
        List<PI_ObjectSubCategory> GetAllObjectSubCategoryPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, long ID_ObjectCategory, ref long RecordCount);
        long InsertData(PI_ObjectSubCategory objCategory);
        long UpdateData(PI_ObjectSubCategory objCategory);
        void DeleteCategory(long ID);
        /// <summary>
        /// Unlike the category duplicate check, this one also takes a ParentID.
        /// </summary>
        int CheckDuplicateRecord(long ParentID, long ID, string Description);
        int CheckDependencyRecord(long ID);
    }
}

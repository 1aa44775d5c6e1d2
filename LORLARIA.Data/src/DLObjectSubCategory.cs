/*
 * Follows the same shape as the category data layer, but for object subcategories, each tied to a
 * parent category through ID_PI_ObjectCategory. Listing and duplicate checks only consider rows
 * under one parent. The dependency check looks at checklist execution details instead of child
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CH.Business.Masters;

namespace LORLARIA.Data
{
    public class DLObjectSubCategory : Repository<PI_ObjectSubCategory>, IDLObjectSubCategory
    {
        public PI_ObjectSubCategory GetSubCategorybyID(long ID)
        {
            using (var context = new pidevEntities())
            {
                return context.PI_ObjectSubCategory.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Only rows whose ID_PI_ObjectCategory equals ID_ObjectCategory are loaded. Filtering,
        /// sorting and paging then run in memory, with RecordCount set from the filtered list
        /// before Skip and Take.
        /// </summary>
        public List<PI_ObjectSubCategory> GetAllObjectSubCategoryPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, long ID_ObjectCategory, ref long RecordCount)
        {
            using (var context = new pidevEntities())
            {
                List<PI_ObjectSubCategory> EntJM = context.PI_ObjectSubCategory.Select(i => i).Where(i => i.ID_PI_ObjectCategory == ID_ObjectCategory).OrderBy(i => i.Description).ToList();

                // Search must be non-null. A blank value means no filter; any other value is a
                // case-insensitive substring match on Description.
                if (Search.Trim() != string.Empty)
                {
                    EntJM = EntJM.Where(a => a.Description.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }

                // An unrecognised or null jtSorting value sorts ascending by Description.
                switch (jtSorting)
                {
                    case "Description ASC":
                        EntJM = EntJM.OrderBy(a => a.Description).ToList();
                        break;

                    case "Description DESC":
                        EntJM = EntJM.OrderByDescending(a => a.Description).ToList();
                        break;

                    default:
                        EntJM = EntJM.OrderBy(a => a.Description).ToList();
                        break;
                }
                RecordCount = EntJM.Count();
                return EntJM.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        public long InsertData(PI_ObjectSubCategory objCategory)
        {
            Add(objCategory);
            // Returns whatever ID the entity holds once the inherited Add returns.
            return objCategory.ID;
        }

        public long UpdateData(PI_ObjectSubCategory objCategory)
        {
            Update(objCategory);
            return objCategory.ID;
        }

        public void DeleteCategory(long ID)
        {
            PI_ObjectSubCategory delobjCategory = new PI_ObjectSubCategory();
            using (var context = new pidevEntities())
            {
                // The entity is fetched in a context that is disposed before Remove is called with
                // it.
                delobjCategory = context.PI_ObjectSubCategory.Where(l => l.ID == ID).FirstOrDefault();
            }
            Remove(delobjCategory);
        }

        public int CheckDuplicateRecord(long ParentID, long ID, string Description)
        {
            using (var context = new pidevEntities())
            {
                // The name only has to be unique within ParentID, ignoring case, and the row with
                // ID itself is skipped. Two parents may therefore each hold a subcategory with the
                // same Description.
                return context.PI_ObjectSubCategory.Where(l => l.ID_PI_ObjectCategory == ParentID && l.Description.ToLower() == Description.ToLower() && l.ID != ID).Count();
            }
        }

        public int CheckDependencyRecord(long ID)
        {
            using (var context = new pidevEntities())
            {
                // A nonzero count means checklist execution details still reference this
                // subcategory.
                return context.PI_ChecklistExecutionDetails.Where(l => l.ID_PI_ObjectSubCategory == ID).Count();
            }
        }
    }
}

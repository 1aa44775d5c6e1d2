/*
 * Reads, pages, adds, updates and deletes object categories, and runs the duplicate and
 * child-count checks used before saves and deletes. Reads open a short-lived pidevEntities context
 * per call and materialise results before it is disposed. Writes go through the inherited
 * Repository Add, Update and Remove.
 */
using CH.Business.Masters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLObjectCategory : Repository<PI_ObjectCategory>, IDLObjectCategory
    {
        public PI_ObjectCategory GetCategorybyID(long ID)
        {
            using (var context = new pidevEntities())
            {
                return context.PI_ObjectCategory.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Loads every category ordered by Description, then filters, sorts and pages in memory.
        /// RecordCount gets the filtered total before paging, so with 25 matches, jtStartIndex 10
        /// and jtPageSize 10, it returns items 11 to 20 and RecordCount 25.
        /// </summary>
        public List<PI_ObjectCategory> GetAllObjectCategoryPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (var context = new pidevEntities())
            {
                List<PI_ObjectCategory> EntJM = context.PI_ObjectCategory.OrderBy(a => a.Description).ToList();

                // Search must be non-null. An empty or whitespace-only value skips the filter; any
                // other value is matched as a case-insensitive substring of Description.
                if (Search.Trim() != string.Empty)
                {
                    EntJM = EntJM.Where(a => a.Description.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }

                // Only these two exact jtSorting strings are recognised; any other value,
                // including null, falls back to ascending Description.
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

        public long InsertData(PI_ObjectCategory objCategory)
        {
            Add(objCategory);
            // Returns whatever ID the entity holds once the inherited Add returns.
            return objCategory.ID;
        }

        public long UpdateData(PI_ObjectCategory objCategory)
        {
            Update(objCategory);
            return objCategory.ID;
        }

        public void DeleteCategory(long ID)
        {
            PI_ObjectCategory delobjCategory = new PI_ObjectCategory();
            using (var context = new pidevEntities())
            {
                // The row is read in its own context, which is disposed before Remove receives the
                // entity.
                delobjCategory = context.PI_ObjectCategory.Where(l => l.ID == ID).FirstOrDefault();
            }
            Remove(delobjCategory);
        }

        public int CheckDuplicateRecord(long ID, string Description)
        {
            using (var context = new pidevEntities())
            {
                // The match ignores case and excludes the row with the given ID, so saving a
                // category under its own name returns 0.
                return context.PI_ObjectCategory.Where(l => l.Description.ToLower() == Description.ToLower() && l.ID != ID).Count();
            }
        }

        public int CheckDependencyRecord(long ID)
        {
            using (var context = new pidevEntities())
            {
                // A nonzero count means subcategories still point at this category.
                return context.PI_ObjectSubCategory.Where(l => l.ID_PI_ObjectCategory == ID).Count();
            }
        }
    }
}

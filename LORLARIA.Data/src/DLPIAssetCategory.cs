/*
 * Repository for asset categories scoped to a business vertical. It offers lookup by ID, a
 * searched, sorted and paged listing for a grid, and insert, update and delete through the
 * inherited Repository members. Two counts let a caller check before saving or deleting: code or
 * description clashes, and asset rows that still reference a category. Each query opens its own
 * pidevEntities context and disposes it before returning.
 */
using CH.Business.BusinessComponent;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LORLARIA.Entity;


namespace LORLARIA.Data
{
    public class DLPIAssetCategory : Repository<PI_AssetCategory>, IDLPIAssetCategory
    {
        public PI_AssetCategory GetAssetCategorybyID(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_AssetCategory.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Loads every category of the vertical into memory and filters and sorts there;
        /// RecordCount receives the total after the search filter and before paging, so the grid
        /// can work out page counts.
        /// </summary>
        public List<PI_AssetCategory> GetAllAssetCategoryPaging(long? BusinessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var obj = context.PI_AssetCategory.Where(a => a.ID_BusinessVerticals == BusinessVerticalId).OrderBy(a => a.Description).ToList();
                // A null, empty or whitespace-only Search skips filtering; otherwise Description
                // or Code must contain it, ignoring case.
                if (Search != null && Search.Trim() != "")
                {
                    obj = obj.Where(a => a.Description.ToLower().Contains(Search.ToLower()) || a.Code.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }
                // A null or unknown jtSorting falls back to Description ascending.
                switch (jtSorting)
                {
                    case "Description ASC":
                        obj = obj.OrderBy(a => a.Description).ToList();
                        break;
                    case "Description DESC":
                        obj = obj.OrderByDescending(a => a.Description).ToList();
                        break;
                    case "Code ASC":
                        obj = obj.OrderBy(a => a.Code).ToList();
                        break;
                    case "Code DESC":
                        obj = obj.OrderByDescending(a => a.Code).ToList();
                        break;
                    default:
                        obj = obj.OrderBy(a => a.Description).ToList();
                        break;
                }

                RecordCount = obj.Count();
                // For example jtStartIndex 20 and jtPageSize 10 return the 21st to 30th rows of
                // the sorted list; a start past the end gives an empty list.
                return (obj.Skip(jtStartIndex).Take(jtPageSize).ToList());
            }
        }
        public long InsertData(PI_AssetCategory objAssetCategory)
        {
            Add(objAssetCategory);
            return objAssetCategory.ID;
        }
        public long UpdateData(PI_AssetCategory objAssetCategory)
        {
            Update(objAssetCategory);
            return objAssetCategory.ID;
        }
        /// <summary>
        /// The row is read in a context that is disposed before Remove runs; if no row has this ID,
        /// null is passed to Remove.
        /// </summary>
        public void DeleteAssetCategory(long ID)
        {
            var obj = new PI_AssetCategory();
            using (pidevEntities context = new pidevEntities())
            {
                obj = context.PI_AssetCategory.Where(l => l.ID == ID).FirstOrDefault();
            }
            Remove(obj);
        }
        /// <summary>
        /// Counts rows other than ID whose Code or Description equals the given ones ignoring case;
        /// any nonzero result means a clash, and an ID that matches no row compares against every
        /// row.
        /// </summary>
        public int CheckDuplicateRecords(long ID, string Code, string Description)
        {
            using (var context = new pidevEntities())
            {
                return context.PI_AssetCategory.Where(a => a.ID != ID && (a.Code.ToLower() == Code.ToLower() || a.Description.ToLower() == Description.ToLower())).Count();
            }
        }
        /// <summary>
        /// Number of PI_AssetMaster rows pointing at this category; nonzero means assets still use
        /// it.
        /// </summary>
        public int CheckDependencyRecords(int ID)
        {
            using (var context = new pidevEntities())
            {
                return context.PI_AssetMaster.Where(a => a.ID_PI_AssetCategory == ID).Count();
            }
        }
    }
}

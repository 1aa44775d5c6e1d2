/*
 * Stores and reads the condition rows of saved list filters, where each detail ties one filter to
 * a filter column with a condition and values. Callers add details in one batch, count or delete
 * them by filter ID, read them back joined to their column definitions, or remove a whole favorite
 * filter with its details. Every method uses its own short-lived pidevEntities context.
 */
using LORLARIA.Entity.DashBoard;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace LORLARIA.Data
{
   public class DLListsFilterDetails : Repository<PI_ListsFilterDetails>, IDLListsFilterDetails
    {

        public bool InsertList(List<PI_ListsFilterDetails> objData)
        {
            // All rows are saved in one SaveChanges call. Any exception is swallowed and reported
            // only as false.
            try
            {
                using (var db = new pidevEntities())
                {
                    db.PI_ListsFilterDetails.AddRange(objData);
                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public int GetListFilterExists(long ListID)
        {
            using (var db = new pidevEntities())
            {
                // Counts the detail rows for the filter; zero means it has no saved conditions.
                var data =
                   db.PI_ListsFilterDetails.Where(a => a.ID_PI_ListsFilter == ListID)
                       .Count();
                return data;
            }
        }

        /// <summary>
        /// DELETE DATA FROM THE TABLE
        /// </summary>
        /// <param name="ListID"></param>
        public void DeleteFilterDetails(long ListID)
        {
            using (var db = new pidevEntities())
            {
                var data = db.PI_ListsFilterDetails.Where(a => a.ID_PI_ListsFilter == ListID).Select(a => a).ToList();
                // Skips SaveChanges when the filter has no details.
                if (data.Count > 0)
                {
                    db.PI_ListsFilterDetails.RemoveRange(data);
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// To get My Favorite Conditions to apply filter
        /// </summary>
        /// <param name="filterID"></param>
        /// <returns></returns>
        public List<FilterCondition> GetMyFavoriteConditions(int filterID)
        {
            using (var db = new pidevEntities())
            {
                // The inner join drops any detail whose column definition is missing. Each result
                // carries the column's name, label and data type alongside the detail's condition
                // and values.
                var data =
                              db.PI_ListsFilterDetails.Join(db.PI_ListsFilterColumns, lfd => lfd.ID_PI_ListsFilterColumns, lfc => lfc.ID,
                                  (LFD, LFC) => new { LFD, LFC })
                                  .Where(h => h.LFD.ID_PI_ListsFilter == filterID)
                                  .Select(h => new FilterCondition
                                  {
                                      ID = h.LFD.ID,
                                      ID_PI_ListsFilter = h.LFD.ID_PI_ListsFilter,
                                      ID_PI_ListsFilterColumns = h.LFD.ID_PI_ListsFilterColumns,
                                      Condition = h.LFD.FilterCondition,
                                      FilterValue = h.LFD.FilterValue,
                                      FilterValueTo = h.LFD.FilterValueTo,
                                      FilterColumnID = h.LFC.ID,
                                      ColumnName = h.LFC.ColumnName,
                                      DisplayLabel = h.LFC.DisplayLabel,
                                      DataType = h.LFC.DataType
                                  })
                              .ToList();
                return data;
            }
        }

        /// <summary>
        /// To delete User Favorite Filter
        /// </summary>
        /// <param name="filterId"></param>
        /// <returns></returns>
        public bool DeleteUserFavFilter(long filterId)
        {
            using (var db = new pidevEntities())
            {
                // Details are removed and saved before the parent filter, so no detail is left
                // referring to a deleted filter. The method returns true whenever both saves
                // finish.
                db.PI_ListsFilterDetails.RemoveRange(db.PI_ListsFilterDetails.Where(w => w.ID_PI_ListsFilter == filterId).Select(s => s).ToList());
                db.SaveChanges();
                db.PI_ListsFilter.Remove(db.PI_ListsFilter.Where(w => w.ID == filterId).Select(s => s).FirstOrDefault());
                db.SaveChanges();
                return true;
            }
        }
    }
}

/*
 * Repository for saved list filters. It fetches one by ID, adds or updates one through the
 * inherited Repository methods, and checks whether a filter name is free for a given list.
 */
using LORLARIA.Entity;
using LORLARIA.Entity.DashBoard;
using System;
using System.Linq;
using System.Web;

namespace LORLARIA.Data
{
   public class DLListsFilter : Repository<PI_ListsFilter>, IDLListsFilter
    {
        public PI_ListsFilter GetListByID(long id)
        {
            PI_ListsFilter obj = new PI_ListsFilter();
            using (var db = new pidevEntities())
            {
                // Returns null when no filter has this ID.
                obj = db.PI_ListsFilter.Where(a => a.ID == id).FirstOrDefault();
                 return obj;
            }
        }


        public long InsertList(PI_ListsFilter objData)
        {
            this.Add(objData);
            return objData.ID;
        }


        public long UpdateList(PI_ListsFilter objData)
        {
            this.Update(objData);
            return objData.ID;
        }

        public bool CheckforDuplicationFilterNames(string ListCode, string filterName)
        {
            using (var db = new pidevEntities())
            {
                var data = db.PI_ListsFilter.Join(db.PI_Lists, a => a.ID_PI_Lists, b => b.ID,
                                    (a, b) => new { a, b }).Where(h => h.b.ListCode == ListCode && h.a.FilterName == filterName)
                                    .Select(h => h.a).Count();
                // The sense is inverted: true means the name is free, with no filter of this name
                // on a list with this ListCode, and false means one already exists.
                if (data > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
    }
}

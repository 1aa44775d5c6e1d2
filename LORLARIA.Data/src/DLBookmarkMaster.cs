/*
 * Reads and writes one client's bookmark master rows. It pages, searches and sorts them for a
 * grid, fetches one row by ID, counts descriptions that would be duplicates, and inserts or
 * updates through the inherited repository. Each read opens and disposes its own context. The
 * listing loads all of the client's rows first, then filters, sorts and pages them in memory.
 */
using System;
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLBookmarkMaster : Repository<PI_BookMarkMaster>, IDLBookmarkMaster
    {
        public List<BookmarkMaster> GetAllBookmarkMaster(int clientId, string search, int jtStartIndex, int jtPageSize, string jtSorting, ref long recordCount)
        {
            // A null search throws here, so callers must pass at least an empty string.
            search = search.Trim();
            using (pidevEntities db = new pidevEntities())
            {
                List<BookmarkMaster> data = new List<BookmarkMaster>();
                // Filtering by client happens in the database. Search and sort after this run in
                // LINQ to Objects on the materialized list.
                data = db.PI_BookMarkMaster.Where(a => a.ClientID_CH_tblClientBasic == clientId).Select(a => new BookmarkMaster
                {
                    ID = a.ID,
                    Description = a.Description
                }).ToList();
                if (search.Trim() != string.Empty)
                {
                    // Both sides are trimmed and lower-cased, so " Foo " matches the description
                    // "my food". Rows with a null description are dropped.
                    data = data.Where(a => a.Description != null && Convert.ToString(a.Description).Trim().ToLower().Contains(search.Trim().ToLower())).ToList();
                }

                // Any other sorting string, including null, falls back to ascending description
                // order.
                switch (jtSorting)
                {
                    case "Description ASC":
                        data = data.OrderBy(a => a.Description).ToList();
                        break;
                    case "Description DESC":
                        data = data.OrderByDescending(a => a.Description).ToList();
                        break;
                    default:
                        data = data.OrderBy(a => a.Description).ToList();
                        break;
                }

                // The total counts rows after the search filter and before paging, so the pager
                // sees every match.
                recordCount = data.Count();

                // With 25 matches, start index 20 and page size 10, five items come back.
                return data.Skip(jtStartIndex)
                    .Take(jtPageSize).ToList();

            }
        }
        public PI_BookMarkMaster GetBookmarkMasterByID(long id)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Returns null when no row has this ID.
                return db.PI_BookMarkMaster.Where(a => a.ID == id).FirstOrDefault();
            }
        }
        public long InsertData(PI_BookMarkMaster objBookmarkMaster)
        {
            Add(objBookmarkMaster);
            // Returns whatever ID the entity holds after Add.
            return objBookmarkMaster.ID;
        }
        public long UpdateData(PI_BookMarkMaster objBookmarkMaster)
        {
            Update(objBookmarkMaster);
            return objBookmarkMaster.ID;
        }
        public int CheckDuplicateRecords(long id, string description,int clientId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The row with the given ID is left out, so an edit does not count the record
                // against itself. The match ignores case and surrounding spaces and stays within
                // the client.
                return db.PI_BookMarkMaster.Where(a => a.Description.ToLower().Trim() == description.ToLower().Trim() && a.ID != id
                && a.ClientID_CH_tblClientBasic == clientId).Count();
            }
        }
    }
}

/*
 * Reads PI_TransparancyData rows per client for a paged list or by ID, and counts name clashes for
 * duplicate checks. The paging method filters by client in the database, then searches, sorts and
 * pages the loaded list in memory. It reports the count after the search through a ref parameter.
 * Each method uses its own short-lived context.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.SqlServer;

namespace LORLARIA.Data
{
    public class DLTransparencyData : Repository<PI_TransparancyData>, IDLTransparencyData
    {
        /// <summary>
        /// To get Transparency data details by ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public PI_TransparancyData GetTransparencyDatabyID(long ID)
        {
            using (var ent = new pidevEntities())
            {
                // Returns null when no row has this ID.
                return ent.PI_TransparancyData.Where(a => a.ID == ID).FirstOrDefault();
            }
        }
        /// <summary>
        /// To get all Transparency data paging
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="Search"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="jtSorting"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public List<PI_TransparancyData> GetAllTransparencyDataPaging(int clientId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (var ent = new pidevEntities())
            {
                // Only this client's rows are loaded, and ToList ends the database work for the
                // paged list.
                List<PI_TransparancyData> lstTransparencyData = ent.PI_TransparancyData.Where(a => a.ClientId == clientId).OrderBy(a => a.Name).ToList();

                // A whitespace-only search is no search. Otherwise a row stays when its
                // Description or Name contains the text, ignoring case.
                if (Search.Trim() != string.Empty)
                {
                    lstTransparencyData = (from a in lstTransparencyData
                                           where(a.Description.ToLower().Contains(Search.ToLower()) || a.Name.ToLower().Contains(Search.ToLower()))
                                           orderby a.Name
                                          select a).ToList();
                }
                // Sorts by Description or Name in either direction; any other value, null
                // included, sorts by Name ascending.
                switch (jtSorting)
                {
                    case "Description ASC":
                        lstTransparencyData = lstTransparencyData.OrderBy(a => a.Description).ToList();
                        break;
                    case "Description DESC":
                        lstTransparencyData = lstTransparencyData.OrderByDescending(a => a.Description).ToList();
                        break;
                    case "Name ASC":
                        lstTransparencyData = lstTransparencyData.OrderBy(a => a.Name).ToList();
                        break;
                    case "Name DESC":
                        lstTransparencyData = lstTransparencyData.OrderByDescending(a => a.Name).ToList();
                        break;
                    default:
                        lstTransparencyData = lstTransparencyData.OrderBy(a => a.Name).ToList();
                        break;
                }
                // RecordCount is taken after the search and before paging; start 10 with page size
                // 10 returns rows 11 to 20.
                RecordCount = lstTransparencyData.Count();
                return lstTransparencyData.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }
        /// <summary>
        /// To Check any duplicate records exist
        /// </summary>
        /// <param name="id"></param>
        /// <param name="Name"></param>
        /// <param name="clientId"></param>
        /// <returns></returns>
        public int CheckDuplicateRecords(long id, string Name,int clientId)
        {
            using (var ent = new pidevEntities())
            {
                // Counts rows of the same client whose Name equals the given one ignoring case, so
                // "North" and "north" clash. The row with this id is left out so that an edited
                // row does not clash with itself.
                return ent.PI_TransparancyData.Where(a => a.Name.ToLower() == Name.ToLower() && a.ID != id && a.ClientId == clientId).Count();
            }
        }        
    }
}

/*
 * Repository for seals, which unlike the other master tables are not scoped to a business
 * vertical. It provides lookup, a searched, sorted and paged listing, writes through the inherited
 * Repository members, duplicate and dependency counts, and lookups that match a description or
 * code after normalising stored values. Each method opens and disposes its own pidevEntities
 * context.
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
    public class DLPISeals : Repository<PI_Seals>, IDLPISeals
    {

        public PI_Seals GetSealsbyID(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_Seals.Where(a => a.ID == ID).FirstOrDefault();
            }
        }
        /// <summary>
        /// Reads every seal into memory, filters by Search on Description or Code ignoring case,
        /// applies the requested sort, sets RecordCount to the filtered total and returns one page.
        /// </summary>
        public List<PI_Seals> GetAllSealsPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, out long RecordCount)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var obj = context.PI_Seals.OrderBy(a => a.Description).ToList();
                if (Search != null && Search.Trim() != "")
                {
                    obj = obj.Where(a => a.Description.ToLower().Contains(Search.ToLower()) || a.Code.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }
                // Null or unrecognised jtSorting sorts by Description ascending.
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
                // For example 53 matching seals with jtStartIndex 50 and jtPageSize 10 give
                // RecordCount 53 and a last page of 3 rows.
                return (obj.Skip(jtStartIndex).Take(jtPageSize).ToList());
            }
        }
        public long InsertData(PI_Seals objSeals)
        {
            Add(objSeals);
            return objSeals.ID;
        }
        public long UpdateData(PI_Seals objSeals)
        {
            Update(objSeals);
            return objSeals.ID;
        }
        /// <summary>
        /// The seal is fetched in a disposed context and then removed; when no seal has this ID,
        /// Remove receives null.
        /// </summary>
        public void DeleteSeals(long ID)
        {
            var obj = new PI_Seals();
            using (pidevEntities context = new pidevEntities())
            {
                obj = context.PI_Seals.Where(l => l.ID == ID).FirstOrDefault();
            }
            Remove(obj);
        }

        /// <summary>
        /// Counts other seals sharing this code or description ignoring case; the seal with id is
        /// left out.
        /// </summary>
        public int CheckDuplicateRecords(long id, string Code, string Description)
        {
            using (var context = new pidevEntities())
            {
                return context.PI_Seals.Where(a => (a.Code.ToLower() == Code.ToLower() || a.Description.ToLower() == Description.ToLower()) && a.ID != id).Count();
            }
        }

        /// <summary>
        /// Counts PI_AssetSeals rows linking assets to this seal; nonzero means the seal is in use.
        /// </summary>
        public int CheckDependencyRecords(int ID)
        {
            using (var context = new pidevEntities())
            {
                return context.PI_AssetSeals.Where(a => a.ID_PI_Seals == ID).Count();
            }
        }
        /// <summary>
        /// The stored description is trimmed, lowercased and stripped of spaces, while the input is
        /// only trimmed and lowercased, so stored "Fire Seal" matches "fireseal" but not "fire
        /// seal"; returns 0 when nothing matches.
        /// </summary>
        public long GetSealIdByDescription(string description)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_Seals.Where(a => a.Description.Trim().ToLower().Replace(" ", string.Empty) == description.Trim().ToLower()).Select(a => a.ID).FirstOrDefault();
            }
        }
        /// <summary>
        /// Same normalisation as the description lookup, applied to Code; 0 means no seal has a
        /// matching code.
        /// </summary>
        public long GetSealIdByCode(string SealCode)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_Seals.Where(a => a.Code.Trim().ToLower().Replace(" ", string.Empty) == SealCode.Trim().ToLower()).Select(a => a.ID).FirstOrDefault();
            }
        }
        /// <summary>
        /// Returns true when some seal's normalised description equals the trimmed, lowercased
        /// input, using the same match rule as GetSealIdByDescription.
        /// </summary>
        public bool GetSealNameByDescription(string description)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var listsealId = context.PI_Seals.Where(a => a.Description.Trim().ToLower().Replace(" ", string.Empty) == description.Trim().ToLower()).Select(a => a.Description).FirstOrDefault();
                if (listsealId != null)
                {
                    return true;
                }
                return false;
            }
        }
    }
}

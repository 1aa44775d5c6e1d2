/*
 * Reads and writes the masters that group cascading dropdown entries (PI_CCCascadingDropdownMaster
 * rows), including duplicate and dependency counts and a paged list for a grid. Each query opens
 * and disposes its own pidevEntities context. Inserts and updates use the inherited Add and Update
 * and return the ID found on the passed object afterwards. CheckCascadingDropdownDependency reads
 * the entry table, so it ties a master to the entries handled in DLCascadingDropdown.
 */
using LORLARIA.Entity;
using System;
using System.Linq;
using System.Collections.Generic;
using CH.Business.Entity;
using System.Data;

namespace LORLARIA.Data
{
    public interface IDLCascadingDropdownMaster : IRepository<PI_CCCascadingDropdownMaster>
    {
        long CheckDuplicateRecords(int ID,string Description);
        
        int CheckCascadingDropdownDependency(int ID);
        PI_CCCascadingDropdownMaster GetCascadingDropdownTypebyID(long ID);
        long InsertData(PI_CCCascadingDropdownMaster objDetails);
        long UpdateData(PI_CCCascadingDropdownMaster objDetails);
        List<PI_CCCascadingDropdownMaster> GetAllCascadingDropdownMaster(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        
        List<PI_CCCascadingDropdownMaster> GetCascadingMasterDescriptions();
    }
    
    public class DLCascadingDropdownMaster : Repository<PI_CCCascadingDropdownMaster>, IDLCascadingDropdownMaster
    {
        /// <summary>
        /// Counts masters with the same CascadingDescription, ignoring case, and leaves out the
        /// record whose ID is given, so a record being edited does not clash with itself. Any
        /// result above zero means the name is taken.
        /// </summary>
        public long CheckDuplicateRecords(int ID,string Description)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                return ConText.PI_CCCascadingDropdownMaster.Where(a => a.CascadingDescription.ToLower() == Description.ToLower() && a.ID != ID).Count();
            }
        }

        /// <summary>
        /// Counts the dropdown entries that belong to this master. A nonzero result shows the
        /// master still has entries under it.
        /// </summary>
        public int CheckCascadingDropdownDependency(int ID)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                return ConText.PI_CCCascadingDropdown.Where(a => a.ID_PI_CCCascadingDropdownMaster == ID ).Count();
            }
        }

        public PI_CCCascadingDropdownMaster GetCascadingDropdownTypebyID(long ID)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                return ConText.PI_CCCascadingDropdownMaster.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        public long InsertData(PI_CCCascadingDropdownMaster objDetails)
        {
            Add(objDetails);
            return objDetails.ID;
        }

        public long UpdateData(PI_CCCascadingDropdownMaster objDetails)
        {
            Update(objDetails);
            return objDetails.ID;
        }

        /// <summary>
        /// Loads every master into memory sorted by description, then filters and pages the list in
        /// memory. Search must not be null because it is trimmed before use. RecordCount gets the
        /// total after filtering, not the page size.
        /// </summary>
        public List<PI_CCCascadingDropdownMaster> GetAllCascadingDropdownMaster(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                List<PI_CCCascadingDropdownMaster> CascadingMasterList = ConText.PI_CCCascadingDropdownMaster.OrderBy(a => a.CascadingDescription).ToList();
                // The filter runs on the in-memory list, so the lower-cased Contains match is a
                // case-insensitive substring test in .NET.
                if (Search.Trim() != string.Empty)
                {
                    CascadingMasterList = CascadingMasterList.Where(a => a.CascadingDescription.ToLower().Contains(Search.ToLower())).OrderBy(a => a.CascadingDescription).ToList();
                }
                // Only "Description DESC" reverses the order. "Description ASC" and any other key
                // sort ascending by description.
                switch (jtSorting)
                {
                    case "Description ASC":
                        CascadingMasterList = CascadingMasterList.OrderBy(a => a.CascadingDescription).ToList();
                        break;
                    case "Description DESC":
                        CascadingMasterList = CascadingMasterList.OrderByDescending(a => a.CascadingDescription).ToList();
                        break;
                    default:
                        CascadingMasterList = CascadingMasterList.OrderBy(a => a.CascadingDescription).ToList();
                        break;
                }
                // The count is taken before Skip/Take so the grid can work out the page count. For
                // example, 25 matches with jtStartIndex 10 and jtPageSize 10 return items 11 to
                // 20, and RecordCount is 25.
                RecordCount = CascadingMasterList.Count();
                return CascadingMasterList.Skip(jtStartIndex).Take(jtPageSize).ToList();                
            }
        }

        /// <summary>
        /// Returns every master sorted by description, with no filter or paging.
        /// </summary>
        public List<PI_CCCascadingDropdownMaster> GetCascadingMasterDescriptions()
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                return  ConText.PI_CCCascadingDropdownMaster.OrderBy(a => a.CascadingDescription).ToList();
            }
        }
    }
}

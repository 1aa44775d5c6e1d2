/*
 * Manages rig master records through lookup, add, update and delete, a paged listing, and a
 * duplicate check. Reads use their own pidevEntities contexts, while writes go through the
 * inherited Add, Update and Remove. The paged listing loads rigs into memory and then filters,
 * sorts and pages them there, reporting the pre-paging total through a ref parameter.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLRig : Repository<RigMaster>, IDLRig
    {
        public RigMaster GetRigbyID(long rigId)
        {
            using (pidevEntities conEntities = new pidevEntities())
            { return conEntities.RigMasters.Where(i => i.ID == rigId).FirstOrDefault(); }
        }

        public long InsertData(RigMaster objRig)
        {
            Add(objRig);
            return objRig.ID;
        }

        public long UpdateData(RigMaster objRig)
        {
            Update(objRig);
            return objRig.ID;
        }

        public void DeleteRig(long ID)
        {
            // The rig is loaded in a context that is disposed before the inherited Remove receives
            // it. A missing id passes null to Remove.
            RigMaster obj = new RigMaster();
            using (pidevEntities conEntities = new pidevEntities())
            { obj = conEntities.RigMasters.Where(i => i.ID == ID).FirstOrDefault(); }
            Remove(obj);
        }

        public List<RigMaster> GetAllRigPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, long ID_LocationMaster, ref long RecordCount)
        {
            using (pidevEntities con = new pidevEntities())
            {
                // Loads all rigs with LocationMaster included, so everything after this point runs
                // in memory.
                var obj = con.RigMasters.Include(a => a.LocationMaster).Select(i => i).OrderBy(i => i.Description).ToList();
                if (ID_LocationMaster > 0)
                {
                    // A positive location id replaces the list with that location's rigs. This
                    // query does not include LocationMaster.
                    obj = con.RigMasters.Where(i => i.ID_LocationMaster == ID_LocationMaster).Select(i => i).OrderBy(i => i.Description).ToList();
                }
                if (Search.Trim() != string.Empty)
                {
                    // The search is a case-insensitive substring match on Code or Description.
                    obj = obj.Where(i => i.Code.ToLower().Contains(Search.ToLower()) || i.Description.ToLower().Contains(Search.ToLower()))
                   .OrderBy(i => i.Description).Select(i => i).ToList();
                }
                // Only the exact strings "Description ASC" and "Description DESC" are recognized.
                // Any other value falls back to ascending by Description.
                if (jtSorting == "Description ASC")
                {
                    obj = obj.OrderBy(a => a.Description).ToList();
                }
                else if (jtSorting == "Description DESC")
                {
                    obj = obj.OrderByDescending(a => a.Description).ToList();
                }

                else
                {
                    obj = obj.OrderBy(a => a.Description).ToList();
                }
                // The total is taken after filtering but before paging. For example, with 25
                // matches, a start index of 20 and a page size of 10, five rigs are returned and
                // RecordCount is 25.
                RecordCount = obj.Count();
                return obj.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        public int CheckDuplicateRecords(string Code, string Description, long ID)
        {
            using (pidevEntities con = new pidevEntities())
            {
                // Counts other rigs whose code or description matches case-insensitively. Passing
                // the edited rig's own ID keeps that rig from matching itself.
                var obj = con.RigMasters.Where(i => (i.Code.ToLower() == Code.ToLower() || i.Description.ToLower() == Description.ToLower()) && i.ID != ID)
                    .Select(i => i).Count();
                return obj;
            }
        }

        
    }
}

/*
 * Stores and looks up the entries of cascading dropdowns: PI_CCCascadingDropdown rows that belong
 * to a master through ID_PI_CCCascadingDropdownMaster and may point to a parent entry through
 * ParentID. The query methods each open their own pidevEntities context in a using block, so the
 * entities they return outlive that context. Inserts and updates go through the inherited Add and
 * Update, and the ID is then read back from the object that was passed in. Callers can run the
 * duplicate and dependency counts before saving or removing an entry.
 */
using LORLARIA.Entity;
using System;
using System.Linq;
using System.Collections.Generic;
using CH.Business.Entity;
using System.Data;

namespace LORLARIA.Data
{
    public interface IDLCascadingDropdown : IRepository<PI_CCCascadingDropdown>
    {
        long CheckDuplicateRecords(int CascadingMasterID, long ID, string Description, long? ParentID);
       
        int CheckDependencyRecords(long ID);
        
        List<PI_CCCascadingDropdown> GetCascadingDropdownTypebyParentID(int CascadingID, long? ParentID);
        PI_CCCascadingDropdown GetCascadingDropdownTypebyID(long ID);
        long InsertData(PI_CCCascadingDropdown objDetails);
        long UpdateData(PI_CCCascadingDropdown objDetails);
        int GetLevelCount(int CascadingMasterID, int? LevelID);
        List<LORLARIA.Entity.CascadingDropdown> GetAllCascadingDropdownByMaster(int pMasterID);
        List<CascadingDropdown> GetCascadingDropdownValuesByParentID(int CascadingMasterID, long ParentID);
    }

    public class DLCascadingDropdown : Repository<PI_CCCascadingDropdown>, IDLCascadingDropdown
    {
        /// <summary>
        /// Counts other entries in the same master and under the same parent whose description
        /// matches, ignoring case because both sides are lowered. a.ID != ID leaves out the entry
        /// being edited, so a result above zero means the description is already taken at that
        /// level. For example, "Red" and "red" under ParentID 5 clash, but "Red" under ParentID 6
        /// does not.
        /// </summary>
        public long CheckDuplicateRecords(int CascadingMasterID, long ID, string Description, long? ParentID)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                return ConText.PI_CCCascadingDropdown.Where(a => a.ID_PI_CCCascadingDropdownMaster == CascadingMasterID 
                && a.Description.ToLower() == Description.ToLower()
                && a.ParentID == ParentID 
                && a.ID != ID).Count();
            }
        }

        public int CheckDependencyRecords(long ID)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                // For a positive ID, only child rows with a Description count as dependents, so
                // children whose Description is null don't block the parent. For zero or a
                // negative ID, every row whose ParentID equals that value counts. Rows with a null
                // ParentID match neither branch.
                if ( ID > 0 )
                {
                    return ConText.PI_CCCascadingDropdown.Where(a => a.ParentID == ID && a.Description != null).Count();
                }
                else
                {
                    return ConText.PI_CCCascadingDropdown.Where(a => a.ParentID == ID).Count();
                }
            }
        }

        /// <summary>
        /// Returns the master's entries that sit under ParentID, plus every entry of that master
        /// whose Description is null, whatever its parent is.
        /// </summary>
        public List<PI_CCCascadingDropdown> GetCascadingDropdownTypebyParentID(int CascadingID, long? ParentID)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                return ConText.PI_CCCascadingDropdown.Where(a => a.ID_PI_CCCascadingDropdownMaster == CascadingID 
                                                            && (a.ParentID == ParentID || a.Description == null )).ToList();
            }
        }

        public PI_CCCascadingDropdown GetCascadingDropdownTypebyID(long ID)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                return ConText.PI_CCCascadingDropdown.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// objDetails.ID is read only after Add returns, so the caller gets whatever ID Add leaves
        /// on the object.
        /// </summary>
        public long InsertData(PI_CCCascadingDropdown objDetails)
        {
            Add(objDetails);
            return objDetails.ID;
        }

        public long UpdateData(PI_CCCascadingDropdown objDetails)
        {
            Update(objDetails);
            return objDetails.ID;
        }

        public int GetLevelCount(int CascadingMasterID, int? LevelID)
        {
            return 0;
        }

        public List<CascadingDropdown> GetAllCascadingDropdownByMaster(int pMasterID)
        {
            return new List<CascadingDropdown>();
        }

        public List<CascadingDropdown> GetCascadingDropdownValuesByParentID(int CascadingMasterID, long ParentID)
        {
            return new List<CascadingDropdown>();
        }       
    }
}

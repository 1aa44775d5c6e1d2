/*
 * Reads and inserts the level settings of cascading dropdowns (PI_CCCascadingLevelTypes rows),
 * keyed by master ID and level number. Each lookup opens and disposes its own pidevEntities
 * context, and InsertData goes through the inherited Add.
 */
using LORLARIA.Entity;
using System.Linq;
using System.Collections.Generic;
using CH.Business.Entity;
using System.Data;

namespace LORLARIA.Data
{
    public interface IDLCascadingLevelDetails : IRepository<PI_CCCascadingLevelTypes>
    {

        PI_CCCascadingLevelTypes GetCascadingLevelDetailsbyID(int pMasterID ,int? pLevelID );
        
        long InsertData(PI_CCCascadingLevelTypes objDetails);
        
        List<PI_CCCascadingLevelTypes> GetCascadingLevelDetails(int pMasterID);
         List<PI_CCCascadingLevelTypes> GetCascadingLevelDetailsByLevelID(int pMasterID, int pLevelID);

    }   
     
    public class DLCascadingLevelDetails : Repository<PI_CCCascadingLevelTypes>, IDLCascadingLevelDetails
    {
        /// <summary>
        /// Returns the first level row for the master and level, or null if there is none. If
        /// several rows share that level, which one comes first is not fixed, because the query has
        /// no ordering.
        /// </summary>
        public PI_CCCascadingLevelTypes GetCascadingLevelDetailsbyID(int pMasterID, int? pLevelID)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                return ConText.PI_CCCascadingLevelTypes.Where(a => a.ID_PI_CCCascadingDropdownMaster == pMasterID && a.Level    == pLevelID).FirstOrDefault();
            }
        }

        public long InsertData(PI_CCCascadingLevelTypes objDetails)
        {
            Add(objDetails);
            return objDetails.ID;
        }

        public List<PI_CCCascadingLevelTypes> GetCascadingLevelDetails(int pMasterID)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                return ConText.PI_CCCascadingLevelTypes.Where(a => a.ID_PI_CCCascadingDropdownMaster == pMasterID).ToList();
            }
        }
        /// <summary>
        /// Unlike GetCascadingLevelDetailsbyID, this takes a level that cannot be null and returns
        /// all matching rows as a list, which is empty when nothing matches.
        /// </summary>
        public List<PI_CCCascadingLevelTypes> GetCascadingLevelDetailsByLevelID(int pMasterID, int pLevelID)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                return ConText.PI_CCCascadingLevelTypes.Where(a => a.ID_PI_CCCascadingDropdownMaster == pMasterID && a.Level == pLevelID).ToList();
            }
        }
    }
}

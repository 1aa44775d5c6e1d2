/*
 * Data access for the detail rows of a master observation: one method deletes all detail rows of
 * an observation, one lists their ListItem values, and one inserts a row through the inherited
 * repository Add.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public class DLObservationDetails : Repository<PI_TblObservationDetails>, IDLObservationDetails
    {
        /// <summary>
        /// Deletes rather than reads: loads every row whose ObserId_PI_TblMastObservation equals
        /// ID, removes them all in one SaveChanges, and returns true even when no row matched.
        /// </summary>
        public bool GetObservationDetailsByID(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var obj=new List<PI_TblObservationDetails>();
                obj = context.PI_TblObservationDetails.Where(a => a.ObserId_PI_TblMastObservation == ID).ToList();
                context.PI_TblObservationDetails.RemoveRange(obj);
                context.SaveChanges();
                return true;
            }
        }
        public List<string> GetListItemsByObservationId(long parentId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_TblObservationDetails.Where(a => a.ObserId_PI_TblMastObservation==parentId).Select(a => a.ListItem).ToList();
            }
        }
        /// <summary>
        /// Returns whatever ID the entity holds once Add has finished.
        /// </summary>
        public long InsertData(PI_TblObservationDetails objObservationDetails)
        {
            Add(objObservationDetails);
            return objObservationDetails.ID;
        }
    }
}

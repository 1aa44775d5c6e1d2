/*
 * Reads and removes checklist observation rows keyed by a service configuration id, optionally
 * together with an observation column id. Each method opens and disposes its own pidevEntities
 * context. Inserts go through the inherited Add. Two methods delete every observation of a
 * configuration, one taking a long id and returning true, the other taking an int.
 */
using CH.Business.Core;
using CH.Business.Error;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace LORLARIA.Data
{
    public class DLChecklistObservation : Repository<PI_CheckListObservation>, IDLChecklistObservation
    {
        public int? GetRowOrderID(long serviceConfigId, long obserId)
        {
            using (pidevEntities _db = new pidevEntities())
            {
                // Yields the first matching row's RowOrderId, or null when no row matches or that
                // row's RowOrderId is empty.
                int? rowcount = _db.PI_CheckListObservation.Where(a => a.IDObservationColumns == obserId && a.ServiceConfiqID == serviceConfigId).Select(a => a.RowOrderId).FirstOrDefault();
                return rowcount;
            }
        }

        public bool CheckObservationIDExists(long serviceConfigId, long obserId)
        {
            using (pidevEntities _db = new pidevEntities())
            {
                bool isExist = false;
                int? count = _db.PI_CheckListObservation.Where(a => a.IDObservationColumns == obserId && a.ServiceConfiqID == serviceConfigId).Select(a => a.RowOrderId).FirstOrDefault();
                // Runs the same query as GetRowOrderID. A matching row whose RowOrderId is null
                // therefore reads as not existing.
                if (count.HasValue)
                {
                    isExist = true;
                    return isExist;//return if data exist
                }
                return isExist;
            }
        }

        public bool GetObservationBasedOnServiceConfigID(long serviceConfigId)
        {
            using (pidevEntities _db = new pidevEntities())
            {
                List<PI_CheckListObservation> delObjCheckListObservLst = new List<PI_CheckListObservation>();
                delObjCheckListObservLst = _db.PI_CheckListObservation.Where(a => a.ServiceConfiqID == serviceConfigId).ToList();
                // Despite the Get name, this deletes every observation of the configuration in one
                // SaveChanges call and returns true whether or not any rows were found.
                _db.PI_CheckListObservation.RemoveRange(delObjCheckListObservLst);
                _db.SaveChanges();
                return true;
            }
        }

        public long InsertData(PI_CheckListObservation checklistObservations)
        {
            Add(checklistObservations);
            // The ID is read after Add returns.
            return checklistObservations.ID;
        }

        public void DeleteChecklistObservationByServiceConfiqId(int serviceConfigId)
        {
            List<PI_CheckListObservation> Checklistobservationlist = new List<PI_CheckListObservation>();
            using (pidevEntities db = new pidevEntities())
            {
                Checklistobservationlist = db.PI_CheckListObservation.Where(l => l.ServiceConfiqID == serviceConfigId).ToList();
                // ToList returns an empty list rather than null when nothing matches, so
                // SaveChanges still runs, with nothing to remove.
                if (Checklistobservationlist != null)
                {
                    db.PI_CheckListObservation.RemoveRange(Checklistobservationlist);
                    db.SaveChanges();
                }
            }

        }

    }
}

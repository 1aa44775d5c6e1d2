/*
 * Reads, inserts and deletes checklist execution observations through Entity Framework, opening a
 * new pidevEntities context in each method and disposing it before returning, so methods share no
 * tracked state. Queries are materialized with ToList inside the using block, because a deferred
 * query could not run after the context is disposed. Deletes load the matching rows first and
 * remove them in one SaveChanges.
 */
using System.Collections.Generic;
using System.Linq;
using CH.Entity;
using LORLARIA.Entity;
using LORLARIA.Data.Drarofen.Services.Diagnostics;

namespace LORLARIA.Data
{
    public class DLExecutionObservations : Repository<PI_ChecklistExecutionObservations>, IDLExecutionObservations
    {
        public List<PI_ChecklistExecutionObservations> GetExecutionObservationsbyDetailsID(long ExecutionDetailID)
        {
            using (pidevEntities _con = new pidevEntities())
            {
                return _con.PI_ChecklistExecutionObservations.Where(CEO => CEO.ID_PI_ChecklistExecutionDetails == ExecutionDetailID).ToList();
            }
        }
        public void InsertList(List<PI_ChecklistExecutionObservations> objList)
        {
            using (pidevEntities _con = new pidevEntities())
            {
                // AddRange queues all items so a single SaveChanges inserts them together; an
                // empty list saves nothing.
                _con.PI_ChecklistExecutionObservations.AddRange(objList);
                _con.SaveChanges();
            }
        }
        public bool DeleteRange(long ExecutionDetailID)
        {
            using (pidevEntities _con = new pidevEntities())
            {
                List<PI_ChecklistExecutionObservations> lstObservations = _con.PI_ChecklistExecutionObservations.Where(a => a.ID_PI_ChecklistExecutionDetails == ExecutionDetailID).Select(a => a).ToList();
                // SaveChanges runs only when rows matched, and the method returns true in both
                // cases.
                if (lstObservations.Count > 0)
                {
                    _con.PI_ChecklistExecutionObservations.RemoveRange(lstObservations);
                    _con.SaveChanges();
                }
                return true;
            }
        }

        /// <summary>
        /// Deletes the observations of the execution's details answered with any of the given options.
        /// </summary>
        public bool DeleteSingleResponeObservations(List<long> AnswerIDs, long ExecutionID)
        {
            using (pidevEntities _con = new pidevEntities())
            {
                // Filters through each observation's execution-detail navigation: the detail's
                // configuration ID must be in AnswerIDs, which Entity Framework translates to an
                // IN list, and the detail must belong to ExecutionID.
                List<PI_ChecklistExecutionObservations> lstObservations = _con.PI_ChecklistExecutionObservations.Where(a => AnswerIDs.Contains((long)a.PI_ChecklistExecutionDetails.ID_PI_ChecklistConfiguration) && a.PI_ChecklistExecutionDetails.ID_PI_ChecklistExecution == ExecutionID).Select(a => a).ToList();
                if (lstObservations.Count > 0)
                {
                    _con.PI_ChecklistExecutionObservations.RemoveRange(lstObservations);
                    _con.SaveChanges();
                }
                return true;
            }
        }
    }
}

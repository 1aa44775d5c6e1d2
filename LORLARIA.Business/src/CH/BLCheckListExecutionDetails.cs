using System.Linq;
using LORLARIA.Data;

namespace CH.Business
{
    /// <summary>
    /// Single answers (execution details) of a checklist execution.
    /// </summary>
    public static class BLCheckListExecutionDetails
    {
        /// <summary>
        /// Deletes the one execution detail with this id, after its images and observations. True
        /// when it is gone afterwards, including when it was not there.
        /// </summary>
        public static bool DeleteCheckListExecutionDetails(long id)
        {
            LORLARIA.Business.BLCheckListExecutions executions = new LORLARIA.Business.BLCheckListExecutions();
            executions.DeleteChecklistExecutionImages(id);
            executions.DeleteChecklistExecutionObservation(id);
            using (pidevEntities db = new pidevEntities())
            {
                var item = db.PI_ChecklistExecutionDetails.FirstOrDefault(a => a.ID == id);
                if (item != null)
                {
                    db.PI_ChecklistExecutionDetails.Remove(item);
                    db.SaveChanges();
                }
            }
            return true;
        }
    }
}

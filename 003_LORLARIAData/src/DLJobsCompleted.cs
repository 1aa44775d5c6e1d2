using System.Linq;
using LORLARIA.Entity;


namespace LORLARIA.Data
{
    /// <summary>
    /// Read access to completed jobs.
    /// </summary>
    public class DLJobsCompleted : Repository<PI_Jobs_Completed>, IDLJobsCompleted
    {
        /// <summary>
        /// Returns null when no job has the id, since FirstOrDefault replaces the initial empty
        /// object.
        /// </summary>
        public PI_Jobs_Completed GetJobsCompletedById(long jobsCompletedId)
        {
            PI_Jobs_Completed jobsCompletedData = new PI_Jobs_Completed();
            using (var dbContext = new pidevEntities())
            {
                jobsCompletedData = dbContext.PI_Jobs_Completed.Where(a => a.ID == jobsCompletedId).FirstOrDefault();
            }
            return jobsCompletedData;
        }

    }
}

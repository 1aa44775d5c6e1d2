/*
 * Reads and saves job-runner rows. Each read opens its own context and either lists rows whose
 * Status is exactly "N" or finds one row by ID; saving passes the row to the base repository.
 */
using System.Collections.Generic;
using System.Linq;
namespace LORLARIA.Data
{
    public class DLJOBRunner : Repository<PI_JOBRunner>, IDLJOBRunner
    {

        public List<PI_JOBRunner> GetJobs()
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                return dbContext.PI_JOBRunner.Where(a =>a.Status=="N").ToList();

            }
        }

        public PI_JOBRunner GetJOBRunnerById(long jobId)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // Returns null when no row has this ID.
                return dbContext.PI_JOBRunner.Where(a => a.ID == jobId).FirstOrDefault();

            }
        }
        public long SaveJOB(PI_JOBRunner objData)
        {
            // An ID above zero is treated as an existing row and updated; zero or less is added as
            // new.
            if (objData.ID > 0)
            {
                base.Update(objData);
                return objData.ID;
            }
            else
            {
                base.Add(objData);
                return objData.ID;
            }
        }
    }

    
}

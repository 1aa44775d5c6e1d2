/*
 * Declares the repository for PI_JOBRunner with a list of jobs, a read by job id, and a save
 * returning a long.
 */
using System.Collections.Generic;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public interface IDLJOBRunner : IRepository<PI_JOBRunner>
    {
        List<PI_JOBRunner> GetJobs();
        PI_JOBRunner GetJOBRunnerById(long jobId);
        long SaveJOB(PI_JOBRunner objData);
    }
}

/*
 * Runs queued jobs. JOBRunnerProcess loads the job list and, for each job, marks it P with a start
 * time, saves it, and starts one thread that runs the import in CreateInspection and saves the
 * final status. The loop does not wait for those threads, and the loop and every worker thread use
 * the same _dlJOB instance.
 */
using System.Threading;
using System;
using CH.Entity;
using TaskManager;
using LORLARIA.Data;
using System.ServiceModel.Web;
using CH.Business;

namespace LORLARIA.Business
{
    public class BLJOBRunner : BaseBusiness
    {
        private readonly IDLJOBRunner _dlJOB;

        public BLJOBRunner()
        {
            _dlJOB = new DLJOBRunner();
        }

        /// <summary>
        /// Copies the entity fields, ID included, into a PI_JOBRunner and returns whatever the data
        /// layer's SaveJOB returns.
        /// </summary>
        public long SaveJOB(LORLARIA.Entity.JOBRunner objData)
        {
            PI_JOBRunner loData = new PI_JOBRunner();
            loData.ID = objData.ID;
            loData.Status = objData.Status;
            loData.RequestTime = objData.RequestTime;
            loData.JobType = objData.JobType;
            loData.StartTime = objData.StartTime;
            loData.EndTime = objData.EndTime;
            loData.Parameter = objData.Parameter;
            return _dlJOB.SaveJOB(loData);
        }

        public void JOBRunnerProcess()
        {

            var lstJOB = _dlJOB.GetJobs();
            foreach (PI_JOBRunner joData in lstJOB)
            {
                joData.Status = "P";
                joData.StartTime = DateTime.Now;
                _dlJOB.SaveJOB(joData);
                // The lambda captures the loop variable joData, which C# creates afresh for each
                // foreach iteration, so each thread works on its own job rather than on the last
                // one.
                Thread thread = new Thread(
    () => CreateInspection(joData)
);
                thread.Start();  
            }
        }

        private void CreateInspection(PI_JOBRunner loData)
        {
            BLImportObject importInspection = new BLImportObject();
            // A true result is stored as C, and a false result or an exception as E, so an
            // import that throws neither leaves the job at P nor ends the process.
            bool created = false;
            try
            {
                created = importInspection.CreateObject(loData.ID);
            }
            catch (Exception)
            {
            }
            if (created)
            {
                loData.Status = "C";
                loData.EndTime = DateTime.Now;
            }
            else
            {
                loData.Status = "E";
                loData.EndTime = DateTime.Now;
            }
            _dlJOB.SaveJOB(loData);
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// Reads and deletes report rows keyed by checklist execution; each call opens and disposes its
    /// own context, so returned entities are detached.
    /// </summary>
    public class DLReportGeneration : Repository<PI_ReportGeneration>, IDLReportGeneration
    {
        /// <summary>
        /// This method is used to get record from table against Execution ID 
        /// </summary>
        /// <param name="ExecutionID">Execution ID</param>
        /// <returns>Report Generation Entity</returns>
        public PI_ReportGeneration GetReportGenerationByExecutionID(long ExecutionID)
        {
            using (var objPilib = new pidevEntities())
            {
                // Returns null when no report exists; if several exist, only the first one found
                // is returned, with no ordering.
                PI_ReportGeneration objreport = objPilib.PI_ReportGeneration.Where(a => a.ID_PI_ChecklistExecution == ExecutionID).FirstOrDefault();
                return objreport;
            }
        }
        /// <summary>
        /// This method used to delete all PI report records by execution id
        /// </summary>
        /// <param name="ExecutionID">Execution id</param>
        public void DeleteAllReportGenerationByExecutionID(long ExecutionID)
        {
            using (var objPilib = new pidevEntities())
            {
                List<PI_ReportGeneration> objreport = objPilib.PI_ReportGeneration.Where(a => a.ID_PI_ChecklistExecution == ExecutionID).ToList();
                // Skips SaveChanges when nothing matched, so an unknown execution ID is a no-op
                // rather than an error.
                if(objreport.Count>0)
                {
                    objPilib.PI_ReportGeneration.RemoveRange(objreport);
                    objPilib.SaveChanges();
                }
            }
        }
    }

}

/*
 * Adds to the PI_ReportGeneration repository a single lookup and a delete of all matches, both
 * keyed by an execution id.
 */
using LORLARIA.Entity;
namespace LORLARIA.Data
{
    public interface IDLReportGeneration : IRepository<PI_ReportGeneration>
    {
        PI_ReportGeneration GetReportGenerationByExecutionID(long ExecutionID);
        void DeleteAllReportGenerationByExecutionID(long ExecutionID);
    }
}

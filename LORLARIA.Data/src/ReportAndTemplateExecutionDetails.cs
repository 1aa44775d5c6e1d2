/*
 * Holds an ID and a description for report and template executions.
 */
namespace LORLARIA.Data
{
    public class ReportAndTemplateExecutionDetails
    {
        public long ID { get; set; }

        public string Description { get; set; }
    }
}

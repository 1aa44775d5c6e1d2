using System.Collections.Generic;
using System.Data;

namespace CH.Business
{
    /// <summary>
    /// One checklist item (level, question...) as the report walkers collect it, before it is
    /// copied to the report's ReportData. dbOrderId holds the heading level in the report.
    /// </summary>
    public class ReportDatasource
    {
        public long dbID { get; set; }
        public string dbLevelDescription { get; set; }
        public string dbAltDescription { get; set; }
        public string dbLevelType { get; set; }
        public long? dbOrderId { get; set; }
        public long? dbParentId { get; set; }
        public string dbParentIDs { get; set; }
        public bool dbHideInReportGen { get; set; }
        public bool? dbIs_Critical { get; set; }
        public bool? dbMultipleAnswers { get; set; }
        public List<ReportDatasourceAnswers> Answers { get; set; }
    }

    /// <summary>
    /// One answer of a question and what the execution recorded for it (dbIsexecuted when it was
    /// chosen).
    /// </summary>
    public class ReportDatasourceAnswers
    {
        public string dbDescription { get; set; }
        public string dbObservation { get; set; }
        public string dbFormulaDescription { get; set; }
        public decimal? dbFormulaResultValue { get; set; }
        public bool dbIsexecuted { get; set; }
        public bool dbIsfreeText { get; set; }
        public bool? dbIsDynamicAnswer { get; set; }
        public decimal? dbScale { get; set; }
        public DataTable dbDynamicDescription { get; set; }
        /// <summary>
        /// Image file name to its caption.
        /// </summary>
        public Dictionary<string, string> dbImages { get; set; }
        public long dbInspectionAssetID { get; set; }
    }
}

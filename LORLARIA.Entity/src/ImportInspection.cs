/*
 * Sums up one imported inspection file: success, error and re-inspection counts, a Total, a file
 * status, the employee name, the creation date, any error message, and optional Agendamentor and
 * project object IDs.
 */
using System;

namespace LORLARIA.Entity
{
    public class ImportInspection
    {
        public int dbId { get; set; }
        public string dbFileCode { get; set; }
        public int dbInsp_Success_Count { get; set; }
        public int dbInsp_Error_Count { get; set; }
        public int dbRe_Insp_Count { get; set; }
        public int dbFileStatus { get; set; }
        public string dbEmployeeName { get; set; }
        public DateTime? dbCreatedDate { get; set; }
        /// <summary>
        /// Total is set on its own and is not computed here from the three counts, so it can differ
        /// from their sum.
        /// </summary>
        public int Total { get; set; }
        public string ErrorMessage { get; set; }
        public string dbFileName { get; set; }
        public int? AgendamentorId_CH_tblAgendamentor { get; set; }
        public int? ProjectObjectId_CH_tblProjectObjects { get; set; }
    }
}

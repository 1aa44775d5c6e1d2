/*
 * Pairs an ID_PI_CHECKLISTEXECUTIONDETAILS with a report template ID; it has the same shape as
 * ChecklistConfigReportTemplate, with the execution ID in place of the configuration ID.
 */
using System;

namespace LORLARIA.Entity
{
    public class ExecReportTemplate
    {
        public long ID { get; set; }

        public long ID_PI_CHECKLISTEXECUTIONDETAILS { get; set; }

        public int RELATORIOTEMPLATEID_CH_TBLRELATORIOTEMPLATE { get; set; }

        public int? CREATORUSERID { get; set; }

        public DateTime? CREATIONDATE { get; set; }
    }
}

/*
 * Holds one row that pairs an ID_PI_CHECKLISTCONFIGURATION with a
 * RelatorioTemplateId_CH_tblRelatorioTemplate, with a creator and creation date that may be null.
 */
using System;

namespace LORLARIA.Entity
{
    public class ChecklistConfigReportTemplate
    {
        public long ID { get; set; }

        public long ID_PI_CHECKLISTCONFIGURATION { get; set; }

        public int RelatorioTemplateId_CH_tblRelatorioTemplate { get; set; }

        public int? CREATORUSERID { get; set; }

        public DateTime? CREATIONDATE { get; set; }
    }
}

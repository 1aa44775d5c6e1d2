/*
 * Link row that joins a checklist configuration (long key) to a report template (int key), with an
 * optional creator id, an optional creation time and navigation references to both records.
 */
using System;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public partial class CHECKLISTCONFIGREPORTTEMPLATE
    {
        public long ID { get; set; }
        public long ID_PI_CHECKLISTCONFIGURATION { get; set; }
        public int RelatorioTemplateId_CH_tblRelatorioTemplate { get; set; }
        public Nullable<int> CREATORUSERID { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }

        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
        public virtual PI_ChecklistConfiguration PI_ChecklistConfiguration { get; set; }
    }
}

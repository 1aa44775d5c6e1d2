/*
 * Joins a checklist execution details record (long key) to a CH_tblRelatorioTemplate record (int
 * key). It exposes both as navigation properties and has an optional creator user ID and creation
 * date.
 */
using System;

namespace LORLARIA.Data
{
    public class EXECREPORTTEMPLATE
    {
        public long ID { get; set; }
        public long ID_PI_CHECKLISTEXECUTIONDETAILS { get; set; }
        public int RELATORIOTEMPLATEID_CH_TBLRELATORIOTEMPLATE { get; set; }
        public Nullable<int> CREATORUSERID { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }
        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
        public virtual PI_ChecklistExecutionDetails PI_ChecklistExecutionDetails { get; set; }
    }
}

/*
 * Joins a checklist execution details record to a DOCUMENTPRESENT record through two ID keys. It
 * has navigation properties to both, plus an optional creator user ID and creation date.
 */
using System;

namespace LORLARIA.Data
{
    public class EXECDOCUMENTPRESENT
    {
        public long ID { get; set; }
        public long ID_PI_CHECKLISTEXECUTIONDETAILS { get; set; }
        public long ID_DOCUMENTPRESENT { get; set; }
        public Nullable<int> CREATORUSERID { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }
        public virtual DOCUMENTPRESENT DOCUMENTPRESENT { get; set; }
        public virtual PI_ChecklistExecutionDetails PI_ChecklistExecutionDetails { get; set; }
    }
}

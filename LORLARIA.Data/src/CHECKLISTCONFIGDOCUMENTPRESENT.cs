/*
 * Link row that joins a checklist configuration to a document-present record through two required
 * long keys, with an optional creator id, an optional creation time and a navigation reference to
 * each side.
 */
using System;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public partial class CHECKLISTCONFIGDOCUMENTPRESENT
    {
        public long ID { get; set; }
        public long ID_PI_CHECKLISTCONFIGURATION { get; set; }
        public long ID_DOCUMENTPRESENT { get; set; }
        public Nullable<int> CREATORUSERID { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }

        public virtual DOCUMENTPRESENT DOCUMENTPRESENT { get; set; }
        public virtual PI_ChecklistConfiguration PI_ChecklistConfiguration { get; set; }
    }
}

/*
 * Pairs an ID_PI_CHECKLISTEXECUTIONDETAILS with an ID_DOCUMENTPRESENT; it has the same shape as
 * ChecklistConfigDocumentPresent, with the execution ID in place of ID_PI_CHECKLISTCONFIGURATION.
 */
using System;

namespace LORLARIA.Entity
{
    public class ExecDocumentPresent
    {
        public long ID { get; set; }

        public long ID_PI_CHECKLISTEXECUTIONDETAILS { get; set; }

        public long ID_DOCUMENTPRESENT { get; set; }

        public int? CREATORUSERID { get; set; }

        public DateTime? CREATIONDATE { get; set; }
    }
}

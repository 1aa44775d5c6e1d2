/*
 * Holds one row that pairs an ID_PI_CHECKLISTCONFIGURATION with an ID_DOCUMENTPRESENT, with a
 * creator and creation date that may be null.
 */
using System;

namespace LORLARIA.Entity
{
    public class ChecklistConfigDocumentPresent
    {
        public long ID { get; set; }

        public long ID_PI_CHECKLISTCONFIGURATION { get; set; }

        public long ID_DOCUMENTPRESENT { get; set; }

        public int? CREATORUSERID { get; set; }

        public DateTime? CREATIONDATE { get; set; }
    }
}

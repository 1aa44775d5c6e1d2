/*
 * Records one managed file by name, with its creator, its creation time and an optional checklist
 * configuration, held both as a key and as a reference.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_DocumentManagement
    {
        public System.Guid ID { get; set; }
        public string FileName { get; set; }
        public Nullable<long> ID_PI_ChecklistConfiguration { get; set; }
        public int CreatorUserID { get; set; }
        public System.DateTime CreationDate { get; set; }

        public virtual PI_ChecklistConfiguration PI_ChecklistConfiguration { get; set; }
    }
}

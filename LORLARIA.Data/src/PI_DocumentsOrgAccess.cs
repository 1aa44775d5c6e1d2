/*
 * Links a document by its Guid to one org hierarchy node, using keys only and no reference
 * properties.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_DocumentsOrgAccess
    {
        public long ID { get; set; }
        public Nullable<System.Guid> ID_PI_Documents { get; set; }
        public long ID_PI_Orghierarchy { get; set; }
    }
}

/*
 * Pairs a documents id, held as a string, with a long org hierarchy id and a nullable int IsInsert
 * value.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    public partial class PI_DocumentsOrgAccess
    {
        public long ID { get; set; }
        public string ID_PI_Documents { get; set; }
        public long ID_PI_Orghierarchy { get; set; }
        public Nullable<int> IsInsert { get; set; }
    }
}

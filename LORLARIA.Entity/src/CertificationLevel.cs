/*
 * Stores a certification level: a code, an active flag, vertical keys, creation and modification
 * stamps, and two optional flags.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class CertificationLevel
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public Nullable<bool> Active { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public long VerticalID { get; set; }
        /// <summary>
        /// Both flags are nullable bools, so each can be true, false or null, and the reader of the
        /// value decides how null is treated.
        /// </summary>
        public Nullable<bool> IsExtendedDescriptionMandatory { get; set; }
        public Nullable<bool> ExcludeInPortal { get; set; }
    }
}

/*
 * Certification level with a Code, audit stamps, an optional business vertical and two nullable
 * flags.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_CertificationLevel
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        /// <summary>
        /// Nullable flag: null is a third state, so a test such as ExcludeInPortal == true treats
        /// null the same as false.
        /// </summary>
        public Nullable<bool> ExcludeInPortal { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public Nullable<bool> IsExtendedDescriptionMandatory { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
    }
}

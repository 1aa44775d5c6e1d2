/*
 * Links an external user to an entity, an establishment or a contact, with audit fields and a
 * reference to each related object.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_ExternalUsers_Entity_Object
    {
        public long ID { get; set; }
        /// <summary>
        /// The external user key is a non-nullable long that defaults to 0, while the entity,
        /// establishment and contact keys may be null.
        /// </summary>
        public long ID_PI_ExternalUsers { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> ID_PI_Contacts { get; set; }
    
        public virtual PI_Contacts PI_Contacts { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
        public virtual PI_ExternalUsers PI_ExternalUsers { get; set; }
    }
}

namespace LORLARIA.Entity
{
    using System;

    /// <summary>
    /// An account registration made from the entity app, before it is activated.
    /// </summary>
    public class EntityRegistration
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Company { get; set; }
        public string Telephone { get; set; }
        public string NIF { get; set; }
        public string Email { get; set; }
        public string UserType { get; set; }
        public string CountryCode { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}

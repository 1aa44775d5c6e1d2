namespace LORLARIA.Entity
{
    using System;

    /// <summary>
    /// A product enabled for an entity; Default marks the entity's default product.
    /// </summary>
    public class EntityProduct
    {
        public long ID { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public string Product { get; set; }
        public Nullable<bool> Default { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<DateTime> CreatedDate { get; set; }
    }
}

/*
 * Holds a scanner type's code and description with audit fields; it has no related objects and no
 * logic, and every field except ID may be null.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_ScannerType
    {
        public long ID { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
    
}

/*
 * Holds a tax rate's ERPCode and INTCode, a description, a nullable decimal value, validity dates,
 * an active flag and audit fields; it has no related objects.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_TaxRate
    {
        public long ID { get; set; }
        public string ERPCode { get; set; }
        public string INTCode { get; set; }
        public string Description { get; set; }
        public Nullable<decimal> value { get; set; }
        /// <summary>
        /// ValidFrom and ValidTo are stored as given, and this class does not compare them.
        /// </summary>
        public Nullable<System.DateTime> ValidFrom { get; set; }
        public Nullable<System.DateTime> ValidTo { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
    
}

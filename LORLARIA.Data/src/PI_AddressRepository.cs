/*
 * Pairs an address string with an optional PI_PostalCode key, whose related row is reached through
 * PI_PostalCode1.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_AddressRepository
    {
        public long ID { get; set; }
        public string Address { get; set; }
        public Nullable<long> PI_PostalCode { get; set; }
    
        public virtual PI_PostalCode PI_PostalCode1 { get; set; }
    }
}

/*
 * Contract status entry with a long ID, a Code, a Description and an optional business vertical
 * key with its navigation.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ContractStatus
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
    }
}

/*
 * Payment method lookup with a Description and the PI_DocumentHeader and PI_Transaction rows
 * linked to it; the constructor starts both collections empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_PaymentMethod
    {
        public PI_PaymentMethod()
        {
            this.PI_DocumentHeader = new HashSet<PI_DocumentHeader>();
            this.PI_Transaction = new HashSet<PI_Transaction>();
        }
    
        public long ID { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<PI_DocumentHeader> PI_DocumentHeader { get; set; }
        public virtual ICollection<PI_Transaction> PI_Transaction { get; set; }
    }
}

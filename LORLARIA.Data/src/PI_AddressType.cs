/*
 * Lookup of address type descriptions. The CH_tblClientAddress rows of each type sit in a
 * collection that the constructor creates empty.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;
    
    public partial class PI_AddressType
    {
        public PI_AddressType()
        {
            this.CH_tblClientAddress = new HashSet<CH_tblClientAddress>();
        }
    
        public long ID { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<CH_tblClientAddress> CH_tblClientAddress { get; set; }
    }
}

/*
 * Currency keyed by a long ID, with its linked client records kept in a set that starts empty
 * rather than null.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Currency
    {
        public PI_Currency()
        {
            this.CH_tblClientBasic = new HashSet<CH_tblClientBasic>();
        }
    
        public long ID { get; set; }
    
        public virtual ICollection<CH_tblClientBasic> CH_tblClientBasic { get; set; }
    }
}

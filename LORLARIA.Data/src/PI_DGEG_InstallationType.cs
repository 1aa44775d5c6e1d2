/*
 * Installation type keyed by a long ID that holds a collection of CH_tblMastNatureza records,
 * which its constructor creates empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_DGEG_InstallationType
    {
        public PI_DGEG_InstallationType()
        {
            this.CH_tblMastNatureza = new HashSet<CH_tblMastNatureza>();
        }
    
        public long ID { get; set; }
    
        public virtual ICollection<CH_tblMastNatureza> CH_tblMastNatureza { get; set; }
    }
}

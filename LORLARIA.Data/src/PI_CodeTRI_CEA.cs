/*
 * Keyed by a long ID and linked to many project objects; the constructor makes that set empty
 * rather than null on a new object.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_CodeTRI_CEA
    {
        public PI_CodeTRI_CEA()
        {
            this.CH_tblProjectObjects = new HashSet<CH_tblProjectObjects>();
        }
    
        public long ID { get; set; }
    
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects { get; set; }
    }
}

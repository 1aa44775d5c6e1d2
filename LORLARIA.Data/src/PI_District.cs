/*
 * District keyed by a long ID, with a navigation to one country record.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_District
    {
        public long ID { get; set; }
    
        public virtual CH_tblMastCountry CH_tblMastCountry { get; set; }
    }
}

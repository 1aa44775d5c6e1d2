/*
 * Company info keyed by a long ID, with a navigation to one client address.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ICar_CompanyInfo
    {
        public long ID { get; set; }
    
        public virtual CH_tblClientAddress CH_tblClientAddress { get; set; }
    }
}

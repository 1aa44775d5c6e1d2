/*
 * A record keyed by a long ID that references one CH_tblMastserviceType and one
 * PI_TblMasterServiceType through navigation properties.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ProductChecklistGroup
    {
        public long ID { get; set; }
    
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}

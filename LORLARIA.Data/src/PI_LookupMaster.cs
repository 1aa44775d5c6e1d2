/*
 * Lookup header entity with a Description, owned by a client through ClientID_CH_tblClientBasic
 * and the CH_tblClientBasic navigation.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_LookupMaster
    {
        public long ID { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public string Description { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
    }
}

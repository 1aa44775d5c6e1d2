/*
 * Entity row identified by a long ID, with navigation to its client row.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class DocNoManagerMaster
    {
        public long ID { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
    }
}

/*
 * A record keyed by a long ID that pairs one CH_tblProjectObjects row with one PI_Entity.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ProjectObjectEntity
    {
        public long ID { get; set; }
    
        public virtual CH_tblProjectObjects CH_tblProjectObjects { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
    }
}

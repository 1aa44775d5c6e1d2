/*
 * Entity record with a long ID and a virtual navigation to PI_EntityType.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ObjectAssociatedEntities
    {
        public long ID { get; set; }
    
        public virtual PI_EntityType PI_EntityType { get; set; }
    }
}

/*
 * Holds a long ID and a virtual reference to one PI_UserGroup.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_BPMDefinitionActivityResponsible
    {
        public long ID { get; set; }
    
        public virtual PI_UserGroup PI_UserGroup { get; set; }
    }
}

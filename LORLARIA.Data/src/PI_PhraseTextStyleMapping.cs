/*
 * Entity record with a long ID and a virtual navigation to PI_RequestType.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_PhraseTextStyleMapping
    {
        public long ID { get; set; }
    
        public virtual PI_RequestType PI_RequestType { get; set; }
    }
}

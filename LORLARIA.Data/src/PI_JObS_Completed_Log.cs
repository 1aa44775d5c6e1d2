/*
 * Entity record that declares only a long ID key.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_JObS_Completed_Log
    {
        public long ID { get; set; }
    }
}

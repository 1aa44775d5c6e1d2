/*
 * Holds a long ID, a non-nullable ParentID that is 0 until set, and a Description.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_BPMTaskDetails
    {
        public long ID { get; set; }
        public long ParentID { get; set; }
        public string Description { get; set; }
    }
}

/*
 * Holds one process with a long ID, name, owner, description and status text, and a nullable
 * creation date.
 */
using System;

namespace LORLARIA.Entity
{
    public class PI_BPMProcess
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Owner { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}

/*
 * Holds one task definition belonging to a process: type, description, an optional service type
 * and parent, and a virtual navigation property to that process.
 */
using System;

namespace LORLARIA.Entity
{
    public class PI_BPMTaskDetails
    {
        public long ID { get; set; }
        public long ID_PI_BPMProcess { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public Nullable<int> ServiceTypeId_ch_tblMastserviceType { get; set; }
        public Nullable<int> ParentID { get; set; }
        public virtual PI_BPMProcess PI_BPMProcess { get; set; }
    }
}

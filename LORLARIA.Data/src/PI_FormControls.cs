/*
 * Stores one form control entry: the container and control names, the control type, a non-nullable
 * status that reads false until set, and audit fields, with no related objects.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_FormControls
    {
        public long ID { get; set; }
        public string ContainerName { get; set; }
        public string ControlType { get; set; }
        public string ControlName { get; set; }
        public bool ControlStatus { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}

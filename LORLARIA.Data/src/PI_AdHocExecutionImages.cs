/*
 * Stores one image attached to a PI_AdHocExecution: an image name, an observation text and audit
 * fields. The key ID_PI_AdHocExecution is non-nullable, so each image row names an execution.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_AdHocExecutionImages
    {
        public long ID { get; set; }
        public long ID_PI_AdHocExecution { get; set; }
        public string ImageName { get; set; }
        public string ObservationText { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual PI_AdHocExecution PI_AdHocExecution { get; set; }
    }
}

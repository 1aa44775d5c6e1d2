/*
 * Represents an ad hoc execution tied by its int key to one CH_tblAgendamentor, with an
 * observation, an optional PI_AdHocStatus and any number of PI_AdHocExecutionImages rows. The
 * constructor starts the image collection empty, so a new instance can take images without a null
 * check.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_AdHocExecution
    {
        public PI_AdHocExecution()
        {
            this.PI_AdHocExecutionImages = new HashSet<PI_AdHocExecutionImages>();
        }
    
        public long ID { get; set; }
        public int AgendamentorId_CH_tblAgendamentor { get; set; }
        public string Observation { get; set; }
        /// <summary>
        /// StatusId is nullable, so an execution can exist without any PI_AdHocStatus.
        /// </summary>
        public Nullable<int> StatusId { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
        public virtual CH_tblAgendamentor CH_tblAgendamentor1 { get; set; }
        public virtual PI_AdHocStatus PI_AdHocStatus { get; set; }
        public virtual ICollection<PI_AdHocExecutionImages> PI_AdHocExecutionImages { get; set; }
    }
}

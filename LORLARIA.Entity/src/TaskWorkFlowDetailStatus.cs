/*
 * Links one workflow details key to a single status key, with a second details key in
 * GoTo_ID_PI_TaskWorkFlowDetails and audit fields; user IDs are int? while the keys are long?.
 */
using System;

namespace LORLARIA.Entity
{
    public class TaskWorkFlowDetailStatus
    {
        public long ID { get; set; }
        public long? ID_PI_TaskWorkFlowDetails { get; set; }
        public long? ID_TM_status { get; set; }
        public int? CreatedUserId { get; set; }
        public DateTime? CreationDate { get; set; }
        public int? ModifiedUserId { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public long? ID_PI_TaskWorkFlow { get; set; }
        public long? GoTo_ID_PI_TaskWorkFlowDetails { get; set; }
    }

}

/*
 * Carries one result row as settable properties, with no behaviour: optional workflow ids, four
 * permission flags, a user group, text fields and project and service ids. PIServiceTypeId,
 * ServiceTypeID_CH_tblMastServiceType, ProjectId and TaskWorkFlowDetailId are plain value types,
 * so they read 0 when never assigned, while the Nullable members read null.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetWorkFlowAndProductDetailsByChecklistExecutionDetailId_Result
    {
        public Nullable<long> ID_PI_TaskNCWorkFlow { get; set; }
        public Nullable<long> ID_PI_TaskObservationWorkFlow { get; set; }
        public Nullable<long> ID_PI_EscalationNCWorkFlow { get; set; }
        public Nullable<long> ID_PI_EscalationObservationWorkFlow { get; set; }
        /// <summary>
        /// Each of these Nullable&lt;bool&gt; flags has three states, so any test of them must
        /// decide whether null counts as false.
        /// </summary>
        public Nullable<bool> IsAllowToEdit { get; set; }
        public Nullable<bool> IsAllowToChangeDueDate { get; set; }
        public Nullable<bool> IsAllowChangeUser { get; set; }
        public Nullable<bool> IsAllocator { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_TM_status { get; set; }
        public Nullable<int> ClientId { get; set; }
        public string ProjectCode { get; set; }
        public string ServiceType { get; set; }
        public int PIServiceTypeId { get; set; }
        public int ServiceTypeID_CH_tblMastServiceType { get; set; }
        public int ProjectId { get; set; }
        public Nullable<long> EntityId_PI_Entity { get; set; }
        public long TaskWorkFlowDetailId { get; set; }
        public Nullable<long> ID_PI_EscalationWorkFlow { get; set; }
    }
}

/*
 * Holds one result row of optional workflow ids and project and service fields. PIServiceTypeId is
 * the only value-type member that cannot be null. Here ServiceTypeId and ProjectId are nullable,
 * unlike the plain ints in udp_GetWorkFlowAndProductDetailsByChecklistExecutionDetailId_Result.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetWorkFlowAndProductDetailsUsingTaskId_Result
    {
        public Nullable<long> ID_PI_TaskNCWorkFlow { get; set; }
        public Nullable<long> ID_PI_TaskObservationWorkFlow { get; set; }
        public Nullable<long> ID_PI_EscalationNCWorkFlow { get; set; }
        public Nullable<long> ID_PI_EscalationObservationWorkFlow { get; set; }
        public Nullable<int> ClientId { get; set; }
        public string ProjectCode { get; set; }
        public Nullable<int> ServiceTypeId { get; set; }
        public int PIServiceTypeId { get; set; }
        public string ServiceType { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public Nullable<long> EntityId_PI_Entity { get; set; }
    }
}

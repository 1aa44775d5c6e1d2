/*
 * Carries one row of service and schedule ids, an LTE_INSPDETAILS label text, a nullable schedule
 * status id, and status and group text fields, all under the names shown.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetAllagendamentor_Result
    {
        public int hdn_ServiceId { get; set; }
        public int hdn_ScheduleID { get; set; }
        public string LTE_INSPDETAILS_Label1 { get; set; }
        public Nullable<int> hdn_ShedulestatusID { get; set; }
        public string hdn_StatusDescription { get; set; }
        public string hdn_GroupCode { get; set; }
        public string hdn_GroupDescription { get; set; }
    }
}

/*
 * Carries BPM definition fields for a paged list: name, description, parallel flag, user group,
 * and client and service type ids. It adds a Description field that udp_bpmDefintion_Result lacks.
 * It has no product code, notification id, separator, start number or approval flag.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_bpmDefintion_sel_paging_Result
    {
        public long ID { get; set; }
        public string BPMName { get; set; }
        public string BPMDescription { get; set; }
        public Nullable<bool> ParallelExecution { get; set; }
        public string UserGroupDescription { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public Nullable<int> ClientID_CH_tblclientBasic { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public string Description { get; set; }
    }
}

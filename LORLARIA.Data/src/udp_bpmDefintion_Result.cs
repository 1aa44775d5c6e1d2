/*
 * Carries one BPM definition: name, description, a parallel execution flag, user group id and
 * description, and optional client and service type ids. It also holds a product code, a
 * notification id, a separator, a start number and a schedule approval flag.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_bpmDefintion_Result
    {
        public long ID { get; set; }
        public string BPMName { get; set; }
        public string BPMDescription { get; set; }
        public Nullable<bool> ParallelExecution { get; set; }
        public string UserGroupDescription { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public Nullable<int> ClientID_CH_tblclientBasic { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public string ProductCode { get; set; }
        public Nullable<long> NotificationID { get; set; }
        public string Separator { get; set; }
        /// <summary>
        /// StartNo here is a nullable int, unlike the non-nullable long StartNo in the
        /// document-number part rows. Moving values between them needs a null check and a cast.
        /// </summary>
        public Nullable<int> StartNo { get; set; }
        public Nullable<bool> IsScheduleApproval { get; set; }

    }
}

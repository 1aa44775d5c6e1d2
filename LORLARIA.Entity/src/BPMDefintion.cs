/*
 * Holds the settings of one BPM definition as plain properties. These cover names and
 * descriptions, owner and service type links, audit stamps, numbering fields and several nullable
 * flags.
 */
using System;

namespace LORLARIA.Entity
{
    public class BPMDefintion
    {
        public long ID { get; set; }
        public string BPMName { get; set; }
        public string BPMDescription { get; set; }
        public string Description { get; set; }
        public Nullable<bool> ParallelExecution { get; set; }
        public string UserGroupDescription { get; set; }
        /// <summary>
        /// This client link is an int, while the ID_PI_ links are long, so moving values between
        /// the two needs a conversion.
        /// </summary>
        public Nullable<int> ClientID_CH_tblclientBasic { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<long> Notification { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string ProductName { get; set; }
        public string Separator { get; set; }
        /// <summary>
        /// Nullable, so an unset start number reads as null rather than zero.
        /// </summary>
        public Nullable<int> StartNo { get; set; }
        public Nullable<bool> ScheduleApproval { get; set; }
        public Nullable<bool> SnagFlow { get; set; }
    }
}

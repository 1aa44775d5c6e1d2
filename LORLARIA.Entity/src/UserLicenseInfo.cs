/*
 * Holds one license for a user, with number and text, an optional ValidFrom to ValidThru window,
 * audit fields and a client key in CientID_CH_tblClientBasic; every field but ID is nullable or a
 * string.
 */
using System;

namespace LORLARIA.Entity
{
    public class UserLicenseInfo
    {
        public long ID { get; set; }
        public Nullable<int> UserID { get; set; }
        public string LicenseNumber { get; set; }
        public string License { get; set; }
        public Nullable<DateTime> ValidFrom { get; set; }
        public Nullable<DateTime> ValidThru { get; set; }
        public Nullable<int> CreateUserId { get; set; }
        public Nullable<DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        public Nullable<int> CientID_CH_tblClientBasic { get; set; }
    }
}

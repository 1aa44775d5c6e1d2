/*
 * Definition of an extra signature entry: its description, display text, code and name, whether it
 * is mandatory, and audit data kept both as user ids and as user name strings.
 */
using System;

namespace LORLARIA.Entity
{
    public class PI_CheckListAdditonalSignature
    {
        public long ID { get; set; }
        public Nullable<int> ServiceTypeId { get; set; }
        public string Description { get; set; }
        public string DisplayText { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// IsMandatory is a nullable bool, so readers meet three states: true, false and unset.
        /// </summary>
        public Nullable<bool> IsMandatory { get; set; }
        /// <summary>
        /// Audit user ids here are nullable longs, unlike the nullable int ids in
        /// PI_CED_Signatures, so moving values between the two types needs a conversion.
        /// </summary>
        public Nullable<long> CreateUserId { get; set; }
        public string CreateUser { get; set; }
        public Nullable<DateTime> CreationDate { get; set; }
        public Nullable<long> ModifiedUserId { get; set; }
        public string ModifiedUser { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        public string dbImageUrl { get; set; }

    }
}

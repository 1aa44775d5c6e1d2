/*
 * Defines one notification: its name, timing values, client, active flag, the user groups to send
 * to and copy, the channels to use, and whether initiator and responsible are included. Nothing in
 * this class reads these values to send anything.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class NotificationDefinition
    {
        public long ID { get; set; }
        public string NotificationName { get; set; }
        public Nullable<int> NotifyBefore { get; set; }
        public Nullable<int> Recurrence { get; set; }
        public string NotifyUntil { get; set; }
        public int ClientID_CH_tblClientBasic { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public bool IsActive { get; set; }

        /// <summary>
        /// Arrays with no initializer, so both are null until set, and null is distinct from an
        /// empty array.
        /// </summary>
        public long[] ID_PI_UserGroup_To { get; set; }
        public long[] ID_PI_UserGroup_CC { get; set; }
        public bool IsNotifyByEmail { get; set; }
        public bool IsNotifyBySMS { get; set; }
        public bool IsNotifyByPush { get; set; }
        public bool IncludeInitiator { get; set; }
        public bool IncludeResponsible { get; set; }
    }
}

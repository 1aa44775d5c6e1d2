/*
 * Carries one notification setting: a name, NotifyBefore and Recurrence numbers, NotifyUntil as
 * text, an optional client id, audit stamps and an active flag. It also has nullable flags for
 * email, SMS and push delivery and for including the initiator and the responsible.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetAllNotification_Result
    {
        public long ID { get; set; }
        public string NotificationName { get; set; }
        public Nullable<int> NotifyBefore { get; set; }
        public Nullable<int> Recurrence { get; set; }
        public string NotifyUntil { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// IsActive is the only non-nullable flag here. Each of the others can be null, a third
        /// state besides true and false.
        /// </summary>
        public bool IsActive { get; set; }
        public Nullable<bool> IsNotifyByEmail { get; set; }
        public Nullable<bool> IsNotifyBySMS { get; set; }
        public Nullable<bool> IsNotifyByPush { get; set; }
        public Nullable<bool> IncludeInitiator { get; set; }
        public Nullable<bool> IncludeResponsible { get; set; }
    }
}

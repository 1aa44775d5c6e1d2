namespace LORLARIA.Entity
{
    using System;

    /// <summary>
    /// The escalation of one non-conformity, inspection or document: its current activity, alert
    /// and due dates.
    /// </summary>
    public class EscalationExecution
    {
        public int ID { get; set; }
        public Nullable<long> NC_ID { get; set; }
        public Nullable<int> Inspection_ID { get; set; }
        public string Document_ID { get; set; }
        public long ActivityID { get; set; }
        public Nullable<DateTime> AlertDate { get; set; }
        public Nullable<DateTime> DueDate { get; set; }
        public Nullable<DateTime> ActionDate { get; set; }
        public bool IsUpdate { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
    }

    /// <summary>
    /// An escalation workflow of a client, for non-conformities or observations.
    /// </summary>
    public class EscalationWorkFlow
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsNonConformity { get; set; }
        public Nullable<bool> IsObservation { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
    }

    /// <summary>
    /// A notification type sent at one step of an escalation workflow.
    /// </summary>
    public class EscalationNotificationType
    {
        public int ID { get; set; }
        public Nullable<long> ID_PI_EscalationWorkFlowDetails { get; set; }
        public string NotificationType { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
    }
}

/*
 * Records one run of an escalation rule: the task, project, document, workflow detail step and BPM
 * activity execution it concerns, when the alert fired, when action was taken, and an optional
 * linked mail. Each nullable key stands beside a navigation property, and setting one does not
 * update the other within this class.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_EscalationExecution
    {
        public long ID { get; set; }
        public Nullable<long> ID_TM_Task { get; set; }
        public Nullable<int> ProjectID_CH_tblProjectBasics { get; set; }
        /// <summary>
        /// This key holds a Guid value rather than a number like the neighbouring long and int
        /// keys.
        /// </summary>
        public Nullable<System.Guid> ID_PI_Documents { get; set; }
        public Nullable<long> ID_PI_EscalationWorkFlowDetails { get; set; }
        public Nullable<System.DateTime> AlertDate { get; set; }
        public Nullable<System.DateTime> ActionDate { get; set; }
        public Nullable<int> ProductId { get; set; }
        public Nullable<System.TimeSpan> NotificationTime { get; set; }
        public string NotificationCategory { get; set; }
        public Nullable<long> ID_PI_BPMActivitiesExecution { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<long> MAIL_ID_tblMail { get; set; }
        public Nullable<int> CreatedUserID { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual CH_tblProjectBasics CH_tblProjectBasics { get; set; }
        public virtual PI_BPMActivitiesExecution PI_BPMActivitiesExecution { get; set; }
        public virtual PI_Documents PI_Documents { get; set; }
        public virtual PI_EscalationWorkFlowDetails PI_EscalationWorkFlowDetails { get; set; }
        public virtual TM_Task TM_Task { get; set; }
        public virtual tblMail tblMail { get; set; }
    }
}

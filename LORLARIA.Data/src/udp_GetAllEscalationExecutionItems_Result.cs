/*
 * Carries one escalation execution item together with the fields of an escalation workflow detail
 * in the same row. The first group holds non-conformity, inspection and document ids, due, alert
 * and action dates, an activity id and a grouping flag. The second group, starting at ID1, holds
 * name, description, responsible and allocator flags, a user group id, an Overdue value, a
 * workflow id, reminder and escalation flags and an email id.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetAllEscalationExecutionItems_Result
    {
        public long ID { get; set; }
        public Nullable<long> NC_ID { get; set; }
        public Nullable<long> Inspection_ID { get; set; }
        public Nullable<System.Guid> Document_ID { get; set; }
        public Nullable<System.DateTime> DueDate { get; set; }
        public Nullable<System.DateTime> AlertDate { get; set; }
        public Nullable<long> ActivityID { get; set; }
        public Nullable<bool> GroupBy { get; set; }
        public Nullable<System.DateTime> ActionDate { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// Names that repeat the first group take a 1 suffix: ID1, CreatorUserId1, CreationDate1,
        /// ModifierUserId1, ModifiedDate1 and GroupBy1. ID and ID1 are therefore different values,
        /// and both are non-nullable.
        /// </summary>
        public long ID1 { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsResponsible { get; set; }
        public Nullable<bool> IsAllocator { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public Nullable<int> Overdue { get; set; }
        public Nullable<int> CreatorUserId1 { get; set; }
        public Nullable<System.DateTime> CreationDate1 { get; set; }
        public Nullable<int> ModifierUserId1 { get; set; }
        public Nullable<System.DateTime> ModifiedDate1 { get; set; }
        public Nullable<long> ID_PI_EscalationWorkFlow { get; set; }
        public Nullable<bool> IsReminder { get; set; }
        public Nullable<bool> IsEscalation { get; set; }
        public Nullable<bool> GroupBy1 { get; set; }
        public string EmailId { get; set; }
    }
}

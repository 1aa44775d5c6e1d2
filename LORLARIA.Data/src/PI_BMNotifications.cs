/*
 * Stores a notification with contact details (name, address, location, telephone, email), a
 * description and a NotificationType string. It can be tied to a tblMail row and to a PI_Subjects
 * row.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_BMNotifications
    {
        public long ID { get; set; }
        public Nullable<long> MAIL_ID_tblMail { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Location { get; set; }
        public string Telephone { get; set; }
        public string Email { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// FactCreatedDate is kept apart from CreatedDate, the row's own audit date. This entity
        /// has creation audit fields only, with no modifier fields.
        /// </summary>
        public Nullable<System.DateTime> FactCreatedDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ID_PI_Subjects { get; set; }
        public string NotificationType { get; set; }
    
        public virtual PI_Subjects PI_Subjects { get; set; }
        public virtual tblMail tblMail { get; set; }
    }
}

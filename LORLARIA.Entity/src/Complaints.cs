/*
 * Holds one complaint: the complainant's contact text, a description and the date of the facts. It
 * also carries creation audit fields, a required client ID and mail link, and an optional subject
 * ID.
 */
using System;

namespace LORLARIA.Entity
{
    public class Complaints
    {
        public long ID { get; set; }
        public long MAIL_ID_tblMail { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Location { get; set; }
        public string Telephone { get; set; }
        public string Email { get; set; }
        public string Description { get; set; }
        public Nullable<System.DateTime> FactsCreatedDate { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public int ClientId { get; set; }
        /// <summary>
        /// A nullable int, matching the int ID of PI_Subjects.
        /// </summary>
        public Nullable<int> ID_PI_Subjects { get; set; }
        public string NotificationType { get; set; }
    }
}

/*
 * Holds one contact's name, country, role, phone numbers, email, company and designation, linked
 * through ParentID and Type; the audit fields stay null until they are set.
 */
using System;


namespace LORLARIA.Entity
{
    public class Contacts
    {
        public long ID { get; set; }

        public string ContactName { get; set; }

        public string Country { get; set; }

        public string Role { get; set; }

        public string Telephone { get; set; }

        public string Mobile { get; set; }

        public string Fax { get; set; }

        public string EMail { get; set; }

        public string Observations { get; set; }

        /// <summary>
        /// ParentID is a non-nullable long, so a contact built without one carries 0 rather than
        /// null.
        /// </summary>
        public long ParentID { get; set; }

        public string Type { get; set; }

        public bool? IsMainContact { get; set; }

        /// <summary>
        /// IsSendReportMail is a nullable flag and SendReportMail is a separate string; this class
        /// keeps no link between the two.
        /// </summary>
        public bool? IsSendReportMail { get; set; }

        public string SendReportMail { get; set; }

        public string Company { get; set; }

        public int? CreatedUserId { get; set; }

        public DateTime? CreationDate { get; set; }

        public int? ModifiedUserId { get; set; }

        public DateTime? ModifiedDate { get; set; }
        public int? DesignationId_CH_tblMastDesignation { get; set; }
        public string DesignationDesc { get; set; }
    }
}

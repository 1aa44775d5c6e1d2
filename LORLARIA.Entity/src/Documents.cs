/*
 * A plain data object for a document. It holds a string ID, name and file link, a public access
 * flag, an owning client and product, a lookup value, an escalation workflow, a validity date with
 * the alert address, and audit stamps.
 */
namespace LORLARIA.Entity
{
    using System;

    /// <summary>
    /// An organisation document, with its validity and escalation settings and the link to its
    /// file.
    /// </summary>
    public class Documents
    {
        /// <summary>
        /// The ID is a string, unlike the numeric keys elsewhere, and matches the string
        /// Document_ID that an escalation execution uses to refer to a document.
        /// </summary>
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string FileName { get; set; }
        public string DocumentUrl { get; set; }
        public Nullable<bool> PublicAccess { get; set; }
        public Nullable<int> ClientID_Ch_tblClientBasic { get; set; }
        public Nullable<int> ProductID { get; set; }
        public string ProductName { get; set; }
        public Nullable<long> ID_PI_LookupValues { get; set; }
        public Nullable<long> ID_PI_EscalationWorkFlow { get; set; }
        /// <summary>
        /// Nullable, so a document may have no validity date; AlertEmailTo is a single string that
        /// holds where alerts are sent.
        /// </summary>
        public Nullable<DateTime> ValidityDate { get; set; }
        public string AlertEmailTo { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
    }
}

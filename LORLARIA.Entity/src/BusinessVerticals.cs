/*
 * Holds one business vertical link for a client, with licence, scanner, portal and feedback
 * settings. These are mostly nullable flags, kept alongside audit fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class BusinessVerticals
    {
        public long ID { get; set; }
        /// <summary>
        /// An int client ID sits next to a long vertical ID, so the two columns use different
        /// integer widths.
        /// </summary>
        public int ID_CLIENTBASIC { get; set; }
        public long ID_VERTICALS { get; set; }
        public Nullable<int> CREATEDUSER { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }
        public Nullable<int> MODIFIEDUSER { get; set; }
        public Nullable<System.DateTime> MODIFIEDDATE { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> LicenseType { get; set; }
        public string LicenseKey { get; set; }
        /// <summary>
        /// Nullable, so null stays distinct from false when testing these scanner flags.
        /// </summary>
        public Nullable<bool> IsScannerEnable { get; set; }
        public Nullable<bool> QRScanner { get; set; }
        public Nullable<bool> LPRScanner { get; set; }
        public string ScannerTypeCode { get; set; }
        public string PortalLink { get; set; }
        public Nullable<bool> IsFeedbackEnable { get; set; }
        public string FeedbackModuleKey { get; set; }
    }
}

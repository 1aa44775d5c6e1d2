/*
 * Holds per-client switches and defaults: geofencing, home screen, culture, time zone, list and
 * layout defaults, password expiry, image options and feature flags. Every flag is a nullable bool
 * with three states, and nothing here supplies a default for null. Culture, TimeZone and the
 * layout strings are plain text that the class does not check.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_EnterpriseSettings
    {
        public long ID { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<bool> EnableGEOFencing { get; set; }
        /// <summary>
        /// Radius is stored apart from EnableGEOFencing, and the class does not require a value
        /// when the flag is true.
        /// </summary>
        public Nullable<int> Radius { get; set; }
        public Nullable<long> HomeScreen { get; set; }
        public string Culture { get; set; }
        public string TimeZone { get; set; }
        public Nullable<bool> IsBackToList { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<bool> EnableOBJLVLChecklist { get; set; }
        public Nullable<bool> EnableObjectGroup { get; set; }
        /// <summary>
        /// A nullable int with no unit given, and the class does not reject zero or negative
        /// values.
        /// </summary>
        public Nullable<int> PasswordPeriodicexpiry { get; set; }
        public Nullable<bool> EnableBPM { get; set; }
        public Nullable<bool> BackupImage { get; set; }
        public Nullable<bool> EnableNestedObject { get; set; }
        public Nullable<bool> EnableProductEntity { get; set; }
        public Nullable<bool> EnableActivityDateUpdation { get; set; }
        public Nullable<bool> IsEnableImageSave { get; set; }
        public Nullable<bool> IsEnableOnlyCamera { get; set; }
        public Nullable<bool> IsDefaultQuickAccess { get; set; }
        public string DefaultListView { get; set; }
        public Nullable<bool> EntityGeoFencing { get; set; }
        public Nullable<bool> ObjectGeoFencing { get; set; }
        public string DefaultLayout { get; set; }
        /// <summary>
        /// Nullable, with no upper or lower bound enforced here.
        /// </summary>
        public Nullable<int> AttachmentImageCount { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
    }
}

/*
 * Stores one client's enterprise-wide settings: home screen, culture and time zone, switches for
 * geofencing, checklists, images, quick access and layout, and audit fields. Some switches are
 * plain bools that default to false, while the rest are nullable bools, where null is a third
 * state distinct from false.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class EnterpriseSetting
    {
        public long ID { get; set; }
        public Nullable<int> ClientID { get; set; }
        public Nullable<long> HomeScreen { get; set; }
        public string Culture { get; set; }
        public string TimeZone { get; set; }
        public bool IsBackToList { get; set; }
        public bool EnableObjectGroup { get; set; }
        public Nullable<int> Radius { get; set; }
        public bool EnableGEOFencing { get; set; }
        public bool EnableOBJLVLChecklist { get; set; }
        public int CreatedUserId { get; set; }
        /// <summary>
        /// Non-nullable, so an object built without setting it holds DateTime.MinValue rather than
        /// null.
        /// </summary>
        public System.DateTime CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// A plain int, so it reads 0 when never set.
        /// </summary>
        public int PasswordPeriodicexpiry { get; set; }
        public Nullable<bool> EnableBPM { get; set; }
        public Nullable<bool> BackupImage { get; set; }
        public Nullable<bool> EnableNestedObject { get; set; }
        public Nullable<bool> EntityGeoFencing { get; set; }
        public Nullable<bool> ObjectGeoFencing { get; set; }
        public Nullable<bool> EnableProductEntity { get; set; }
        public Nullable<bool> IsEnableImageSave { get; set; }
        public Nullable<bool> IsEnableOnlyCamera { get; set; }
        public Nullable<bool> IsEnableDefaultQuickAccess { get; set; }
        public string DefaultListView { get; set; }
        public string DefaultLayout { get; set; }
    }
}

/*
 * Collects settings per client and vertical: required IDs and two required feature switches.
 * Nullable fields then cover other features, geo radius, scanner code, theme and logo location,
 * the default list view and an attachment image count.
 */
using System;

namespace LORLARIA.Entity
{
    public class EnterpriseSettings
    {
        public int ClientId { get; set; }
        public int VerticalId { get; set; }
        public long BusinessVerticalsId { get; set; }
        /// <summary>
        /// These two are plain bools defaulting to false, whereas the nullable flags below can also
        /// be null when unset.
        /// </summary>
        public bool EnableTaskManager { get; set; }
        public bool EnableContractModule { get; set; }
        public Nullable<bool> EnableGeoFencing { get; set; }
        public Nullable<bool> EnableOBJLVLChecklist { get; set; }
        public Nullable<bool> EnableObjectGroup { get; set; }
        /// <summary>
        /// Nullable int, so an unset radius reads as null rather than zero.
        /// </summary>
        public Nullable<int> GeoRadius { get; set; }
        public string ScannerTypeCode { get; set; }
        public Nullable<bool> ApplyDefaultAnswers { get; set; }
        public string ThemeName { get; set; }
        public string LogoPath { get; set; }
        public string LogoName { get; set; }
        public Nullable<bool> EnableBPM { get; set; }
        public Nullable<bool> BackupImage { get; set; }
        public Nullable<bool> IsEnableSaveCaptureImage { get; set; }
        public Nullable<bool> IsEnableOnlyCamera { get; set; }
        public Nullable<bool> EnableNestedObject { get; set; }
        public Nullable<bool> IsDefaultQuickAccess { get; set; }
        public string DefaultListView { get; set; }
        public Nullable<int> AttachmentImageCount { get; set; }
    }
}

/*
 * Holds one client's report format choice for a product or service type: the format id, a default
 * flag, heading and font color strings, audit fields, and Product, Checklist and ReportFormat as
 * text.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public partial class ReportConfiguration
    {
        public long ID { get; set; }
        /// <summary>
        /// ClientID and CreatorUserId are non-nullable ints that read 0 if never set, and
        /// CreationDate reads DateTime.MinValue.
        /// </summary>
        public int ClientID { get; set; }
        public long ID_ReportFormats { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        public int CreatorUserId { get; set; }
        public System.DateTime CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public Nullable<int> ServiceTypeId_CH_tblMastserviceType { get; set; }
        
        public string FormatColorH1 { get; set; }
        public string FormatColorH2 { get; set; }
        public string FormatColorH3 { get; set; }
        public string FontColor { get; set; }

        public string Product { get; set; }
        public string Checklist { get; set; }
        public string ReportFormat { get; set; }
        
    }
}

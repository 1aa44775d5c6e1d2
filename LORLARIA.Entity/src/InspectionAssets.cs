/*
 * Records one asset checked in an inspection. It holds the AgendamentorId_CH_tblAgendamentor and
 * asset master keys, an optional contract asset, dates, system and final results, and audit
 * stamps, followed by descriptive fields for asset category, asset, brand, producer, seal, license
 * and certification level.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class InspectionAssets
    {
        public long ID { get; set; }
        public int AgendamentorId_CH_tblAgendamentor { get; set; }
        public long ID_PI_AssetMaster { get; set; }
        public Nullable<long> ID_PI_ContractAssets { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public Nullable<System.DateTime> InspectionDate { get; set; }
        /// <summary>
        /// SystemResult, Result and ResultDisplayText are three independent strings, so the final
        /// result can differ from the system one.
        /// </summary>
        public string SystemResult { get; set; }
        public string Result { get; set; }
        public string ResultDisplayText { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        
        /// <summary>
        /// ID_PI_AssetCategory and BrandID are non-nullable and read 0 when unset, while ProducerID
        /// can be null.
        /// </summary>
        public long ID_PI_AssetCategory { get; set; }
        public string AssetCategoryCode { get; set; }
        public string AssetCategoryDescription { get; set; }
        public string AssetCode { get; set; }
        public string AssetDescription { get; set; }
        public Nullable<System.DateTime> ValidFrom { get; set; }
        public Nullable<System.DateTime> ValidTo { get; set; }
        public long BrandID { get; set; }
        public string BrandDescription { get; set; }
        public Nullable<long> ProducerID { get; set; }
        public string ProducerDescription { get; set; }
        public string AssetSealType { get; set; }
        public string AssetLicenseNumber { get; set; }
        public string CertificationLevel { get; set; }
    }
}

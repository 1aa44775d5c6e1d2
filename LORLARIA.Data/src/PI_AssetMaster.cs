/*
 * Describes one asset by its code, name, description, image path, status, brand, price fork and
 * product links. Nullable keys tie it to a BUSINESSVERTICAL, a PI_AssetCategory, a PI_Entity and a
 * PI_Establishment. Its seals, contract entries and inspection entries hang off it as
 * PI_AssetSeals, PI_ContractAssets and PI_InspectionAssets collections, which the constructor
 * creates empty. Every key is nullable, so any of these links may be missing.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_AssetMaster
    {
        public PI_AssetMaster()
        {
            this.PI_AssetSeals = new HashSet<PI_AssetSeals>();
            this.PI_ContractAssets = new HashSet<PI_ContractAssets>();
            this.PI_InspectionAssets = new HashSet<PI_InspectionAssets>();
        }
    
        public long ID { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public Nullable<long> ID_PI_AssetCategory { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
        public string ImagePath { get; set; }
        public Nullable<bool> Active { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// ID_PI_Brand has no navigation property in this class. The Brand string further down
        /// holds a brand as text, and this class does not connect the two.
        /// </summary>
        public Nullable<long> ID_PI_Brand { get; set; }
        public string PriceFork { get; set; }
        public string URLProductPicture { get; set; }
        public string URLProductSheet { get; set; }
        public string Segments { get; set; }
        public string AssetName { get; set; }
        public string AssetStatus { get; set; }
        public string Brand { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual PI_AssetCategory PI_AssetCategory { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
        public virtual ICollection<PI_AssetSeals> PI_AssetSeals { get; set; }
        public virtual ICollection<PI_ContractAssets> PI_ContractAssets { get; set; }
        public virtual ICollection<PI_InspectionAssets> PI_InspectionAssets { get; set; }
    }
}

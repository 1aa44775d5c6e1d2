/*
 * Links a PI_Seals seal to a PI_AssetMaster asset; both keys are nullable. It keeps seal-specific
 * dates for publication, candidature, signature, tested publication and the seal itself, plus a
 * price fork and seal code. The constructor starts its PI_ContractAssets collection empty. The
 * same type is also collected on PI_AssetMaster, so contract rows can relate to an asset-seal
 * pairing as well as to an asset.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_AssetSeals
    {
        public PI_AssetSeals()
        {
            this.PI_ContractAssets = new HashSet<PI_ContractAssets>();
        }
    
        public long ID { get; set; }
        public Nullable<long> ID_PI_Seals { get; set; }
        public Nullable<long> ID_PI_AssetMaster { get; set; }
        public Nullable<bool> Active { get; set; }
        /// <summary>
        /// Every date here is nullable, so any of them can be absent independently of the others.
        /// </summary>
        public Nullable<System.DateTime> Seal_PublishDate { get; set; }
        public Nullable<System.DateTime> Candidature_Possible_Date { get; set; }
        public Nullable<System.DateTime> Signature_Possible_Date { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<System.DateTime> Tested_Publication_Date { get; set; }
        public string PriceFork { get; set; }
        public string SealsCode { get; set; }
        public Nullable<System.DateTime> SealDate { get; set; }
    
        public virtual PI_AssetMaster PI_AssetMaster { get; set; }
        public virtual PI_Seals PI_Seals { get; set; }
        public virtual ICollection<PI_ContractAssets> PI_ContractAssets { get; set; }
    }
}

/*
 * Asset under a contract, with a licence number, certification text, status, candidature,
 * contract-end, seal-removal and validity dates, and audit stamps. Nullable keys point to an asset
 * master, asset seals, a certification level and a contract master. It owns a collection of
 * service communications that starts empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ContractAssets
    {
        public PI_ContractAssets()
        {
            this.PI_ServiceCommunication = new HashSet<PI_ServiceCommunication>();
        }
    
        public long ID { get; set; }
        public Nullable<bool> Active { get; set; }
        public string AssetLicenceNumber { get; set; }
        public Nullable<System.DateTime> CandidatureDate { get; set; }
        public string Certification_Desc { get; set; }
        public Nullable<System.DateTime> ContractToDate { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        /// <summary>
        /// The key and the navigation are independent auto-properties: setting ID_PI_AssetMaster to
        /// 5 leaves PI_AssetMaster as it was, and the reverse also holds.
        /// </summary>
        public Nullable<long> ID_PI_AssetMaster { get; set; }
        public Nullable<long> ID_PI_AssetSeals { get; set; }
        /// <summary>
        /// ID_PI_CertificationLevel has no matching navigation property.
        /// </summary>
        public Nullable<long> ID_PI_CertificationLevel { get; set; }
        public Nullable<long> ID_PI_ContractMaster { get; set; }
        public string LongDescription { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> Seal_Removal_Date { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// ValidTo and ContractToDate are separate nullable dates, and null means unset.
        /// </summary>
        public Nullable<System.DateTime> ValidTo { get; set; }
    
        public virtual PI_AssetMaster PI_AssetMaster { get; set; }
        public virtual PI_AssetSeals PI_AssetSeals { get; set; }
        public virtual ICollection<PI_ServiceCommunication> PI_ServiceCommunication { get; set; }
        public virtual PI_ContractMaster PI_ContractMaster { get; set; }
    }
}

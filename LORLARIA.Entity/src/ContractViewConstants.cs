/*
 * Collects string constants used as field keys for contract, asset, seal, producer and brand data.
 * The first nine share one prefix and end in ID. Most of the rest join words with underscores.
 */
namespace LORLARIA.Entity
{
    public class ContractViewConstants
    {
        /// <summary>
        /// C# const values are copied into calling assemblies at compile time, so changing one
        /// means rebuilding every project that reads it.
        /// </summary>
        public const string ContractAssetID = "hdnContractAssetID";
        public const string ContractMasterID = "hdnContractMasterID";
        public const string AssetSealID = "hdnAssetSealID";
        public const string AssetMasterID = "hdnAssetMasterID";
        public const string SealID = "hdnSealID";
        public const string BrandID = "hdnBrandID";
        public const string ProducerID = "hdnProducerID";
        public const string AssetCategoryID = "hdnAssetCategoryID";
        public const string CertificationLevelID = "hdnCertificationLevelID";
        public const string ProducerName = "Producer_Name'";
        public const string ProducerAddress = "Producer_Address'";
        public const string ProducerLocation = "Producer_Location'";
        public const string ProducerDoorNo = "Producer_DoorNo'";

        public const string ProducerTelephone = "Producer_Telephone'";
        public const string ProducerEmail = "Producer_Email'";
        public const string ProducerFloor = "Producer_Floor'";
        public const string ProducerBlock = "Producer_Block'";
        public const string ProducerPostalCode = "Producer_PostalCode'";
        /// <summary>
        /// Brand is the only key here whose value is exactly its own name.
        /// </summary>
        public const string Brand = "Brand";

        public const string AssetCategory = "Asset_Category'";
        public const string AssetCode = "Asset_Code'";
        public const string AssetDescription = "Asset_Description'";
        public const string AssetSeal = "Asset_Seal'";
        public const string ContractNumber = "Contract_Number'";
        public const string ContractReference_Number = "Contract_Reference_Number'";
        /// <summary>
        /// Contract and seal dates each come as a From and To pair of keys, and the seal also has a
        /// separate removal date key.
        /// </summary>
        public const string ContractValidFrom = "Contract_ValidFrom'";
        public const string ContractValidTo = "Contract_ValidTo'";
        public const string SealValid_From = "Seal_Valid_From'";
        public const string SealValid_To = "Seal_Valid_To'";
        public const string SealRemoval_Date = "Seal_Removal_Date'";
    }
}

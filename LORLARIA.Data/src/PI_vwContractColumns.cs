/*
 * Holds one contract asset row: hidden id columns, producer contact and address strings, brand,
 * asset and seal descriptions, and nullable contract and seal validity dates.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_vwContractColumns
    {
        /// <summary>
        /// These ids are non-nullable longs that read as zero when unset. Only
        /// hdnCertificationLevelID below is nullable.
        /// </summary>
        public long hdnContractAssetID { get; set; }
        public long hdnContractMasterID { get; set; }
        public long hdnAssetSealID { get; set; }
        public long hdnAssetMasterID { get; set; }
        public long hdnBrandID { get; set; }
        public long hdnSealID { get; set; }
        public long hdnProducerID { get; set; }
        public long hdnAssetCategoryID { get; set; }
        public Nullable<long> hdnCertificationLevelID { get; set; }
        public string Producer_Name { get; set; }
        public string Producer_Address { get; set; }
        public string Producer_Location { get; set; }
        public string Producer_DoorNo { get; set; }
        public string Producer_Telephone { get; set; }
        public string Producer_Email { get; set; }
        public string Producer_Floor { get; set; }
        public string Producer_Block { get; set; }
        public string Producer_PostalCode { get; set; }
        public string Brand { get; set; }
        public string Asset_Category { get; set; }
        public string Asset_Code { get; set; }
        public string Asset_Description { get; set; }
        public string Asset_Seal { get; set; }
        public string Contract_Number { get; set; }
        public string Contract_Reference_Number { get; set; }
        /// <summary>
        /// Contract and seal validity bounds are nullable, so an open-ended range shows up as null
        /// rather than a sentinel date.
        /// </summary>
        public Nullable<System.DateTime> Contract_ValidFrom { get; set; }
        public Nullable<System.DateTime> Contract_ValidTo { get; set; }
        public Nullable<System.DateTime> Seal_Valid_From { get; set; }
        public Nullable<System.DateTime> Seal_Valid_To { get; set; }
        public Nullable<System.DateTime> Seal_Removal_Date { get; set; }
        /// <summary>
        /// Seal_Removal_Days is held as its own nullable int and is not derived here from
        /// Seal_Removal_Date.
        /// </summary>
        public Nullable<int> Seal_Removal_Days { get; set; }
    }
}

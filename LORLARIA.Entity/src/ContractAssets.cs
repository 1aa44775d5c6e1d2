/*
 * Holds one flattened row of contract, asset, seal, brand, category, producer and certification
 * data as plain properties with no behaviour. Many ids come with a matching text field, such as
 * ID_PI_Brand with Brand and ID_PI_AssetCategory with AssetCategory, so a row carries both the id
 * and the name. Most value types are nullable, so missing data reads as null rather than a
 * default.
 */
using System;

namespace LORLARIA.Entity
{
    /// <summary>
    /// Wide row combining contract, asset, seal, producer and certification data for contract asset
    /// views.
    /// </summary>
    public class ContractAssets
    {
        /// <summary>
        /// ID is not nullable, unlike the ID_PI_ references below, so an unset row reads 0 here.
        /// </summary>
        public long ID { get; set; }
        public Nullable<long> ID_PI_ContractMaster { get; set; }
        public Nullable<long> ID_PI_AssetMaster { get; set; }
        public Nullable<long> ID_PI_AssetSeals { get; set; }
        public Nullable<long> ID_PI_AssetCategory { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<long> ID_PI_Brand { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
        /// <summary>
        /// ValidFrom and ValidTo are both nullable and nothing here relates them, so either end of
        /// the range can be left open.
        /// </summary>
        public Nullable<System.DateTime> ValidFrom { get; set; }
        public Nullable<System.DateTime> ValidTo { get; set; }
        /// <summary>
        /// Active is a nullable bool and so has three states: true, false and unset.
        /// </summary>
        public Nullable<bool> Active { get; set; }
        public string DisplayText { get; set; }
        public string SealType { get; set; }
        public string AssetDescription { get; set; }
        public Nullable<System.DateTime> SignatureDate { get; set; }
        public Nullable<System.DateTime> SealRemovalDate { get; set; }
        public string Brand { get; set; }
        public string AssetCategory { get; set; }
        public string AssetName { get; set; }
        public string AssetSeals { get; set; }
        /// <summary>
        /// The seal start, end and publish dates are separate from ValidFrom and ValidTo, and this
        /// class keeps no link between the two sets.
        /// </summary>
        public Nullable<System.DateTime> SealStartDate { get; set; }
        public Nullable<System.DateTime> SealEndDate { get; set; }
        public Nullable<System.DateTime> SealPublishDate { get; set; }
        public string AssetCode { get; set; }
        /// <summary>
        /// CertificationLevel is an id, and its text comes in CertificationDesc and
        /// CertificationCode.
        /// </summary>
        public Nullable<long> CertificationLevel { get; set; }
        public string CertificationDesc { get; set; }
        public string CertificationCode { get; set; }
        public string AssetStatus { get; set; }
        public Nullable<System.DateTime> CandidaturePossibleDate { get; set; }
        public Nullable<System.DateTime> SignaturePossibleDate { get; set; }
        public Nullable<System.DateTime> ContractToDate { get; set; }
        /// <summary>
        /// The audit user ids are int, while the record ids in this class are long.
        /// </summary>
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string ProducerName { get; set; }
        public string CommercialName { get; set; }
        public string ContractNumber { get; set; }
        public string ReferenceNumber { get; set; }
        public string ContractType { get; set; }
        public string ContractName { get; set; }
        public string DownloadLink { get; set; }
        public string Observation { get; set; }
        public string LicenseNumber { get; set; }
        public Nullable<long> BusinessVerticalID { get; set; }
        /// <summary>
        /// ProducerID is not nullable, so a missing producer reads as 0.
        /// </summary>
        public long ProducerID { get; set; }
        public string ProducerAddress { get; set; }
        public string ProducerDoorNo { get; set; }
        public string ProducerFloor { get; set; }
        public string ProducerBlock { get; set; }
        public string ProducerEmail { get; set; }
        public string ClientName { get; set; }
        /// <summary>
        /// RecordCount is carried on each row so a paged list can report its total.
        /// </summary>
        public int RecordCount { get; set; }
        public Nullable<System.DateTime> CandidatureDate { get; set; }
        public string ProducerContactName { get; set; }
        /// <summary>
        /// ContractStatusID is a string, not a numeric id.
        /// </summary>
        public string ContractStatusID { get; set; }
        public string ContractStatusName { get; set; }
        /// <summary>
        /// The name CurrenyDisplay is spelled this way; serializers that bind by name need that
        /// exact spelling.
        /// </summary>
        public string CurrenyDisplay { get; set; }
        /// <summary>
        /// EntityId has the same type as ID_PI_Entity, and nothing in this class ties the two
        /// together.
        /// </summary>
        public Nullable<long> EntityId { get; set; }
    }
}

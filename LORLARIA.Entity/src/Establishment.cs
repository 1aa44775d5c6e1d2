/*
 * Stores one establishment of an entity. It holds names, address parts, coordinates kept as
 * strings, contact details, tax and ERP fields, optional keys to postal code, cluster, parent
 * object and other records, validity settings and an IsDeleted flag.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class Establishment
    {
        public long ID { get; set; }
        /// <summary>
        /// ID_PI_Entity is non-nullable, so every establishment carries an entity key, and it reads
        /// 0 when unset.
        /// </summary>
        public long ID_PI_Entity { get; set; }
        public string NameofEstablishment { get; set; }
        public string EntityName { get; set; }
        public string Features { get; set; }
        public string Addresses { get; set; }
        public string PostalCode { get; set; }
        public string Location { get; set; }
        public string County { get; set; }
        public string District { get; set; }
        public Nullable<int> CountryId_CH_tblMastCountry { get; set; }
        /// <summary>
        /// Latitude, Longitude and Radius are strings, so numeric use needs parsing with an
        /// explicit culture. "38.7" and "38,7" parse differently under different cultures.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string EMail { get; set; }
        public string Telephone { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string Radius { get; set; }
        public Nullable<int> NaturezaId_CH_tblMastNatureza { get; set; }
        public string ObjectTypeDescription { get; set; }
        public Nullable<int> RegionId_CH_tblMastRegions { get; set; }
        public string DoorNo { get; set; }
        public string Floor { get; set; }
        public string Block { get; set; }
        /// <summary>
        /// InvoiceAddress and IsDeleted are plain bools that start false, unlike the nullable keys
        /// around them.
        /// </summary>
        public bool InvoiceAddress { get; set; }
        public Nullable<long> ID_PI_PostalCode { get; set; }
        public string Observation { get; set; }
        public string NIF { get; set; }
        public Nullable<long> ID_PI_Title { get; set; }
        public Nullable<long> ID_PI_ExternalUsers { get; set; }

        public Nullable<long> ID_PI_EconomicActivities { get; set; }

        public string Erp_AddressCode { get; set; }

        public string Erp_ClientName { get; set; }
        public string CUIId { get; set; }
        public bool IsDeleted { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public string AssetNumber { get; set; }

        /// <summary>
        /// Validity is spread over four optional values: a date, an apply date, an interval type
        /// string and an interval count. Nothing here ties them together.
        /// </summary>
        public Nullable<System.DateTime> ValidityDate { get; set; }

        public Nullable<System.DateTime> ValidityApplyDate { get; set; }

        public string ValidityIntervalType { get; set; }

        public Nullable<int> ValidityInterval { get; set; }

        public Nullable<long> ID_PI_Cluster { get; set; }
        public Nullable<int> EmployeeId_CH_tblEmployeeBasics_Technico { get; set; }
        /// <summary>
        /// ParentId, ParentObjectname and ParentObjectTypeId are independent optional values, and
        /// this class does not derive the name or type from ParentId.
        /// </summary>
        public Nullable<long> ParentId { get; set; }
        public string ParentObjectname { get; set; }
        public Nullable<long> ParentObjectTypeId { get; set; }
    }
}

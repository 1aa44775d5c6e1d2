/*
 * Holds one address row that may belong to a client, with its location text, coordinates kept as
 * strings, nullable audit stamps and links to a country, an address type and an entity. The
 * constructor fills each of the four child collections with an empty HashSet, while the
 * single-valued navigations start null until they are assigned or loaded. No logic ties the scalar
 * keys to the navigations, so callers must keep ClientId and CH_tblClientBasic in step themselves.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public class CH_tblClientAddress
    {
        public CH_tblClientAddress()
        {
            this.CH_tblProjectBasics = new HashSet<CH_tblProjectBasics>();
            this.CompanyAddressRegions = new HashSet<CompanyAddressRegion>();
            this.CompanyBranchUsers = new HashSet<CompanyBranchUser>();
            this.PI_ICar_CompanyInfo = new HashSet<PI_ICar_CompanyInfo>();
        }

        public int ClientAddressId { get; set; }
        /// <summary>
        /// ClientId is nullable but CountryId is a plain int, so an address can exist without a
        /// client yet always carries a country id, which reads 0 on a new instance.
        /// </summary>
        public Nullable<int> ClientId { get; set; }
        public bool IsMainAddress { get; set; }
        public string Address { get; set; }
        public string Lattitude { get; set; }
        public string Longitude { get; set; }
        public string Localidade { get; set; }
        public string Conselho { get; set; }
        public string Distrito { get; set; }
        public string CodigpoPostal { get; set; }
        public int CountryId { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<long> ID_PI_AddressType { get; set; }
        public string Observations { get; set; }
        public Nullable<bool> Active { get; set; }
        public string PrintingAddress { get; set; }
        public string ERP_Code { get; set; }
        public string ContractRefNo { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual CH_tblMastCountry CH_tblMastCountry { get; set; }
        public virtual PI_AddressType PI_AddressType { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
        public virtual ICollection<CH_tblProjectBasics> CH_tblProjectBasics { get; set; }
        public virtual ICollection<CompanyAddressRegion> CompanyAddressRegions { get; set; }
        public virtual ICollection<CompanyBranchUser> CompanyBranchUsers { get; set; }
        public virtual ICollection<PI_ICar_CompanyInfo> PI_ICar_CompanyInfo { get; set; }
    }
}

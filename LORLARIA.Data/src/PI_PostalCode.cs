/*
 * Postal code entity holding a Code and a Locality for a client and a region, with navigations to
 * a country, a region and a PI_TownCode. It also has collections of the project objects, address
 * repository rows, entities and establishments linked to it. Of the three navigations, only the
 * region link has a key column declared in this class.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_PostalCode
    {
        /// <summary>
        /// All four collections start as empty HashSets, so code can add to any of them on a new
        /// postal code without null checks.
        /// </summary>
        public PI_PostalCode()
        {
            this.CH_tblProjectObjects = new HashSet<CH_tblProjectObjects>();
            this.PI_AddressRepository = new HashSet<PI_AddressRepository>();
            this.PI_Entity = new HashSet<PI_Entity>();
            this.PI_Establishment = new HashSet<PI_Establishment>();
        }
    
        public long ID { get; set; }
        public Nullable<int> ClientID { get; set; }
        public string Code { get; set; }
        public Nullable<int> RegionId_CH_tblMastRegions { get; set; }
        public string Locality { get; set; }
    
        public virtual CH_tblMastCountry CH_tblMastCountry { get; set; }
        public virtual CH_tblMastRegions CH_tblMastRegions { get; set; }
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects { get; set; }
        public virtual ICollection<PI_AddressRepository> PI_AddressRepository { get; set; }
        public virtual ICollection<PI_Entity> PI_Entity { get; set; }
        public virtual ICollection<PI_Establishment> PI_Establishment { get; set; }
        public virtual PI_TownCode PI_TownCode { get; set; }
    }
}

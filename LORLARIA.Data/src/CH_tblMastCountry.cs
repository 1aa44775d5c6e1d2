/*
 * Stores a country with a description, four separate code strings, an active flag and nullable
 * audit fields. It references an optional client and exposes collections of addresses, districts,
 * entities, establishments, postal codes and project objects.
 */
namespace LORLARIA.Data {
    using System;
    using System.Collections.Generic;
    
    public partial class CH_tblMastCountry {
        /// <summary>
        /// Each of the six collections starts as an empty HashSet, so related records can be added
        /// to a new country without null checks.
        /// </summary>
        public CH_tblMastCountry() {
            this.CH_tblClientAddress = new HashSet<CH_tblClientAddress>();
            this.PI_District = new HashSet<PI_District>();
            this.PI_Entity = new HashSet<PI_Entity>();
            this.PI_Establishment = new HashSet<PI_Establishment>();
            this.PI_PostalCode = new HashSet<PI_PostalCode>();
            this.CH_tblProjectObjects = new HashSet<CH_tblProjectObjects>();
        }
    
        public int CountryId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// ClientID is nullable, so a country may belong to no client; the CH_tblClientBasic
        /// reference below is not set by this class.
        /// </summary>
        public Nullable<int> ClientID { get; set; }
        /// <summary>
        /// Code_PI, Code_ERP, Code_INT and CountryCode are independent strings. Changing one leaves
        /// the others as they were.
        /// </summary>
        public string Code_PI { get; set; }
        public string Code_ERP { get; set; }
        public string Code_INT { get; set; }
        public Nullable<bool> Active { get; set; }
        public Nullable<int> CreatorUserID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserID { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string CountryCode { get; set; }
    
        public virtual ICollection<CH_tblClientAddress> CH_tblClientAddress { get; set; }
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ICollection<PI_District> PI_District { get; set; }
        public virtual ICollection<PI_Entity> PI_Entity { get; set; }
        public virtual ICollection<PI_Establishment> PI_Establishment { get; set; }
        public virtual ICollection<PI_PostalCode> PI_PostalCode { get; set; }
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects { get; set; }
    }
}

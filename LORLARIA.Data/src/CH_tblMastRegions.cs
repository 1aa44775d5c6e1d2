/*
 * Describes a region with a description, color code and optional owning client id. Six collections
 * hold the employee, company address, entity, establishment, postal code and project object
 * records tied to the region. The constructor starts each as an empty HashSet.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{    
    public partial class CH_tblMastRegions
    {
        public CH_tblMastRegions()
        {
            this.CH_tblEmployeeRegions = new HashSet<CH_tblEmployeeRegions>();
            // The property is named CompanyAddressRegions but holds CompanyAddressRegion items;
            // any code that refers to it must use the plural name.
            this.CompanyAddressRegions = new HashSet<CompanyAddressRegion>();
            this.PI_Entity = new HashSet<PI_Entity>();
            this.PI_Establishment = new HashSet<PI_Establishment>();
            this.PI_PostalCode = new HashSet<PI_PostalCode>();
            this.CH_tblProjectObjects = new HashSet<CH_tblProjectObjects>();
        }
    
        public int RegionId { get; set; }
        public string Description { get; set; }
        public string ColorCode { get; set; }
        /// <summary>
        /// ClientID is nullable, and nothing here ties it to the CH_tblClientBasic reference.
        /// </summary>
        public Nullable<int> ClientID { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ICollection<CH_tblEmployeeRegions> CH_tblEmployeeRegions { get; set; }
        public virtual ICollection<CompanyAddressRegion> CompanyAddressRegions { get; set; }
        public virtual ICollection<PI_Entity> PI_Entity { get; set; }
        public virtual ICollection<PI_Establishment> PI_Establishment { get; set; }
        public virtual ICollection<PI_PostalCode> PI_PostalCode { get; set; }
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects { get; set; }
    }
}

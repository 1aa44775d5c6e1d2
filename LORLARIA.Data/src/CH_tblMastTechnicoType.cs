/*
 * Holds a technician type's description and optional client id, plus the CH_tblEmployeeBasics
 * records of that type, kept in a set the constructor starts empty.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{    
    public partial class CH_tblMastTechnicoType
    {
        public CH_tblMastTechnicoType()
        {
            this.CH_tblEmployeeBasics = new HashSet<CH_tblEmployeeBasics>();
        }
    
        public int TechnicoTypeId { get; set; }
        public string Description { get; set; }
        public Nullable<int> ClientID { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ICollection<CH_tblEmployeeBasics> CH_tblEmployeeBasics { get; set; }
    }
}

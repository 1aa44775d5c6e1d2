/*
 * Holds a local's id, name and type, plus its parameter-zone and zona records. The constructor
 * starts both sets as empty HashSets, so they can be added to without a null check.
 */
using System.Collections.Generic;

namespace LORLARIA.Data
{        
    public partial class CH_tblMastLocals
    {
        public CH_tblMastLocals()
        {
            this.CH_tblParameterZones = new HashSet<CH_tblParameterZones>();
            this.CH_tblZona = new HashSet<CH_tblZona>();
        }
    
        public int LocalId { get; set; }
        public string LocalName { get; set; }
        public string LocalType { get; set; }
    
        public virtual ICollection<CH_tblParameterZones> CH_tblParameterZones { get; set; }
        public virtual ICollection<CH_tblZona> CH_tblZona { get; set; }
    }
}

/*
 * Keeps a project attribute's id and description, with its CH_tblProjectObjectAttributes records
 * in a set that the constructor starts empty.
 */
using System.Collections.Generic;

namespace LORLARIA.Data
{        
    public partial class CH_tblMastProjectAttributes
    {
        public CH_tblMastProjectAttributes()
        {
            this.CH_tblProjectObjectAttributes = new HashSet<CH_tblProjectObjectAttributes>();
        }
    
        public int ProjectAttributeId { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<CH_tblProjectObjectAttributes> CH_tblProjectObjectAttributes { get; set; }
    }
}

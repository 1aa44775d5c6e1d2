/*
 * Keeps a GO attribute's id and description, with its CH_tblProjectObjectAttributes records held
 * in a set that the constructor starts empty.
 */
using System.Collections.Generic;

namespace LORLARIA.Data
{    
    public partial class CH_tblMastGoAttributes
    {
        public CH_tblMastGoAttributes()
        {
            this.CH_tblProjectObjectAttributes = new HashSet<CH_tblProjectObjectAttributes>();
        }
    
        public int GoAttributeId { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<CH_tblProjectObjectAttributes> CH_tblProjectObjectAttributes { get; set; }
    }
}

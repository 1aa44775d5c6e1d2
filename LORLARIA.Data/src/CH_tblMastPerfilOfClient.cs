/*
 * Holds a client profile's id and description, plus the CH_tblClientBasic records that use it,
 * kept in a set the constructor starts empty.
 */
using System.Collections.Generic;

namespace LORLARIA.Data
{    
    public partial class CH_tblMastPerfilOfClient
    {
        public CH_tblMastPerfilOfClient()
        {
            this.CH_tblClientBasic = new HashSet<CH_tblClientBasic>();
        }
    
        public int PerfilOfClientId { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<CH_tblClientBasic> CH_tblClientBasic { get; set; }
    }
}

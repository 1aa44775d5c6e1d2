/*
 * Stores a client type by id and description and collects the client records that refer to it in a
 * set that starts empty.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;
    
    public partial class CH_tblMastClientType
    {
        public CH_tblMastClientType()
        {
            this.CH_tblClientBasic = new HashSet<CH_tblClientBasic>();
        }
    
        public int ClientTypeId { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<CH_tblClientBasic> CH_tblClientBasic { get; set; }
    }
}

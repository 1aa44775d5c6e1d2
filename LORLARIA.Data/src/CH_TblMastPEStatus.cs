/*
 * Holds a status id and description, plus the set of CH_TblPedidodoEsclarecimento records tied to
 * that status, which the constructor starts as an empty HashSet.
 */
using System.Collections.Generic;

namespace LORLARIA.Data
{    
    public partial class CH_TblMastPEStatus
    {
        public CH_TblMastPEStatus()
        {
            this.CH_TblPedidodoEsclarecimento = new HashSet<CH_TblPedidodoEsclarecimento>();
        }
    
        public int PEStatusId { get; set; }
        public string PEStatusDescription { get; set; }
    
        public virtual ICollection<CH_TblPedidodoEsclarecimento> CH_TblPedidodoEsclarecimento { get; set; }
    }
}

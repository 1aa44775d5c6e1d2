/*
 * Stores a bank by id and description and gathers the employee records that refer to it in a set
 * that starts empty.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;
    
    public partial class CH_tblMastBanks
    {
        public CH_tblMastBanks()
        {
            this.CH_tblEmployeeBasics = new HashSet<CH_tblEmployeeBasics>();
        }
    
        public int BankId { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<CH_tblEmployeeBasics> CH_tblEmployeeBasics { get; set; }
    }
}

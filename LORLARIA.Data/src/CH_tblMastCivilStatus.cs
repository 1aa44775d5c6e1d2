/*
 * Stores a civil status by id and description, with the employee records referring to it in a set
 * that the constructor starts empty.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;
    
    public partial class CH_tblMastCivilStatus
    {
        public CH_tblMastCivilStatus()
        {
            this.CH_tblEmployeeBasics = new HashSet<CH_tblEmployeeBasics>();
        }
    
        public int CivilStatusId { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<CH_tblEmployeeBasics> CH_tblEmployeeBasics { get; set; }
    }
}

/*
 * Holds one status entry with two integer ids, a description and a short description, plus the
 * collection of CH_tblAgendamentor records that refer to it, which starts as an empty set.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;
    
    public partial class CH_tblMastAgendamentorStatus
    {
        public CH_tblMastAgendamentorStatus()
        {
            this.CH_tblAgendamentor = new HashSet<CH_tblAgendamentor>();
        }
    
        /// <summary>
        /// AgendamentorStatusIdentityId and AgendamentorStatusId are separate non-nullable ints,
        /// both 0 on a new instance; they are not interchangeable.
        /// </summary>
        public int AgendamentorStatusIdentityId { get; set; }
        public int AgendamentorStatusId { get; set; }
        public string Description { get; set; }
        public string ShortDescription { get; set; }
    
        public virtual ICollection<CH_tblAgendamentor> CH_tblAgendamentor { get; set; }
    }
}

/*
 * Lists one synchronization status with its description and collects the projects that carry it,
 * in a set the constructor starts empty.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;
    
    public partial class CH_tblProjectSynchronizationStatus
    {
        public CH_tblProjectSynchronizationStatus()
        {
            this.CH_tblProjectBasics = new HashSet<CH_tblProjectBasics>();
        }
    
        /// <summary>
        /// Two int ids sit side by side, and nothing in this class ties either one to the projects
        /// collection.
        /// </summary>
        public int SynchronizationStatusIdIdent { get; set; }
        public int SynchronizationStatusId { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<CH_tblProjectBasics> CH_tblProjectBasics { get; set; }
    }
}

/*
 * Status lookup for activity executions. Each row has a code, a short text and a longer
 * description, and collects the executions in that status in a collection that the constructor
 * creates empty.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;
    
    public partial class PI_BPMActivityStatus
    {
        public PI_BPMActivityStatus()
        {
            this.PI_BPMActivitiesExecution = new HashSet<PI_BPMActivitiesExecution>();
        }
    
        public int ID { get; set; }
        public string StatusCode { get; set; }
        public string StatusText { get; set; }
        public string StatusDescription { get; set; }
    
        public virtual ICollection<PI_BPMActivitiesExecution> PI_BPMActivitiesExecution { get; set; }
    }
}

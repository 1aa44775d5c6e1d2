/*
 * Lookup row giving a description to an ad hoc status ID. It also holds the executions in that
 * status, in a collection that the constructor creates empty.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;
    
    public partial class PI_AdHocStatus
    {
        public PI_AdHocStatus()
        {
            this.PI_AdHocExecution = new HashSet<PI_AdHocExecution>();
        }
    
        public int ID { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<PI_AdHocExecution> PI_AdHocExecution { get; set; }
    }
}

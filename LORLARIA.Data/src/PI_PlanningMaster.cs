/*
 * Planning entity linked by id to a PI_Entity and a client, holding the PI_ContractMaster rows
 * tied to it; the constructor starts that collection empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_PlanningMaster
    {
        public PI_PlanningMaster()
        {
            this.PI_ContractMaster = new HashSet<PI_ContractMaster>();
        }
    
        public long ID { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<long> Id_CH_tblClientBasic { get; set; }
    
        public virtual ICollection<PI_ContractMaster> PI_ContractMaster { get; set; }
    }
}

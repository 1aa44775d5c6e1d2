/*
 * Links a budget plan, a cluster and an establishment by nullable IDs, with virtual navigations to
 * PI_Entity and PI_Establishment.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_BudgetPlanValues
    {
        public long ID { get; set; }
        public Nullable<long> ID_PI_BudgetPlan { get; set; }
        public Nullable<long> ID_PI_Cluster { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
    
        public virtual PI_Entity PI_Entity { get; set; }
        public virtual PI_Establishment PI_Establishment { get; set; }
    }
}

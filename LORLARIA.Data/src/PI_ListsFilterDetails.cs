/*
 * One condition of a saved filter, made of a FilterCondition code, a FilterValue and a nullable
 * FilterValueTo. It is linked by id to a PI_ListsFilter row and a PI_ListsFilterColumns row.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ListsFilterDetails
    {
        public long ID { get; set; }
        public Nullable<int> FilterCondition { get; set; }
        public string FilterValue { get; set; }
        public string FilterValueTo { get; set; }
        public Nullable<long> ID_PI_ListsFilter { get; set; }
        public Nullable<long> ID_PI_ListsFilterColumns { get; set; }
    }
}

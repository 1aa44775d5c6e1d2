/*
 * Entity record naming a column to group a PI_Lists row by, with its display label and a nullable
 * ColumnOrder.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ListsGroupByColumns
    {
        public long ID { get; set; }
        public Nullable<long> ID_PI_Lists { get; set; }
        public Nullable<int> ColumnOrder { get; set; }
        public string DisplayLabel { get; set; }
        public string GroupByColumn { get; set; }
    }
}

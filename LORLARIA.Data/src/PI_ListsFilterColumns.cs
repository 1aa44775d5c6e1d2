/*
 * Entity record describing a filterable column by its name, a DataType string and the label shown
 * for it.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ListsFilterColumns
    {
        public long ID { get; set; }
        public string ColumnName { get; set; }
        public string DataType { get; set; }
        public string DisplayLabel { get; set; }
    }
}

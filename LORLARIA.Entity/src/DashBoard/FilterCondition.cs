/*
 * Carries one saved filter condition as plain properties, with no logic or validation of its own.
 */
namespace LORLARIA.Entity.DashBoard
{
    public class FilterCondition
    {
        public long ID { get; set; }
        /// <summary>
        /// Nullable, so a condition can exist without a linked filter or filter column.
        /// </summary>
        public long? ID_PI_ListsFilter { get; set; }
        public long? ID_PI_ListsFilterColumns { get; set; }
        public int? Condition { get; set; }
        public string FilterValue { get; set; }
        public string FilterValueTo { get; set; }
        public long FilterColumnID { get; set; }
        public string ColumnName { get; set; }
        public string DisplayLabel { get; set; }
        public string DataType { get; set; }
    }
}

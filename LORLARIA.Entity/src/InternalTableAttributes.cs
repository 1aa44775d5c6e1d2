/*
 * Describes one column of an internal table: its ColumnID, an optional visibility flag, a
 * translation key and a data type, tied to an ID_InternalTable that may be null.
 */
namespace LORLARIA.Entity
{
    public class InternalTableAttributes
    {
        public long ID { get; set;}

        public long? ID_InternalTable { get; set;}

        public string ColumnID { get; set;}

        public bool? Visible { get; set;}

        public string Translation_Key { get; set; }

        public string DataType { get; set; }
    }
}

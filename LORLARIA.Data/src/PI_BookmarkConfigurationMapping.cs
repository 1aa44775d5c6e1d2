/*
 * Maps a field name to a bookmark name; it has no keys to other entities.
 */
namespace LORLARIA.Data
{
    public partial class PI_BookmarkConfigurationMapping
    {
        public int ID { get; set; }
        public string FieldName { get; set; }
        public string BookmarkName { get; set; }
    }
}

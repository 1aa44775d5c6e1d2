/*
 * One migration-history row: an ID, a context key, the model as bytes, and a product version
 * string.
 */
namespace LORLARIA.Data
{
    public partial class C__MigrationHistory
    {
        public string MigrationId { get; set; }
        public string ContextKey { get; set; }
        public byte[] Model { get; set; }
        public string ProductVersion { get; set; }
    }
    
}

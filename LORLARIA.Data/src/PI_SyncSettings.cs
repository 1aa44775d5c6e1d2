/*
 * Holds a server name, database name, username and password as plain strings, with no logic or
 * processing.
 */
namespace LORLARIA.Data
{
    public partial class PI_SyncSettings
    {
        public long ID { get; set; }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
    
}

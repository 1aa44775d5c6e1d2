/*
 * Holds the user id and name, company code and name, audit number and app version from a
 * user-details reply, all as plain properties.
 */
namespace LORLARIA.Entity
{
    public class SSOGetUserDetailsWSResponse
    {
        public int UID { get; set; }
        public string UserName { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
        public string AuditNumber { get; set; }
        public string AppVersion { get; set; }
    }
}

/*
 * Carries the user, company, audit number and app version of an MPIN details reply, plus two pairs
 * of status and message strings.
 */
namespace LORLARIA.Entity
{
    public class SSOGetMPINDetailsResponse
    {
        public int UID { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// AuditNumber is long here but string in SSOGetUserDetailsWSResponse, so moving it between
        /// the two needs conversion.
        /// </summary>
        public long AuditNumber { get; set; }
        public string AppVersion { get; set; }

        public string Status { get; set; }
        public string APIMessage { get; set; }

        public string StatusCode { get; set; }
        public string Message { get; set; }
    }
}

/*
 * Holds two user ids, app version, the PIN value as a string, and a status, status code and
 * message.
 */
namespace LORLARIA.Entity
{
    public class SSOResponse
    {
        public int UID { get; set; }
        public string AppVersion { get; set; }
        public int intUID { get; set; }
        public string intPINNumber { get; set; }
        public string Status { get; set; }
        public string StatusCode { get; set; }
        public string Message { get; set; }
    }
}

/*
 * Holds a username and password for a token request.
 */
namespace LORLARIA.Entity
{
    public class SSOWBSAuthorizationTokenRequest
    {
        public string username { get; set; }
        public string password { get; set; }
    }
}

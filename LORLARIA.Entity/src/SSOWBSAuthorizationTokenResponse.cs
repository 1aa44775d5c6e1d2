/*
 * Holds a token and its expiration, both as strings, so the expiry is not parsed here.
 */
namespace LORLARIA.Entity
{
    public class SSOWBSAuthorizationTokenResponse
    {
        public string token { get; set; }
        public string expiration { get; set; }
    }
}

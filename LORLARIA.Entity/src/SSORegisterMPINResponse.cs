/*
 * Holds only a status string and an API message.
 */
namespace LORLARIA.Entity
{
    public class SSORegisterMPINResponse
    {
        public string Status { get; set; }
        public string APIMessage { get; set; }
    }
}

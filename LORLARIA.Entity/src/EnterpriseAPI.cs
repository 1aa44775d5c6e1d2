/*
 * A plain data object that says where and how to call an external API: a name, base URI and
 * method, a user id and password for the URL, a vendor code and a method key.
 */
namespace LORLARIA.Entity
{
    /// <summary>
    /// A client's external API settings.
    /// </summary>
    public class EnterpriseAPI
    {
        public int ID { get; set; }
        public string APIName { get; set; }
        public string APIBaseUri { get; set; }
        public string APIMethod { get; set; }
        public string UrlUid { get; set; }
        public string UrlPassword { get; set; }
        public string VendorCode { get; set; }
        public string MethodKey { get; set; }
    }
}

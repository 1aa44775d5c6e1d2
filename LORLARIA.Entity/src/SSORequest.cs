/*
 * Carries in one object authentication company, code, user, password and IP, vendor and method
 * keys, login details, pin, device, user key, IP, API name, method and base URI. Fields a given
 * call does not set stay null or 0.
 */
namespace LORLARIA.Entity
{
    public class SSORequest
    {
        public int intAuthCompanyCode { get; set; }
        public int intAuthDTcode { get; set; }
        public string strAuthUserName { get; set; }
        public string strAuthPassword { get; set; }
        public string strAuthIPaddress { get; set; }
        public string strVendorCode { get; set; }
        public string MethodKey { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// uid and intUID are both int and independent; setting one leaves the other at 0.
        /// </summary>
        public int uid { get; set; }
        public string pin { get; set; }
        public string deviceid { get; set; }
        public string userkey { get; set; }
        public string ip { get; set; }
        public string apiname { get; set; }
        public string APIMethod { get; set; }
        public string APIBaseUri { get; set; }

        public int intUID { get; set; }
    }
}

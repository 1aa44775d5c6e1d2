/*
 * Stores the settings for calling one external API for a client: name, base URI, method, URL and
 * auth credentials, codes and a method key. ClientId_CH_tblClientBasic is non-nullable, so a new
 * instance holds 0 until it is set. The ID is an int, unlike the long or Guid IDs of the other
 * classes here.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_EnterpriseAPI
    {
        public int ID { get; set; }
        public int ClientId_CH_tblClientBasic { get; set; }
        public string APIName { get; set; }
        public string APIBaseUri { get; set; }
        public string APIMethod { get; set; }
        public string UrlUid { get; set; }
        public string UrlPassword { get; set; }
        public Nullable<int> AuthCompanyCode { get; set; }
        public Nullable<int> AuthDTcode { get; set; }
        public string AuthUserName { get; set; }
        public string AuthPassword { get; set; }
        public string AuthIPaddress { get; set; }
        public Nullable<int> DTCode { get; set; }
        public string VendorCode { get; set; }
        public string MethodKey { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
    }
}

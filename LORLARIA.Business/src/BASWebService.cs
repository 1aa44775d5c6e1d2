using System.Web.Services.Protocols;

namespace LORLARIA.Business
{
    /// <summary>
    /// Client of the BAS web service at the given address; the files call none of its operations.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name = "BASWebServiceSoap", Namespace = "http://tempuri.org/")]
    public class BASWebService : SoapHttpClientProtocol
    {
        public BASWebService(string serviceURL)
        {
            this.Url = serviceURL;
        }
    }
}

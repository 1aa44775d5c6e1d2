// Stand-in for System.ServiceModel.Web.WebFaultException<T>, which Mono's System.ServiceModel.Web
// (Debian's packages) does not hold: a fault that carries its detail and an HTTP status to the
// service caller. The framework assembly stays referenced under an alias; every file that names
// WebFaultException<T> gets this type, built on System.ServiceModel's FaultException<T>.
using System.Net;
using System.ServiceModel;

namespace System.ServiceModel.Web
{
    public class WebFaultException<T> : FaultException<T>
    {
        public WebFaultException(T detail, HttpStatusCode statusCode)
            : base(detail)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; private set; }
    }
}

using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace CH.Business
{
    /// <summary>
    /// Client of the EU VIES checkVatService (SOAP): checks a VAT (NIF) number of a member state.
    /// The caller sets Url to the service endpoint.
    /// </summary>
    [WebServiceBinding(Name = "checkVatBinding", Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat")]
    public class BLNIFService : SoapHttpClientProtocol
    {
        private const string Types = "urn:ec.europa.eu:taxud:vies:services:checkVat:types";

        /// <summary>
        /// The checkVat operation: request date, with the number as the service read it, whether it
        /// is valid, and the name and address registered for it.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "checkVat", RequestNamespace = Types, ResponseElementName = "checkVatResponse",
            ResponseNamespace = Types, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("requestDate", DataType = "date")]
        public DateTime checkVat(ref string countryCode, ref string vatNumber, out bool valid, out string name, out string address)
        {
            object[] results = GetNIFAddress(ref countryCode, ref vatNumber, false);
            valid = (bool)results[3];
            name = (string)results[4];
            address = (string)results[5];
            return (DateTime)results[0];
        }

        /// <summary>
        /// The reply of checkVat as an array: request date, country code, number, valid, name,
        /// address; null when the number is not valid.
        /// </summary>
        public object GetNIFAddress(ref string countryCode, ref string vatNumber)
        {
            return GetNIFAddress(ref countryCode, ref vatNumber, true);
        }

        private object[] GetNIFAddress(ref string countryCode, ref string vatNumber, bool onlyValid)
        {
            object[] results = Invoke("checkVat", new object[] { countryCode, vatNumber });
            countryCode = (string)results[1];
            vatNumber = (string)results[2];
            return onlyValid && !(bool)results[3] ? null : results;
        }
    }
}

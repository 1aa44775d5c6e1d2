/*
 * Sends one text message through a SOAP web service and reports whether the service accepted it.
 * ExecuteSendSMS gets a fresh POST request from CreateWebRequest and writes a SOAP envelope into
 * its body, holding the escaped phone number, text and schedule dates. It then parses the XML
 * reply and returns true only when resultCode is 0 and resultMessage contains "ok". Every failure
 * along the way ends as false, whether it comes from building the XML, the network or parsing the
 * reply.
 */
using LORLARIA.Data;
using LORLARIA.Entity;
using PI_EmailTemplates = LORLARIA.Entity.PI_EmailTemplates;
using System;
using System.Net;
using System.IO;
using System.Data.Entity.Validation;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security;
using System.Web;
using System.Xml;
using System.Xml.Linq;

namespace LORLARIA.Business
{
    public class BLSendSMS
    {
        /// <summary>
        /// Both date strings go into the envelope exactly as given, with no parsing or format check
        /// here, so the caller must supply them in the form the service expects.
        /// </summary>
        public bool ExecuteSendSMS(string PhoneNo, string Message,string sendDate, string periodicityLimitDate)
        {

            try
            {
                HttpWebRequest request = CreateWebRequest();

                XmlDocument soapEnvelopeXml = new XmlDocument();
                // SecurityElement.Escape turns <, >, &, quotes and apostrophes into XML entities,
                // so a message such as "A & B" stays well-formed instead of breaking LoadXml.
                // periodicityLimitDate fills both expirationDate and periodicityLimitDate, and
                // periodicity is fixed at 1.
                soapEnvelopeXml.LoadXml(@"<?xml version=""1.0"" encoding=""utf-8""?>
                                    <soapenv:Envelope xmlns:soapenv='http://schemas.xmlsoap.org/soap/envelope/' xmlns:sms='http://smswebservices.vodafone.pt/SmsBroadcast'>
                                       <soapenv:Header/>
                                       <soapenv:Body>
                                          <sms:sendShortMessage>
                                             <authentication>
                                                <msisdn>900000000</msisdn>
                                                <password>YOUR_PASSWORD</password>
                                             </authentication>
                                             <responseReception>false</responseReception>
                                             <destination type='MSISDN'>"+ SecurityElement.Escape(PhoneNo) +@"</destination>
                                             <text>"+SecurityElement.Escape(Message)+ @"</text>
                                             <schedule>
                                                <sendDate>" + SecurityElement.Escape(sendDate) + @"</sendDate>
                                                <expirationDate>" + SecurityElement.Escape(periodicityLimitDate) + @"</expirationDate>
                                                <periodicity>1</periodicity>
                                                <periodicityLimitDate>" + SecurityElement.Escape(periodicityLimitDate) + @"</periodicityLimitDate>
                                             </schedule>
                                          </sms:sendShortMessage>
                                       </soapenv:Body>
                                    </soapenv:Envelope>");

                // The body must be written and its stream closed before GetResponse is called, and
                // the using block does the closing.
                using (Stream stream = request.GetRequestStream())
                {
                    soapEnvelopeXml.Save(stream);
                }


                  // GetResponse throws a WebException on an HTTP error status, and the outer catch
                  // turns that into false.
                  using (WebResponse response = request.GetResponse())
                {
                    using (StreamReader rd = new StreamReader(response.GetResponseStream()))
                    {
                        string soapResult = rd.ReadToEnd();
                        XDocument doc = XDocument.Parse(soapResult);
                        // Descendants matches the unqualified name, so only elements with no
                        // namespace count. Single throws when there are none or several, which
                        // also ends in false.
                        string result= doc.Descendants("resultMessage").Single().Value;
                        int resultCode= Convert.ToInt32(doc.Descendants("resultCode").Single().Value);
                        // For example, resultCode 0 with resultMessage " OK " trims and lowercases
                        // to "ok" and returns true, while resultCode 2 returns false whatever the
                        // text says.
                        if(resultCode==0 && result.ToLower().Trim().Contains("ok"))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Each call builds a new request, because one HttpWebRequest can send only one request.
        /// </summary>
        public HttpWebRequest CreateWebRequest()
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(@"http://smsws.vodafone.pt/SmsBroadcastWs/service.web?wsdl");
            webRequest.Headers.Add(@"SOAP:Action");
            webRequest.ContentType = "text/xml;charset=\"utf-8\"";
            webRequest.Accept = "text/xml";
            webRequest.Method = "POST";
            return webRequest;
        }

        public PI_EmailTemplates GetSMSContent(int ProductCode)
        {
            return null;
        }


    }
}

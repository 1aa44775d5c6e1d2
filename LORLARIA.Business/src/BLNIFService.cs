/*
 * Checks a tax identification number against a remote service through the CH.Business.BLNIFService
 * client and returns two strings from its reply. The client is created once per instance, and its
 * endpoint Url is set on every call before the request is sent.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Business
{
    public class BLNIFService
    {
        private CH.Business.BLNIFService nifService = new CH.Business.BLNIFService();

        public List<string> CheckNifExists(string countryCode, string nifNumber)
        {
            try
            {
                nifService.Url = @"http://ec.europa.eu/taxation_customs/vies/services/checkVatService";
                // The reply is treated as an object array. Its fifth and sixth elements are
                // converted with Convert.ToString, so a null element becomes an empty string, and
                // they are returned in that order. A null reply raises the localized 'valid NIF'
                // message.
                var objarry = nifService.GetNIFAddress(ref countryCode, ref nifNumber);
                List<string> NIFDetails = new List<string>();
                if (objarry != null)
                {
                    NIFDetails.Add(Convert.ToString(((object[])objarry)[4]));
                    NIFDetails.Add(Convert.ToString(((object[])objarry)[5]));

                    return NIFDetails;
                }
                else
                {
                    throw CH.Business.ExceptionContainer.PIException(TranslationLayer.Translation.GetString("msg_EnterValidNIF", "Please enter valid NIF!"), "CheckNifExists");
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "CheckNifExists");
            }
        }
    }
}

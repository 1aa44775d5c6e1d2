/*
 * Declares an empty public business class with no fields or methods.
 */
using System.ServiceModel.Web;
using LORLARIA.Data;
using LORLARIA.Entity;
using CH.Business;
using CH.Data;
using HtmlRenderer;
using System.Security.Cryptography;


namespace LORLARIA.Business
{
    public class BLCompanyUsers 
    {
    }
}

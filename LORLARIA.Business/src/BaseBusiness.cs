/*
 * Shared helpers for the business layer. The constructor sets the calling thread's culture and
 * short date format from appSettings. ValidateBaseEntity checks submitted attribute values against
 * their attribute definitions and reports failures as thrown faults. Text lookups use HttpContext
 * session values when all three ids are present and fall back to a default lookup otherwise. The
 * remaining members cover dates, reflection-based copying, random passwords, document URLs and
 * converting objects to a DataTable.
 */
#region

using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.Support;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using NReco.PdfGenerator;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.ServiceModel.Web;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using CH.Data;
using System.Text.RegularExpressions;
using System.Data.Common;
using Attribute = LORLARIA.Entity.Attribute;

#endregion

namespace LORLARIA.Business
{
    /// <summary>
    /// Creating any instance changes the current thread's culture, so a subclass or caller affects
    /// formatting and parsing for all code that runs afterwards on that thread.
    /// </summary>
    public class BaseBusiness
    {

        #region CONSTRUCTOR

        public BaseBusiness()
        {
            // Both CultureSetting and DateFormat are read from appSettings each time an instance
            // is constructed.
            string _cultureSetting = ConfigurationManager.AppSettings.Get("CultureSetting");
            CultureInfo culInfo = CultureInfo.CreateSpecificCulture(_cultureSetting);
            string _dateFormat = ConfigurationManager.AppSettings.Get("DateFormat");

            // CurrentCulture and CurrentUICulture are set to the same culInfo object, so the
            // pattern and separator assignments below change that single shared instance.
            Thread.CurrentThread.CurrentCulture = culInfo;
            Thread.CurrentThread.CurrentUICulture = culInfo;
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = _dateFormat;
            Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern = _dateFormat;
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.DateSeparator = "/";
        }

        #endregion

        /// <summary>
        /// Modules a client can have enabled; the names are the module codes that the data layer checks.
        /// </summary>
        public enum Modules { TaskManager, ContractManager }

        /// <summary>
        /// The enum member's name is passed as the module code, so Modules.TaskManager is sent as
        /// "TaskManager".
        /// </summary>
        public bool IsEnabledModule(int clientId, Modules module)
        {
            return new DLClient().IsModuleEnabled(clientId, module.ToString());
        }


        /// <summary>
        /// Counts weekdays in the range, including both ends, by stepping one day at a time from
        /// dateFrom's time of day. Friday to Monday gives 2, and a start after the end gives 0. If
        /// dateTo has an earlier time of day than dateFrom, its day is not counted: Monday 10:00 to
        /// Tuesday 09:00 gives 1.
        /// </summary>
        public int NumberofWorkingDays(DateTime dateFrom, DateTime dateTo)
        {
            int totalDays = 0;
            for (; dateFrom <= dateTo; dateFrom = dateFrom.AddDays(1))
                if (dateFrom.DayOfWeek != DayOfWeek.Saturday
                    && dateFrom.DayOfWeek != DayOfWeek.Sunday)
                    totalDays++;
            return totalDays;
        }

        public bool IsValidEmail(string email)
        {
            if (string.IsNullOrEmpty(email))
                return false;
            else
            {
                Regex regex = new Regex(@"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*"
                + "@" + @"((([\-\w]+\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\.){3}[0-9]{1,3}))\z");
                return regex.Match(email).Success;
            }

        }

        #region "Translation String Method"
        public static string GetTranslationString(int ClientID,int VerticalID, int LanguageID, string Key, string Value)
        {
            return Translation.GetString(ClientID,VerticalID, LanguageID, Key, Value);
        }


        /// <summary>
        /// Method to get translation string using data stored in session variable
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static string GetTranslationString(string Key, string Value)
        {
            // Each id stays 0 unless it is found in the session. LanguageId and VerticalId are
            // unboxed with a cast, so they must be stored as int. LoginClientID goes through
            // Convert and tolerates other numeric types.
            int loginClientID = 0, verticalID = 0, languageID = 0;

            if (HttpContext.Current != null && HttpContext.Current.Session["LanguageId"] != null && HttpContext.Current.Session["VerticalId"] != null)
            {
                languageID = (int)HttpContext.Current.Session["LanguageId"];
                verticalID = (int)HttpContext.Current.Session["VerticalId"];
            }
            if (HttpContext.Current != null && HttpContext.Current.Session["LoginClientID"] != null)
            {
                loginClientID = Convert.ToInt32(HttpContext.Current.Session["LoginClientID"]);
            }

            // Only when all three ids are positive is the LORLARIA translation layer used.
            // Otherwise the two-argument lookup on the aliased PI Translation class is used.
            if ((loginClientID > 0) && (verticalID > 0) && (languageID > 0))
            {
                return LORLARIA.TranslationLayer.Translation.GetString(loginClientID, verticalID, languageID, Key, Value); ;
            }
            else
                return Translation.GetString(Key, Value);

        }

        #endregion
        /// <summary>
        /// Returns true when every check passes and reports any failure by throwing, so it never
        /// returns false. Only static-column attributes of the given family are loaded, and each
        /// submitted value is matched to one by ColumnName.
        /// </summary>
        public bool ValidateBaseEntity(int clientId, int languageId, int verticalId, BaseData.AttributeFamily attFamily, List<CustomDictionary> lstBaseAttributeValues, long attributesFamilyId = 0)
        {
            try
            {
                BLADOConnection blADO = new BLADOConnection();
                BLAttributes blAttribute = new BLAttributes();
                AttributeList lstAttribute = new AttributeList();
                lstAttribute = blAttribute.GetAttributeList(clientId, languageId, verticalId, attFamily, BaseData.AttributeColumnType.Static, attributesFamilyId, 0);
                foreach (CustomDictionary attValue in lstBaseAttributeValues)
                {
                    // Values whose key matches no attribute definition are skipped without error.
                    Attribute _attribute = lstAttribute.lstAttribute.Find(a => a.ColumnName == attValue.Key);
                    if (_attribute != null)
                    {
                        // A uniqueness check runs only when UniqueValue is true and the value is
                        // not marked AutoMerge. It sends the whole value list and the attribute's
                        // ColumnName_Text, and any count above zero is treated as a duplicate.
                        if (_attribute.UniqueValue != null)
                            if (_attribute.UniqueValue == true && !attValue.AutoMerge)
                                if (blADO.CheckStaticAttributeUniqueValue(clientId, languageId, verticalId, attFamily, lstBaseAttributeValues, _attribute.ColumnName_Text, attValue.Value.ToString()) > 0)
                                    throw ExceptionContainer.PIException(_attribute.DisplayText + " " + GetTranslationString(clientId, verticalId, languageId, "msg_DuplicateEntry", " is duplicate. Please introduce new value.")
                                         , "SaveAttributeValues");
                        if (_attribute.Mandatory)
                        {
                            // The mandatory checks depend on the DataType code. For "T", null or
                            // empty text fails. For "D", only null fails.
                            if (_attribute.DataType == "T")
                                if (string.IsNullOrEmpty(Convert.ToString(attValue.Value)))
                                    throw ExceptionContainer.PIException(_attribute.DisplayText + " " + GetTranslationString(clientId, verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value.")
                                        , "ValidateBaseEntity");
                            if (_attribute.DataType == "D")
                                if (attValue.Value == null)
                                    throw ExceptionContainer.PIException(_attribute.DisplayText + " " + GetTranslationString(clientId, verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value.")
                                        , "ValidateBaseEntity");
                            if (_attribute.DataType == "N")
                            {
                                // For "N", null, empty text and a numeric zero all count as
                                // missing, so 0 cannot satisfy a mandatory number. Non-numeric
                                // text makes Convert.ToDecimal throw, and that exception is
                                // wrapped by the general catch.
                                if (attValue.Value == null || string.IsNullOrEmpty(attValue.Value.ToString()) || Convert.ToDecimal(attValue.Value) == 0)
                                    throw ExceptionContainer.PIException(_attribute.DisplayText + " " + GetTranslationString(clientId, verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value.")
                                        , "ValidateBaseEntity");
                            }
                            if (_attribute.DataType == "L")
                            {
                                // "L" follows the same rule as "N" but converts with Int64, so
                                // zero counts as missing.
                                if (attValue.Value == null || string.IsNullOrEmpty(attValue.Value.ToString()) || Convert.ToInt64(attValue.Value) == 0)
                                    throw ExceptionContainer.PIException(_attribute.DisplayText + " " + GetTranslationString(clientId, verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value.")
                                         , "ValidateBaseEntity");
                            }
                        }
                    }

                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults already built above are rethrown here so the general catch below does not
                // wrap them a second time.
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped into a fault tagged with this method's name.
                throw ExceptionContainer.PIException(ex, "ValidateBaseEntity");
            }
        }

        public object CopyObjectValues(object sourceObj, object descnationObj)
        {
            // Only properties declared directly on the source's runtime type are copied, not
            // inherited ones. The destination must have a property with the same name and a
            // compatible type, or the call fails. The same destination instance is returned.
            foreach (PropertyInfo srcProp in sourceObj.GetType().GetProperties().Where(p => p.DeclaringType == sourceObj.GetType()))
            {
                descnationObj.GetType().GetProperty(srcProp.Name).SetValue(descnationObj, srcProp.GetValue(sourceObj));
            }
            return descnationObj;
        }
        public string GetACTSysDate()
        {
            // Builds a yyyyMMdd string from the local clock, with the month and day zero-padded,
            // so month 3 and day 5 end in "0305".
            string sysDate = DateTime.Now.Year.ToString() +
                            string.Format("{0:00}", DateTime.Now.Month) +
                            string.Format("{0:00}", DateTime.Now.Day);
            return sysDate;
        }
        /// <summary>
        /// Keys that match an attribute's ColumnName_Text are renamed to its ColumnName, and other
        /// keys are kept as they are. If two keys end up with the same name, Add throws.
        /// </summary>
        public Dictionary<string, object> ConvertDynamicAttributeColumn(Dictionary<string, object> dicAttribute, AttributeList lstAttribute)
        {
            Dictionary<string, object> dicAttributeDynamic = new Dictionary<string, object>();
            Attribute _attribute;
            string key = string.Empty;
            foreach (KeyValuePair<string, object> entry in dicAttribute)
            {
                key = entry.Key;
                _attribute = lstAttribute.lstAttribute.Find(a => a.ColumnName_Text == entry.Key);
                if(_attribute != null)
                {
                    key = _attribute.ColumnName;
                }
                dicAttributeDynamic.Add(key, entry.Value);
            }
            return dicAttributeDynamic;
        }

        public DateTime GetCurrentDateTime(int ClientID)
        {
            return BaseData.GetCurrentDateTime(ClientID);
        }
        public DateTime GetCurrentDateTime()
        {
            // Passes client id 0.
            return BaseData.GetCurrentDateTime(0);
        }

        /// <summary>
        /// Any failure in the lookup is reported as an empty string rather than an exception.
        /// </summary>
        public string GetCultureSetting(int ClientID)
        {
            try
            {
                BLClientBasics blBasics = new BLClientBasics();
                String Culture = Convert.ToString(blBasics.GetClientCulturebyClientID(ClientID));
                return Culture;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public string RemoveDeLimitersinDateTime(int ClientID)
        {
            try
            {
                DateTime dateTime = GetCurrentDateTime(ClientID);
                // The parts are joined without zero-padding, and seconds are left out. Month 3,
                // day 5, hour 9, minute 7 and millisecond 42 add "359742" after the year, so the
                // length varies. Any exception yields an empty string.
                string dt = dateTime.Year.ToString() + dateTime.Month.ToString() + dateTime.Day.ToString() + dateTime.Hour.ToString() + dateTime.Minute.ToString()
                    + dateTime.Millisecond.ToString();
                return dt;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public long GetDefaultLanguageId()
        {
            return LORLARIA.TranslationLayer.Translation.GetLanguageId();
        }

        public long GetDefaultVerticalId()
        {
            return LORLARIA.TranslationLayer.Translation.GetVerticalId();
        }

        /// <summary>
        /// Each character is chosen by reading 4 random bytes as a uint and taking it modulo the
        /// length of allowedChars. A length of 0 gives an empty string.
        /// </summary>
        public string CreateRandomPassword(int passwordLength)
        {
            string allowedChars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcedefghijklmnopqrstuvwxyz!@#$%^&*()";
            char[] chars = new char[passwordLength];

            using (RandomNumberGenerator rd = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < passwordLength; i++)
                {
                    rd.GetBytes(buffer);
                    chars[i] = allowedChars[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)allowedChars.Length)];
                }
            }

            return new string(chars);
        }

        public string GetFileURL(string filePath)
        {
            string docfileLocation = string.Empty;
            string docURL = string.Empty;

            docfileLocation = ConfigurationManager.AppSettings.Get("DocumentFileLocation");
            docURL = ConfigurationManager.AppSettings.Get("SiteURL");
            if (!string.IsNullOrEmpty(filePath))
            {
                // Both strings are lowercased, so every occurrence of the configured
                // DocumentFileLocation is removed regardless of case. Backslashes then become
                // slashes, SiteURL is prepended, and the whole result is uppercased. For example,
                // location "C:\Docs\" and path "C:\Docs\A\b.pdf" give SiteURL plus "a/b.pdf",
                // uppercased.
                docfileLocation = filePath.ToLower().Replace(docfileLocation.ToLower(), "");
                string filecontent = docfileLocation.Replace("\\", "/");
                return (docURL + filecontent).ToUpper();
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Adds one column per public property of T, with Nullable&lt;X&gt; properties typed as X.
        /// Each item in result then becomes one row, with values taken in the same property order
        /// as the columns.
        /// </summary>
        public static DataTable CreateDataTable<T>(IEnumerable<T> result)
        {
            var props = typeof(T).GetProperties();

            var table = new DataTable();
            foreach (var p in props)
                table.Columns.Add(new DataColumn(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType));
            foreach (var item in result)
            {
                var array = new object[props.Length];
                for (int i = 0; i < props.Length; i++)
                    array[i] = props[i].GetValue(item);
                table.Rows.Add(array);
            }
            return table;
        }
    }

}

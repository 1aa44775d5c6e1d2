/*
 * Carries SQL text to a remote web service and brings the reply back. ExecuteQuery or
 * ExecuteNonQuery puts the query and the configured service key into a QueryString. GetPostData or
 * SavePostData serializes it under objQuery and posts it through ExecutePOSTWebService to the
 * configured address plus a function name, and the JSON reply is read through ACTServiceResult.
 * Read results arrive as a JSON string that is parsed a second time into a DataTable. Each step
 * blocks on its task, and most failures are logged and turned into null, false, an empty string or
 * a default value rather than exceptions; SqlText and SqlNumber are the static helpers callers use
 * to place values into query text.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Text;
using System.Threading.Tasks;
using PI.Escalation.Data;
using System.Net.Http;
using System.Net.Http.Headers;
using CH.Data;
using CH.Business;
using WELMERIA.Utilities;
using Newtonsoft.Json;
using LORLARIA.Data;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using PI.Connector;

namespace LORLARIA.Business
{
    /// <summary>
    /// Excapsulates all Integration related Business Operations
    /// </summary>
    public class BLACTIntegration : BaseBusiness
    {

        private static OdbcConnection m_dbConnection;

        private DataTable dtFill = new DataTable();
        /// <summary>
        /// Both settings are read each time an instance is created. The key falls back to a
        /// built-in value when its setting is absent, but the address has no fallback.
        /// </summary>
        string ServiceKey = System.Configuration.ConfigurationManager.AppSettings["ACTServiceKey"] ?? "<service-key>";
        string ACTServiceAddress = System.Configuration.ConfigurationManager.AppSettings["ACTServiceURL"];

        #region Constructor
        public BLACTIntegration()
        {
        }
        #endregion
 
        private bool OpenConnection()
        {
            try
            {
                if (m_dbConnection == null)
                {
                    m_dbConnection = new OdbcConnection();
                }
                if (m_dbConnection.State != ConnectionState.Open)
                {
                    string DSNCONN = System.Configuration.ConfigurationManager.AppSettings["ACTDSNConnection"] ?? "Dsn=si331_dsn;Host=cluster;Server=idict_tcp;Service=idict_tcp;Protocol=onsoctcp;Database=si331;Uid=db_user;Pwd=<password>;";
                    m_dbConnection.ConnectionString = @DSNCONN;
                    m_dbConnection.Open();
                    Logger.TraceLog("ACT DB connection is open", "");
                }
                
                return true;
            }

            catch (Exception e)
            {
                m_dbConnection.Close();
                Logger.TraceLog("ACT DB unable to connect", "");
                Logger.ErrorLog(e);
                return false;
            }
        }

        private void CloseConnection()
        {
            if (m_dbConnection.State != ConnectionState.Closed)
            {
                m_dbConnection.Close();
            }
            Logger.TraceLog("ACT DB connection closed", "");
        }

        /// <summary>
        /// Escapes a text value for use inside a quoted SQL literal
        /// </summary>
        public static string SqlText(string value)
        {
            // A null input gives an empty string, and each single quote is doubled, so it's
            // becomes it''s. The caller still supplies the surrounding quotes.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns a numeric SQL literal, or NULL when the value is not a number
        /// </summary>
        public static string SqlNumber(string value)
        {
            long number;
            // Only text that long.TryParse accepts survives, and it is written back in canonical
            // form: "007" gives "7". Text such as "abc", or a value out of range for a long, gives
            // the literal NULL, which callers place unquoted.
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }

        public DataTable ExecuteQuery(string query)
        {           
            try
            {

                // The reply is JSON whose GetDataResult is itself a JSON string. That inner text
                // is deserialized again into a DataTable, where an array of objects becomes rows
                // with one column per property.
                QueryString key = new QueryString();

                key.key = ServiceKey;
                key.queryString = query;
                
                 string GetDataResult = GetPostData(key);
                 ACTServiceResult json = JsonConvert.DeserializeObject<ACTServiceResult>(GetDataResult);
                 if (json.GetDataResult != null)
                 {
                     return JsonConvert.DeserializeObject<DataTable>(json.GetDataResult);
                 }
                 else
                 {
                     // A reply without GetDataResult raises a PIException, but the catch below
                     // takes that too, so every failure in this method ends as a logged error and
                     // a null return.
                     throw ExceptionContainer.PIException(Translation.GetString("msg_ACTPOSTService", "Unable to connect ACT Service"), "ACT Service");// Result is Empty

                 }
            }
            catch (Exception e)
            {
                Logger.ErrorLog(e);
                return null;
            }
        }

        public bool ExecuteNonQuery(string query)
        {
            try
            {

                QueryString key = new QueryString();

                key.key = ServiceKey;
                key.queryString = query;
                string GetDataResult = SavePostData(key);
                ACTServiceResult json = JsonConvert.DeserializeObject<ACTServiceResult>(GetDataResult);
               // SaveOrUpdateDataResult stays 0 when the reply lacks it, so a missing field reads
               // as failure. Any exception also gives false.
               if (json.SaveOrUpdateDataResult != 0) return true;
               else  return false;

            }
            catch (Exception e)
            {
                Logger.ErrorLog(e);
                return false;
            }

        }

        public T ExecuteWebService<T>(string queryString)
        {
            // Sends a GET for queryString relative to the configured base address and deserializes
            // the body into T. EnsureSuccessStatusCode throws on a non-success status, and that or
            // any other error is swallowed here, returning default(T), such as null for a class or
            // 0 for an int.
            T results = default(T);
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    client.BaseAddress = new Uri(ACTServiceAddress);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    HttpResponseMessage response = client.GetAsync(queryString).Result;
                    response.EnsureSuccessStatusCode();

                    // Parse the response body. Blocking!
                    if (response.IsSuccessStatusCode)
                    {
                        results = GetResult<T>(response);
                    }
                }
                return results;
            }
            catch (Exception exp)
            {
                return results;
            }
        }

        private T GetResult<T>(HttpResponseMessage response)
        {
            try
            {
               // Blocks while reading the body. Parse errors are rethrown to ExecuteWebService,
               // whose own catch absorbs them.
               return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result); 
            }
            catch (Exception exp)
            {
                throw exp; 
            }
        }


        public string GetPostData(QueryString obj)
        {
            var json = JsonConvert.SerializeObject(obj);
           // The serialized object is nested under objQuery, giving for example {"objQuery":
           // {"key":"...","queryString":"Select ..."}}. Wait then blocks until the POST finishes.
           json = "{\"objQuery\": " + json + "}";

            Task < string > Responsejson = ExecutePOSTWebService(json, "GetData");
            Responsejson.Wait();
            return Responsejson.Result;
        }
        public string SavePostData(QueryString obj)
        {
            var json = JsonConvert.SerializeObject(obj);
            json = "{\"objQuery\": " + json + "}";

            // Uses the same envelope as GetPostData but posts to the SaveOrUpdateData function
            // instead of GetData.
            Task<string> Responsejson = ExecutePOSTWebService(json, "SaveOrUpdateData");
            Responsejson.Wait();
            return Responsejson.Result;
        }



        public async Task<string> ExecutePOSTWebService(string moddata, string callFunction)
        {
            string responJsonText = string.Empty;
            try
            {
                using (HttpClient oOHttpClient = new HttpClient
                {
                    DefaultRequestHeaders =

                    {
                        Accept =
                        {
                            new MediaTypeWithQualityHeaderValue("application/json")
                        }
                    }
                })
                {
                // The function name is appended directly to the configured address, so the address
                // must already end where a name can follow. The body is sent as UTF-8 JSON.
                HttpResponseMessage message = await oOHttpClient.PostAsync(ACTServiceAddress + callFunction, new StringContent(moddata, Encoding.UTF8, "application/json"));

                if (message != null)
                {
                    responJsonText = await message.Content.ReadAsStringAsync();
                    
                }
                return responJsonText;
                }

            }
            catch (Exception exp)
            {
                // Any failure, such as a missing address or a network error, yields the empty
                // string. ExecuteQuery and ExecuteNonQuery then cannot read it as a result and
                // fall into their own catch blocks.
                return responJsonText;
            }

        }

    }
    /// <summary>
    /// Shape of the service reply: GetDataResult carries the serialized table for reads, and
    /// SaveOrUpdateDataResult carries the integer outcome of writes.
    /// </summary>
    public class ACTServiceResult
     {
         public string GetDataResult { get; set; }
         public int SaveOrUpdateDataResult { get; set; }
     }

    /// <summary>
    /// Request payload sent to the service; its property names key and queryString are the JSON
    /// names the service receives.
    /// </summary>
    public class QueryString
     {
         public string key { get; set; }
         public string queryString { get; set; }
     }
}

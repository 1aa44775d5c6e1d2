using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace PI.Connector.Customer.LT
{
    /// <summary>
    /// Calls of the customer's JSON API: the request is posted as JSON to apiBaseUri + apiMethod,
    /// with authorization (when given) as the whole Authorization header value, e.g.
    /// "Bearer abc123"; the JSON reply is read into the result type. A reply that is not a
    /// success status throws.
    /// </summary>
    public static class APIService
    {
        public static async Task<List<T>> ExecuteAPIList<T>(string apiBaseUri, string apiMethod, object request, string authorization)
        {
            return JsonConvert.DeserializeObject<List<T>>(await Post(apiBaseUri, apiMethod, request, authorization).ConfigureAwait(false));
        }

        public static async Task<T> ExecuteAPIObject<T>(string apiBaseUri, string apiMethod, object request, string authorization)
        {
            return JsonConvert.DeserializeObject<T>(await Post(apiBaseUri, apiMethod, request, authorization).ConfigureAwait(false));
        }

        private static async Task<string> Post(string apiBaseUri, string apiMethod, object request, string authorization)
        {
            using (HttpClient client = new HttpClient())
            using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, apiBaseUri + apiMethod))
            {
                message.Content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                if (!string.IsNullOrEmpty(authorization))
                    message.Headers.TryAddWithoutValidation("Authorization", authorization);
                using (HttpResponseMessage response = await client.SendAsync(message).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
        }
    }
}

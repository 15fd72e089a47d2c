using Microsoft.Rest;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api
{
    /// <summary>
    /// The one request path of the API clients (AppClient, CustomerCareClient, ApiCustCare, AppServices).
    /// The route is joined to the base address as the services publish it ([Route("Operation")] at the
    /// root), query values are written as their JSON text without quotes (null ones are left out), the
    /// body goes as JSON, a status outside 2xx throws HttpOperationException, and a non-empty answer is
    /// read as JSON into T.
    /// </summary>
    public static class RestCall
    {
        public static async Task<HttpOperationResponse<T>> SendAsync<T>(HttpClient http, Uri baseUri, JsonSerializerSettings serialization, JsonSerializerSettings deserialization,
            HttpMethod method, string route, object body, (string Name, object Value)[] query, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
        {
            StringBuilder url = new StringBuilder(baseUri.AbsoluteUri.TrimEnd('/')).Append('/').Append(route);
            char separator = '?';
            foreach ((string name, object value) in query ?? Array.Empty<(string, object)>())
            {
                if (value == null) continue;
                string text = value as string ?? JsonConvert.SerializeObject(value, serialization).Trim('"');
                url.Append(separator).Append(Uri.EscapeDataString(name)).Append('=').Append(Uri.EscapeDataString(text));
                separator = '&';
            }

            HttpRequestMessage request = new HttpRequestMessage(method, url.ToString());
            if (customHeaders != null)
                foreach (KeyValuePair<string, List<string>> header in customHeaders)
                {
                    request.Headers.Remove(header.Key);
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            string requestContent = body == null ? null : JsonConvert.SerializeObject(body, serialization);
            if (requestContent != null)
                request.Content = new StringContent(requestContent, Encoding.UTF8, "application/json");

            HttpResponseMessage response = await http.SendAsync(request, cancellationToken).ConfigureAwait(false);
            string responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                HttpOperationException ex = new HttpOperationException($"Operation {route} returned an invalid status code '{response.StatusCode}'")
                {
                    Request = new HttpRequestMessageWrapper(request, requestContent),
                    Response = new HttpResponseMessageWrapper(response, responseContent)
                };
                request.Dispose();
                response.Dispose();
                throw ex;
            }

            HttpOperationResponse<T> result = new HttpOperationResponse<T> { Request = request, Response = response };
            if (!string.IsNullOrEmpty(responseContent))
                result.Body = JsonConvert.DeserializeObject<T>(responseContent, deserialization);
            return result;
        }
    }
}

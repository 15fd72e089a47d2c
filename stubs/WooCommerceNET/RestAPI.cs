// Stands in for WooCommerceNET.RestAPI of the WooCommerceNET package (not served): the REST client
// of a WooCommerce / WordPress site. Calls go to the URL given (for example
// https://shop/wp-json/wc/v3/ or https://site/wp-json/wp/v2/) with basic authentication by the key
// and secret (WooCommerce consumer key/secret or a WordPress user and application password).
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace WooCommerceNET
{
    public class RestAPI
    {
        private readonly HttpClient client;

        public RestAPI(string url, string key, string secret)
        {
            Url = url.EndsWith("/") ? url : url + "/";
            client = new HttpClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(Encoding.UTF8.GetBytes($"{key}:{secret}")));
        }

        public string Url { get; }

        public Task<T> GetAsync<T>(string endpoint, Dictionary<string, string> parms = null) =>
            SendAsync<T>(new HttpRequestMessage(HttpMethod.Get, BuildUrl(endpoint, parms)));

        public Task<T> PostAsync<T>(string endpoint, object body) =>
            SendAsync<T>(new HttpRequestMessage(HttpMethod.Post, BuildUrl(endpoint, null))
            {
                Content = new StringContent(JsonConvert.SerializeObject(body, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }), Encoding.UTF8, "application/json")
            });

        public Task<T> PutAsync<T>(string endpoint, object body) =>
            SendAsync<T>(new HttpRequestMessage(HttpMethod.Put, BuildUrl(endpoint, null))
            {
                Content = new StringContent(JsonConvert.SerializeObject(body, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }), Encoding.UTF8, "application/json")
            });

        public Task<T> DeleteAsync<T>(string endpoint, Dictionary<string, string> parms = null) =>
            SendAsync<T>(new HttpRequestMessage(HttpMethod.Delete, BuildUrl(endpoint, parms)));

        /// <summary>Uploads a file as the raw body, named by the Content-Disposition header.</summary>
        public Task<T> PostFileAsync<T>(string endpoint, string fileName, string path)
        {
            var content = new ByteArrayContent(System.IO.File.ReadAllBytes(path));
            content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment") { FileName = fileName };
            return SendAsync<T>(new HttpRequestMessage(HttpMethod.Post, BuildUrl(endpoint, null)) { Content = content });
        }

        private string BuildUrl(string endpoint, Dictionary<string, string> parms) =>
            Url + endpoint + (parms == null || parms.Count == 0 ? "" :
                "?" + string.Join("&", parms.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value))));

        private async Task<T> SendAsync<T>(HttpRequestMessage request)
        {
            using var response = await client.SendAsync(request);
            var json = await response.Content.ReadAsStringAsync();
            // The service's error reply (code, message, data.status) is handed on as the message.
            if (!response.IsSuccessStatusCode) throw new Exception(json);
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace EvvaRex.WebApi.Service
{
    /// <summary>
    /// A plain HTTP client for an outside web service named by the company's parameters (PersonController's external
    /// person lookup): the query parameters added after <see cref="PreInvoke"/> go with the next call, which answers the
    /// response body as it came.
    /// </summary>
    public class GenericWebService
    {
        private readonly string baseUrl;
        private readonly List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();

        public GenericWebService(string url)
        {
            baseUrl = (url ?? string.Empty).TrimEnd('/');
        }

        /// <summary>Starts a new call: clears the parameters of the previous one.</summary>
        public void PreInvoke() => parameters.Clear();

        public void AddParameter(string name, string value) => parameters.Add(new KeyValuePair<string, string>(name, value));

        private string GetUrl(string method)
        {
            string url = string.IsNullOrEmpty(method) ? baseUrl : baseUrl + "/" + method.TrimStart('/');
            return parameters.Count == 0 ? url
                : url + "?" + string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key ?? string.Empty) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
        }

        public async Task<string> HttpGet(string method)
        {
            using (var http = new HttpClient())
                return await http.GetStringAsync(GetUrl(method));
        }
    }
}

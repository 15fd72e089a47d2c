using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api
{
    /// <summary>
    /// Client of the Domilink storefront service (ServicesFactory.GetDomilinkClient). Each operation posts
    /// its zipped JSON model in the body, with the caller's credentials in the query, to the route named
    /// after the operation, and answers the service's text.
    /// </summary>
    public class DomilinkClient
    {
        private readonly HttpClient _HttpClient;

        public DomilinkClient(string baseUrl, HttpClient httpClient)
        {
            BaseUrl = baseUrl;
            _HttpClient = httpClient;
        }

        public string BaseUrl { get; set; }

        public Task<string> UpdateProductAsync(string creds, string product, CancellationToken cancellationToken = default)
            => PostAsync("UpdateProduct", creds, product, cancellationToken);

        public Task<string> UpdateMediaAsync(string creds, string media, CancellationToken cancellationToken = default)
            => PostAsync("UpdateMedia", creds, media, cancellationToken);

        private async Task<string> PostAsync(string route, string creds, string model, CancellationToken cancellationToken)
        {
            using (var result = await RestCall.SendAsync<string>(_HttpClient, new System.Uri(BaseUrl), null, null, HttpMethod.Post, route, model, new (string, object)[] { ("creds", creds) }, null, cancellationToken).ConfigureAwait(false))
                return result.Body;
        }
    }
}

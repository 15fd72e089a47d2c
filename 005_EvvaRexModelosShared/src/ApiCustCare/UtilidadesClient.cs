using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.ApiCustCare.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.ApiCustCare
{
    /// <summary>
    /// Utilidades operations of the customer care service (CustCareApiClient.Utilidades): names sorted
    /// into first names and surnames. Requests go by POST to the route named after the operation, the
    /// model as JSON in the body; the answer is an ApiResponse.
    /// </summary>
    public class UtilidadesClient
    {
        private readonly HttpClient _HttpClient;

        public UtilidadesClient(string baseUrl, HttpClient httpClient)
        {
            BaseUrl = baseUrl;
            _HttpClient = httpClient;
        }

        public string BaseUrl { get; set; }

        /// <summary>
        /// body: a CustCareApellidosRequest as zipped JSON.
        /// </summary>
        public Task<ApiResponse> ClasificarNombreApellidosAsync(string body, CancellationToken cancellationToken = default)
            => PostAsync("ClasificarNombreApellidos", body, cancellationToken);

        public Task<ApiResponse> ReportarApellidosNombresAsync(string user, IEnumerable<ParteNombre> body, CancellationToken cancellationToken = default)
            => PostAsync("ReportarApellidosNombres", body, cancellationToken, ("user", user));

        private async Task<ApiResponse> PostAsync(string route, object body, CancellationToken cancellationToken, params (string, object)[] query)
        {
            using (var result = await RestCall.SendAsync<ApiResponse>(_HttpClient, new System.Uri(BaseUrl), null, null, HttpMethod.Post, route, body, query, null, cancellationToken).ConfigureAwait(false))
                return result.Body;
        }
    }
}

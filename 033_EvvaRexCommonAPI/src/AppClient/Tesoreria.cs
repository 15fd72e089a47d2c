/*
 * Declares and implements the two Tesoreria calls of the older web service: each method turns
 * creds and its own arguments into named query pairs and passes them, with the operation name as
 * route, to the Get helper inherited from ApiOperations, returning that helper's task unchanged.
 */
using EvvaRex.Modelos.Shared.Api.AppClient;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.AppClient
{
    /// <summary>
    /// Tesoreria operations of the older EvvaRex.WebApi.Service, as TesoreriaExtensions calls them.
    /// </summary>
    public interface ITesoreria
    {
        /// <summary>
        /// The null and default values for customHeaders and cancellationToken exist only on this
        /// interface, so a caller may leave them out only when it holds the object as ITesoreria.
        /// </summary>
        Task<HttpOperationResponse<string>> GetCajaAsociadaWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> TrasladarDocumentoPosACxcWithHttpMessagesAsync(string creds, string idDocumento, double idTercero, int diasVencimiento, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Sent through the client of ServicesFactory.GetAPIService; route = operation name, by GET in the
    /// query, as TesoreriaController of EvvaRex.WebApi.Service takes them.
    /// </summary>
    public class Tesoreria : ApiOperations, ITesoreria
    {
        public Tesoreria(EvvaRexWebApiService client) : base(client)
        {
        }

        public Task<HttpOperationResponse<string>> GetCajaAsociadaWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetCajaAsociada", customHeaders, cancellationToken, ("creds", creds));

        /// <summary>
        /// The query names are string literals, so renaming a C# parameter leaves the request
        /// unchanged.
        /// </summary>
        public Task<HttpOperationResponse<string>> TrasladarDocumentoPosACxcWithHttpMessagesAsync(string creds, string idDocumento, double idTercero, int diasVencimiento, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("TrasladarDocumentoPosACxc", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento), ("idTercero", idTercero), ("diasVencimiento", diasVencimiento));
    }
}

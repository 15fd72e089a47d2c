/*
 * Sends the Tesoreria requests of the service client, one class method per interface member.
 * GetCajaAsociada and TrasladarDocumentoPosACxc use the inherited Get, with creds and their other
 * arguments as key-value pairs in parameter order. The remaining seven post a single caller-built
 * genericModel string with no pairs. Several routes carry CorteX, but the class keeps no state
 * between them. CreateCorteX, ProcessCorteXDetail, EditarCorteX and ImprimirCorteX are therefore
 * independent requests, and the caller decides their order.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Tesoreria operations of EvvaRexWebApiService, as TesoreriaExtensions calls them.
    /// </summary>
    public interface ITesoreria
    {
        /// <summary>
        /// Optional headers and token default only on the interface, so a direct Tesoreria
        /// reference must pass them.
        /// </summary>
        Task<HttpOperationResponse<string>> GetCajaAsociadaWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> TrasladarDocumentoPosACxcWithHttpMessagesAsync(string creds, string idDocumento, double idTercero, int diasVencimiento, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetMediosPagoPOSWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> CreateCorteXWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ProcessCorteXDetailWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetLast10CorteXWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetCorteXDetailWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ImprimirCorteXWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> EditarCorteXWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Routes, verbs and which value goes in the body are those of TesoreriaController in
    /// EvvaRex.WebApi.Service.
    /// </summary>
    public class Tesoreria : ApiOperations, ITesoreria
    {
        /// <summary>
        /// The client is passed to the ApiOperations base, and nothing is kept here.
        /// </summary>
        public Tesoreria(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// creds is the only input, sent as the sole pair.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetCajaAsociadaWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetCajaAsociada", customHeaders, cancellationToken, ("creds", creds));

        /// <summary>
        /// Four pairs in parameter order: the string idDocumento, the double idTercero and the int
        /// diasVencimiento follow creds. Even when a caller passes the arguments by name in another
        /// order, the code still produces this key order.
        /// </summary>
        public Task<HttpOperationResponse<string>> TrasladarDocumentoPosACxcWithHttpMessagesAsync(string creds, string idDocumento, double idTercero, int diasVencimiento, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("TrasladarDocumentoPosACxc", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento), ("idTercero", idTercero), ("diasVencimiento", diasVencimiento));

        /// <summary>
        /// GetMediosPagoPOS posts rather than gets, so any selection it makes has to be inside
        /// genericModel.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetMediosPagoPOSWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetMediosPagoPOS", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// From here down, each CorteX call posts one genericModel string, and on this side they
        /// differ only by route.
        /// </summary>
        public Task<HttpOperationResponse<string>> CreateCorteXWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("CreateCorteX", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> ProcessCorteXDetailWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ProcessCorteXDetail", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// The 10 is part of the route text, and no argument changes it.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetLast10CorteXWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetLast10CorteX", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetCorteXDetailWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetCorteXDetail", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// ImprimirCorteX is a Tesoreria route, separate from the GetInfoCorteXTirilla route in
        /// Printing, so the two are different requests.
        /// </summary>
        public Task<HttpOperationResponse<string>> ImprimirCorteXWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ImprimirCorteX", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// EditarCorteX has the same body-only shape as CreateCorteX.
        /// </summary>
        public Task<HttpOperationResponse<string>> EditarCorteXWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("EditarCorteX", genericModel, customHeaders, cancellationToken);
    }
}

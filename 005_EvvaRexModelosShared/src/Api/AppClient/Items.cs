/*
 * Wraps the Items operation group of the web API client. Seven operations send a credentials
 * string plus numeric or text arguments as named values through the inherited Get helper. The four
 * that take genericModel POST that one string as the body through Post. Every result is a string
 * response that the caller must interpret, and each method builds its request from its arguments
 * alone.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Items operations of EvvaRexWebApiService, as ItemsExtensions calls them.
    /// </summary>
    public interface IItems
    {
        /// <summary>
        /// Identifiers such as idItem, linea and grupo are typed double, so whole-number ids are
        /// passed as doubles, and how they are written into the request is up to Get.
        /// </summary>
        Task<HttpOperationResponse<string>> GetItemWithHttpMessagesAsync(string credentials, double idItem, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetLineasBRWithHttpMessagesAsync(string credentials, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetGruposBRByLineaWithHttpMessagesAsync(string credentials, double linea, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetItemsBRByGrupoWithHttpMessagesAsync(string credentials, double grupo, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetFichaTecnicaProdByIdWithHttpMessagesAsync(string credentials, double idItem, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetInMemoryABHCatalogWithHttpMessagesAsync(string credentials, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// operation is a plain int that this layer passes through unchecked, so the meaning of
        /// each value is not set here.
        /// </summary>
        Task<HttpOperationResponse<string>> AdminCondicionesItemWithHttpMessagesAsync(string credentials, string condicionJson, int operation, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// The genericModel operations take no separate credentials argument. Whatever the server
        /// needs for them must be inside the model string.
        /// </summary>
        Task<HttpOperationResponse<string>> GetInfoTransaccionalItemWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetInfoTransaccionalItemByIdWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> RevisarPreciosPorCambiarWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetPreciosByItemWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Routes, verbs and which value goes in the body are those of ItemsController in EvvaRex.WebApi.Service.
    /// </summary>
    public class Items : ApiOperations, IItems
    {
        /// <summary>
        /// The constructor hands the concrete client to ApiOperations and stores nothing else.
        /// </summary>
        public Items(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// The parameter here is named credentials, not creds as in other groups. The pair name
        /// that is sent must stay exactly credentials.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetItemWithHttpMessagesAsync(string credentials, double idItem, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetItem", customHeaders, cancellationToken, ("credentials", credentials), ("idItem", idItem));

        public Task<HttpOperationResponse<string>> GetLineasBRWithHttpMessagesAsync(string credentials, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetLineasBR", customHeaders, cancellationToken, ("credentials", credentials));

        /// <summary>
        /// linea is sent as a single double beside credentials, and grupo follows the same shape in
        /// the next operation.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetGruposBRByLineaWithHttpMessagesAsync(string credentials, double linea, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetGruposBRByLinea", customHeaders, cancellationToken, ("credentials", credentials), ("linea", linea));

        public Task<HttpOperationResponse<string>> GetItemsBRByGrupoWithHttpMessagesAsync(string credentials, double grupo, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetItemsBRByGrupo", customHeaders, cancellationToken, ("credentials", credentials), ("grupo", grupo));

        public Task<HttpOperationResponse<string>> GetFichaTecnicaProdByIdWithHttpMessagesAsync(string credentials, double idItem, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetFichaTecnicaProdById", customHeaders, cancellationToken, ("credentials", credentials), ("idItem", idItem));

        public Task<HttpOperationResponse<string>> GetInMemoryABHCatalogWithHttpMessagesAsync(string credentials, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetInMemoryABHCatalog", customHeaders, cancellationToken, ("credentials", credentials));

        /// <summary>
        /// condicionJson is sent as a named value of a GET rather than as a body. The whole text
        /// therefore travels among the request values together with credentials and operation.
        /// </summary>
        public Task<HttpOperationResponse<string>> AdminCondicionesItemWithHttpMessagesAsync(string credentials, string condicionJson, int operation, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("AdminCondicionesItem", customHeaders, cancellationToken, ("credentials", credentials), ("condicionJson", condicionJson), ("operation", operation));

        /// <summary>
        /// GetInfoTransaccionalItem and GetInfoTransaccionalItemById share one shape, and only the
        /// route string tells the server which lookup to run.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetInfoTransaccionalItemWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetInfoTransaccionalItem", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetInfoTransaccionalItemByIdWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetInfoTransaccionalItemById", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// RevisarPreciosPorCambiar posts its model string like the other genericModel operations.
        /// </summary>
        public Task<HttpOperationResponse<string>> RevisarPreciosPorCambiarWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("RevisarPreciosPorCambiar", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// GetPreciosByItem is a POST despite its Get prefix, because the helper that is called
        /// sets the verb.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetPreciosByItemWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetPreciosByItem", genericModel, customHeaders, cancellationToken);
    }
}

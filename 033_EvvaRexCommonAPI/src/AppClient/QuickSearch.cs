/*
 * Maps each quick-search operation of the web service onto a Get call of ApiOperations. The route
 * string and every argument, credentials first, go in as name/value tuples, and the helper's task
 * comes back unchanged as a string response. The class holds nothing of its own. As in Documentos,
 * the optional headers and token exist only on the interface, so callers that go through the
 * concrete type must pass both.
 */
using EvvaRex.Modelos.Shared.Api.AppClient;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.AppClient
{
    /// <summary>
    /// QuickSearch operations of the older EvvaRex.WebApi.Service, as QuickSearchExtensions calls them.
    /// </summary>
    public interface IQuickSearch
    {
        /// <summary>
        /// includePhoneDirInSearch is a nullable bool, so a caller can leave it unset; a null goes
        /// to Get as the value like any other.
        /// </summary>
        Task<HttpOperationResponse<string>> SearchTerceroWithHttpMessagesAsync(string creds, string roles, string filter, string aditionalFieldName, bool? includePhoneDirInSearch, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SearchTerceroByIdentificationWithHttpMessagesAsync(string creds, string identification, string aditionalFieldName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SearchListaPreciosWithHttpMessagesAsync(string creds, int tiposLista, string filter, string aditionalFieldName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// additionalWhere is spelled with two d's while aditionalFieldName has one; each tuple
        /// label repeats its own spelling.
        /// </summary>
        Task<HttpOperationResponse<string>> SearchItemWithHttpMessagesAsync(string creds, string tipoItem, string filter, string aditionalFieldName, string additionalWhere, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SearchItemByCodeWithHttpMessagesAsync(string creds, string code, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SearchIdTypeWithHttpMessagesAsync(string creds, string filter, string aditionalFieldName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// The id is an int, unlike the string identification of SearchTerceroByIdentification.
        /// </summary>
        Task<HttpOperationResponse<string>> GetIdentificationTypeByIdWithHttpMessagesAsync(string creds, int id, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Sent through the client of ServicesFactory.GetAPIService; route = operation name, every argument
    /// by GET in the query, as QuickSearchController of EvvaRex.WebApi.Service takes the searches it
    /// still serves with these arguments.
    /// </summary>
    public class QuickSearch : ApiOperations, IQuickSearch
    {
        /// <summary>
        /// Passes the client to ApiOperations; every method here calls only its Get helper.
        /// </summary>
        public QuickSearch(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// Five values follow the route in a fixed order; roles and filter are plain strings whose
        /// format this method neither builds nor checks.
        /// </summary>
        public Task<HttpOperationResponse<string>> SearchTerceroWithHttpMessagesAsync(string creds, string roles, string filter, string aditionalFieldName, bool? includePhoneDirInSearch, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("SearchTercero", customHeaders, cancellationToken, ("creds", creds), ("roles", roles), ("filter", filter), ("aditionalFieldName", aditionalFieldName), ("includePhoneDirInSearch", includePhoneDirInSearch));

        /// <summary>
        /// identification is sent as given, with no trimming or validation here.
        /// </summary>
        public Task<HttpOperationResponse<string>> SearchTerceroByIdentificationWithHttpMessagesAsync(string creds, string identification, string aditionalFieldName, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("SearchTerceroByIdentification", customHeaders, cancellationToken, ("creds", creds), ("identification", identification), ("aditionalFieldName", aditionalFieldName));

        /// <summary>
        /// tiposLista is an int passed through unchanged beside the usual filter and field name.
        /// </summary>
        public Task<HttpOperationResponse<string>> SearchListaPreciosWithHttpMessagesAsync(string creds, int tiposLista, string filter, string aditionalFieldName, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("SearchListaPrecios", customHeaders, cancellationToken, ("creds", creds), ("tiposLista", tiposLista), ("filter", filter), ("aditionalFieldName", aditionalFieldName));

        /// <summary>
        /// The additionalWhere label is passed verbatim; changing either spelling changes the key
        /// that Get receives.
        /// </summary>
        public Task<HttpOperationResponse<string>> SearchItemWithHttpMessagesAsync(string creds, string tipoItem, string filter, string aditionalFieldName, string additionalWhere, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("SearchItem", customHeaders, cancellationToken, ("creds", creds), ("tipoItem", tipoItem), ("filter", filter), ("aditionalFieldName", aditionalFieldName), ("additionalWhere", additionalWhere));

        /// <summary>
        /// Only the credentials and the code are sent, with no filter or extra field.
        /// </summary>
        public Task<HttpOperationResponse<string>> SearchItemByCodeWithHttpMessagesAsync(string creds, string code, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("SearchItemByCode", customHeaders, cancellationToken, ("creds", creds), ("code", code));

        /// <summary>
        /// Takes the same filter and aditionalFieldName pair as the other searches, without a type
        /// or role argument.
        /// </summary>
        public Task<HttpOperationResponse<string>> SearchIdTypeWithHttpMessagesAsync(string creds, string filter, string aditionalFieldName, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("SearchIdType", customHeaders, cancellationToken, ("creds", creds), ("filter", filter), ("aditionalFieldName", aditionalFieldName));

        /// <summary>
        /// The int id is the only value sent beside creds.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetIdentificationTypeByIdWithHttpMessagesAsync(string creds, int id, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetIdentificationTypeById", customHeaders, cancellationToken, ("creds", creds), ("id", id));
    }
}

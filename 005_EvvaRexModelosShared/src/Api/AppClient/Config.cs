/*
 * Exposes four POS configuration calls of EvvaRexWebApiService behind IConfig. Each call sends its
 * single string argument unchanged as the body of a POST, with no query pairs, through
 * ApiOperations.Post. The route is the literal method name without WithHttpMessagesAsync, and the
 * reply comes back typed as string.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Config operations of EvvaRexWebApiService, as ConfigExtensions calls them.
    /// </summary>
    public interface IConfig
    {
        /// <summary>
        /// The null and default values for customHeaders and cancellationToken exist only on the
        /// interface, so they apply when calling through IConfig. A call made on the Config type
        /// itself must pass both.
        /// </summary>
        Task<HttpOperationResponse<string>> GetPosConfigWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> UpdatePosConfigWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetPosPrintingInfoWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> CleanCacheWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Routes, verbs and which value goes in the body are those of ConfigController in
    /// EvvaRex.WebApi.Service.
    /// </summary>
    public class Config : ApiOperations, IConfig
    {
        public Config(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// The route is a string literal, so renaming the method leaves the endpoint unchanged.
        /// Editing the literal retargets the call with no compile-time check.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetPosConfigWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetPosConfig", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> UpdatePosConfigWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("UpdatePosConfig", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetPosPrintingInfoWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetPosPrintingInfo", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// Only the route string sets this call apart from the other three; the body and reply
        /// handling are identical.
        /// </summary>
        public Task<HttpOperationResponse<string>> CleanCacheWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("CleanCache", genericModel, customHeaders, cancellationToken);
    }
}

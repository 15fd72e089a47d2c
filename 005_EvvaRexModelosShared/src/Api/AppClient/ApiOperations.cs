/*
 * Turns each operation of a group into one RestCall.SendAsync call. The verb, route, body, query
 * pairs, headers and token come from the derived group. The HttpClient, BaseUri and serialization
 * and deserialization settings are read from the EvvaRexWebApiService given at construction.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Base of the operation groups of EvvaRexWebApiService: each group sends through the client's
    /// HttpClient, base address and JSON settings.
    /// </summary>
    public abstract class ApiOperations : IServiceOperations<EvvaRexWebApiService>
    {
        protected ApiOperations(EvvaRexWebApiService client)
        {
            Client = client;
        }

        /// <summary>
        /// Required by IServiceOperations. It is set only in the constructor, with no null check,
        /// so a null client fails on the first Get or Post that reads Client.HttpClient.
        /// </summary>
        public EvvaRexWebApiService Client { get; private set; }

        /// <summary>
        /// GET always passes a null body. With no query pairs, params passes an empty array.
        /// </summary>
        protected Task<HttpOperationResponse<T>> Get<T>(string route, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken, params (string, object)[] query)
            => RestCall.SendAsync<T>(Client.HttpClient, Client.BaseUri, Client.SerializationSettings, Client.DeserializationSettings, HttpMethod.Get, route, null, query, customHeaders, cancellationToken);

        protected Task<HttpOperationResponse<T>> Post<T>(string route, object body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken, params (string, object)[] query)
            => RestCall.SendAsync<T>(Client.HttpClient, Client.BaseUri, Client.SerializationSettings, Client.DeserializationSettings, HttpMethod.Post, route, body, query, customHeaders, cancellationToken);
    }
}

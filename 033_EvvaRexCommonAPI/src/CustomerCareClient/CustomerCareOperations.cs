/*
 * Get passes a null body and Post a caller-given one; both forward route, query pairs, headers and
 * token unchanged to RestCall.SendAsync.
 */
using EvvaRex.Modelos.Shared.Api;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.CustomerCareClient
{
    /// <summary>
    /// Base of the operation groups of EvvaRexCustomerCare: each group sends through the client's
    /// HttpClient, base address and JSON settings (RestCall of EvvaRex.Modelos.Shared).
    /// </summary>
    public abstract class CustomerCareOperations : IServiceOperations<EvvaRexCustomerCare>
    {
        protected CustomerCareOperations(EvvaRexCustomerCare client)
        {
            // No null check: a null client is accepted here and only fails when Get or Post reads
            // its members.
            Client = client;
        }

        /// <summary>
        /// Satisfies IServiceOperations&lt;EvvaRexCustomerCare&gt;; with the private setter, only
        /// the constructor shown here assigns it.
        /// </summary>
        public EvvaRexCustomerCare Client { get; private set; }

        /// <summary>
        /// The client's HttpClient, BaseUri and settings are read at each call rather than captured
        /// in the constructor.
        /// </summary>
        protected Task<HttpOperationResponse<T>> Get<T>(string route, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken, params (string, object)[] query)
            => RestCall.SendAsync<T>(Client.HttpClient, Client.BaseUri, Client.SerializationSettings, Client.DeserializationSettings, HttpMethod.Get, route, null, query, customHeaders, cancellationToken);

        protected Task<HttpOperationResponse<T>> Post<T>(string route, object body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken, params (string, object)[] query)
            => RestCall.SendAsync<T>(Client.HttpClient, Client.BaseUri, Client.SerializationSettings, Client.DeserializationSettings, HttpMethod.Post, route, body, query, customHeaders, cancellationToken);
    }
}

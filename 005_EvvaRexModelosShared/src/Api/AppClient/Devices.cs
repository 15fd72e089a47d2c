/*
 * Wraps two device lookups of EvvaRexWebApiService behind IDevices. Both POST their single string
 * argument as the body, with no query pairs, and receive the reply typed as string.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Devices operations of EvvaRexWebApiService, as DevicesExtensions calls them.
    /// </summary>
    public interface IDevices
    {
        /// <summary>
        /// These defaults apply only to calls made through IDevices; the Devices methods declare
        /// none.
        /// </summary>
        Task<HttpOperationResponse<string>> GetPrintersWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetDatafonoByIdWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Routes, verbs and which value goes in the body are those of DevicesController in
    /// EvvaRex.WebApi.Service.
    /// </summary>
    public class Devices : ApiOperations, IDevices
    {
        public Devices(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// Here creds travels as the POST body. In the GET calls of Documentos, creds is a query
        /// pair instead.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetPrintersWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetPrinters", creds, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetDatafonoByIdWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetDatafonoById", genericModel, customHeaders, cancellationToken);
    }
}

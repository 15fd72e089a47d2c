using EvvaRex.Modelos.Shared.Api.AppClient;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.AppClient
{
    /// <summary>
    /// ConfigValidations operations of the older EvvaRex.WebApi.Service, as ConfigValidationsExtensions calls them.
    /// </summary>
    public interface IConfigValidations
    {
        Task<HttpOperationResponse<string>> ValidateFaceWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Sent through the client of ServicesFactory.GetAPIService; route = operation name. ValidateFace
    /// keeps the verb of EvvaRex.WebApi.Service (FactE): creds by POST in the body.
    /// </summary>
    public class ConfigValidations : ApiOperations, IConfigValidations
    {
        public ConfigValidations(EvvaRexWebApiService client) : base(client)
        {
        }

        public Task<HttpOperationResponse<string>> ValidateFaceWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ValidateFace", creds, customHeaders, cancellationToken);
    }
}

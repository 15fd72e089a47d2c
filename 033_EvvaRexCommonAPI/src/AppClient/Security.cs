using EvvaRex.Modelos.Shared.Api.AppClient;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.AppClient
{
    /// <summary>
    /// Security operations of the older EvvaRex.WebApi.Service, as SecurityExtensions calls them.
    /// </summary>
    public interface ISecurity
    {
        Task<HttpOperationResponse<string>> GetAuthorizationWithHttpMessagesAsync(string creds, string supervisionRequest, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetSecurityContextWithHttpMessagesAsync(string creds, int element, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Sent through the client of ServicesFactory.GetAPIService; route = operation name. The stringified
    /// supervisionRequest goes by POST as the body (creds in the query); GetSecurityContext by GET.
    /// </summary>
    public class Security : ApiOperations, ISecurity
    {
        public Security(EvvaRexWebApiService client) : base(client)
        {
        }

        public Task<HttpOperationResponse<string>> GetAuthorizationWithHttpMessagesAsync(string creds, string supervisionRequest, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetAuthorization", supervisionRequest, customHeaders, cancellationToken, ("creds", creds));

        public Task<HttpOperationResponse<string>> GetSecurityContextWithHttpMessagesAsync(string creds, int element, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetSecurityContext", customHeaders, cancellationToken, ("creds", creds), ("element", element));
    }
}

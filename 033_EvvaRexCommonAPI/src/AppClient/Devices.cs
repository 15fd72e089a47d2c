using EvvaRex.Modelos.Shared.Api.AppClient;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.AppClient
{
    /// <summary>
    /// Devices operations of the older EvvaRex.WebApi.Service, as DevicesExtensions calls them.
    /// </summary>
    public interface IDevices
    {
        Task<HttpOperationResponse<string>> GetPrintersWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> OpenCashDrawerWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Sent through the client of ServicesFactory.GetAPIService; route = operation name. GetPrinters keeps
    /// the verb of EvvaRex.WebApi.Service (creds by POST in the body); OpenCashDrawer, which it no
    /// longer serves, goes by GET in the query.
    /// </summary>
    public class Devices : ApiOperations, IDevices
    {
        public Devices(EvvaRexWebApiService client) : base(client)
        {
        }

        public Task<HttpOperationResponse<string>> GetPrintersWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetPrinters", creds, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> OpenCashDrawerWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("OpenCashDrawer", customHeaders, cancellationToken, ("creds", creds));
    }
}

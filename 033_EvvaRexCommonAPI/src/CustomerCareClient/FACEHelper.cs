using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.CustomerCareClient
{
    /// <summary>
    /// FACEHelper operations of the customer care service, as FACEHelperExtensions calls them.
    /// </summary>
    public interface IFACEHelper
    {
        Task<HttpOperationResponse<string>> DocGeneratedWithHttpMessagesAsync(string creds, double id, string acuseInfo, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> DocAcusedWithHttpMessagesAsync(string creds, string uuid, bool accepted, bool rejected, string comments, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Route = operation name; creds goes by POST as the body and the other arguments in the query, as
    /// the newer customer care client (EvvaRexWebApiCustomerCare) sends DocGenerated and DocAcused.
    /// </summary>
    public class FACEHelper : CustomerCareOperations, IFACEHelper
    {
        public FACEHelper(EvvaRexCustomerCare client) : base(client)
        {
        }

        public Task<HttpOperationResponse<string>> DocGeneratedWithHttpMessagesAsync(string creds, double id, string acuseInfo, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("DocGenerated", creds, customHeaders, cancellationToken, ("id", id), ("acuseInfo", acuseInfo));

        public Task<HttpOperationResponse<string>> DocAcusedWithHttpMessagesAsync(string creds, string uuid, bool accepted, bool rejected, string comments, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("DocAcused", creds, customHeaders, cancellationToken, ("uuid", uuid), ("accepted", accepted), ("rejected", rejected), ("comments", comments));
    }
}

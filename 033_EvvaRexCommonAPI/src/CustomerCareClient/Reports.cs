/*
 * Reports client operations. Each method sends the report model text by POST through the shared
 * Post helper of CustomerCareOperations, under the route named after the operation, and returns
 * the HTTP response with its string body. The interface gives the headers and the token default
 * values, so a caller working through IReports may leave them out. The class signatures have no
 * defaults, so a caller holding a Reports must pass every argument.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.CustomerCareClient
{
    /// <summary>
    /// Reports operations of the customer care service, as ReportsExtensions calls them.
    /// </summary>
    public interface IReports
    {
        Task<HttpOperationResponse<string>> UpdateReportWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetReportWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetUpdatedReportsWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Route = operation name; the serialized report model goes by POST as the body.
    /// </summary>
    public class Reports : CustomerCareOperations, IReports
    {
        /// <summary>
        /// Takes the concrete EvvaRexCustomerCare and hands it to the CustomerCareOperations base.
        /// </summary>
        public Reports(EvvaRexCustomerCare client) : base(client)
        {
        }

        /// <summary>
        /// UpdateReport, GetReport and GetUpdatedReports differ only in their route. Each one
        /// passes model unchanged and expects a string result.
        /// </summary>
        public Task<HttpOperationResponse<string>> UpdateReportWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("UpdateReport", model, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetReportWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetReport", model, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetUpdatedReportsWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetUpdatedReports", model, customHeaders, cancellationToken);
    }
}

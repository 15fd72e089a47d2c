/*
 * Declares and implements twelve customer care operations. Eleven pass their arguments as named
 * query pairs to the inherited Get helper, and UpdateEndPoint alone uses Post with endPointInfo as
 * the body; each hands its route string and pairs to CustomerCareOperations, which does the
 * sending. The first two operations are keyed only by a customerId string, while the rest start
 * with autorizationCode. The class holds no state of its own beyond the client kept by its base.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.CustomerCareClient
{
    /// <summary>
    /// AdminUpdates operations of the customer care service, as AdminUpdatesExtensions calls them.
    /// </summary>
    public interface IAdminUpdates
    {
        /// <summary>
        /// Defaults for customHeaders and cancellationToken are on the interface only; calling
        /// through the AdminUpdates class requires every argument.
        /// </summary>
        Task<HttpOperationResponse<string>> GetInProccessUpdatesWithHttpMessagesAsync(string customerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetPendingUpdatesWithHttpMessagesAsync(string customerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Here customerId is a double, while the ByIdentification, Reset and Delete members take
        /// the customer as the string sCustomerId; the two forms are not interchangeable at compile
        /// time.
        /// </summary>
        Task<HttpOperationResponse<string>> AddUpdateToCustomerWithHttpMessagesAsync(string autorizationCode, double updateId, double customerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AddUpdateToCustomerByIdentificationWithHttpMessagesAsync(string autorizationCode, double updateId, string sCustomerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ResetUpdateByCustomerWithHttpMessagesAsync(string autorizationCode, double updateId, string sCustomerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> DeleteUpdateByCustomerWithHttpMessagesAsync(string autorizationCode, double updateId, string sCustomerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetEndPointsInfoByCustomerWithHttpMessagesAsync(string autorizationCode, string sCustomerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> UpdateEndPointWithHttpMessagesAsync(string autorizationCode, string endPointInfo, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetPerfilesWithHttpMessagesAsync(string autorizationCode, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetCustomerByIdentificationWithHttpMessagesAsync(string autorizationCode, string identification, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ArchivosConvertidosFormato2020WithHttpMessagesAsync(string autorizationCode, string sCustomerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetCustomersListWithHttpMessagesAsync(string autorizationCode, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Route = operation name. The serialized endPointInfo of UpdateEndPoint goes by POST as the body
    /// (autorizationCode in the query); the others go by GET, every argument in the query.
    /// </summary>
    public class AdminUpdates : CustomerCareOperations, IAdminUpdates
    {
        /// <summary>
        /// The client is stored by CustomerCareOperations, whose Get and Post read its HttpClient,
        /// BaseUri and settings on every call.
        /// </summary>
        public AdminUpdates(EvvaRexCustomerCare client) : base(client)
        {
        }

        /// <summary>
        /// The route literal is GetInProccessUpdates with a double s; it is sent exactly as
        /// written, so changing its spelling here changes the route that is called.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetInProccessUpdatesWithHttpMessagesAsync(string customerId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetInProccessUpdates", customHeaders, cancellationToken, ("customerId", customerId));

        /// <summary>
        /// Same single customerId pair as GetInProccessUpdates, with no autorizationCode.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetPendingUpdatesWithHttpMessagesAsync(string customerId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetPendingUpdates", customHeaders, cancellationToken, ("customerId", customerId));

        /// <summary>
        /// Query order is autorizationCode, updateId, customerId; both ids are doubles, boxed into
        /// the object slot of each pair.
        /// </summary>
        public Task<HttpOperationResponse<string>> AddUpdateToCustomerWithHttpMessagesAsync(string autorizationCode, double updateId, double customerId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("AddUpdateToCustomer", customHeaders, cancellationToken, ("autorizationCode", autorizationCode), ("updateId", updateId), ("customerId", customerId));

        /// <summary>
        /// Same shape as AddUpdateToCustomer, but names the customer sCustomerId and sends it as a
        /// string.
        /// </summary>
        public Task<HttpOperationResponse<string>> AddUpdateToCustomerByIdentificationWithHttpMessagesAsync(string autorizationCode, double updateId, string sCustomerId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("AddUpdateToCustomerByIdentification", customHeaders, cancellationToken, ("autorizationCode", autorizationCode), ("updateId", updateId), ("sCustomerId", sCustomerId));

        /// <summary>
        /// Reset and Delete send the identical three pairs, so the route literal is the only thing
        /// that selects which operation runs.
        /// </summary>
        public Task<HttpOperationResponse<string>> ResetUpdateByCustomerWithHttpMessagesAsync(string autorizationCode, double updateId, string sCustomerId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("ResetUpdateByCustomer", customHeaders, cancellationToken, ("autorizationCode", autorizationCode), ("updateId", updateId), ("sCustomerId", sCustomerId));

        public Task<HttpOperationResponse<string>> DeleteUpdateByCustomerWithHttpMessagesAsync(string autorizationCode, double updateId, string sCustomerId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("DeleteUpdateByCustomer", customHeaders, cancellationToken, ("autorizationCode", autorizationCode), ("updateId", updateId), ("sCustomerId", sCustomerId));

        /// <summary>
        /// Sends autorizationCode and sCustomerId only; whatever the operation returns comes back
        /// as the response's string Body.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetEndPointsInfoByCustomerWithHttpMessagesAsync(string autorizationCode, string sCustomerId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetEndPointsInfoByCustomer", customHeaders, cancellationToken, ("autorizationCode", autorizationCode), ("sCustomerId", sCustomerId));

        /// <summary>
        /// The only Post here: endPointInfo is passed as the body object and autorizationCode is
        /// the sole query pair, so the endpoint data does not appear in the URL.
        /// </summary>
        public Task<HttpOperationResponse<string>> UpdateEndPointWithHttpMessagesAsync(string autorizationCode, string endPointInfo, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("UpdateEndPoint", endPointInfo, customHeaders, cancellationToken, ("autorizationCode", autorizationCode));

        /// <summary>
        /// Sends autorizationCode alone, as GetCustomersList does.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetPerfilesWithHttpMessagesAsync(string autorizationCode, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetPerfiles", customHeaders, cancellationToken, ("autorizationCode", autorizationCode));

        /// <summary>
        /// Takes the customer key as identification, a query name used by no other member here,
        /// rather than sCustomerId.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetCustomerByIdentificationWithHttpMessagesAsync(string autorizationCode, string identification, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetCustomerByIdentification", customHeaders, cancellationToken, ("autorizationCode", autorizationCode), ("identification", identification));

        /// <summary>
        /// The route literal carries the digits 2020 and matches the method name minus
        /// WithHttpMessagesAsync.
        /// </summary>
        public Task<HttpOperationResponse<string>> ArchivosConvertidosFormato2020WithHttpMessagesAsync(string autorizationCode, string sCustomerId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("ArchivosConvertidosFormato2020", customHeaders, cancellationToken, ("autorizationCode", autorizationCode), ("sCustomerId", sCustomerId));

        /// <summary>
        /// No error handling is done in this class; whatever the helper's task yields or throws
        /// reaches the caller unchanged.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetCustomersListWithHttpMessagesAsync(string autorizationCode, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetCustomersList", customHeaders, cancellationToken, ("autorizationCode", autorizationCode));
    }
}

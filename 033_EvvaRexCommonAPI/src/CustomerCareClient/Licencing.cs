/*
 * Declares the licencing operations of the customer care client and implements each one as a
 * single forward to the inherited Post or Get helper, with the operation name as a string literal.
 * Operations that take a LicencingModel call Post with that model. The others call Get and pass
 * their scalar arguments as name/value tuples. Licencing hands the EvvaRexCustomerCare client to
 * its base constructor and keeps no state of its own, so each method's result comes entirely from
 * that one helper call.
 */
using EvvaRex.Common.API.CustomerCareClient.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.CustomerCareClient
{
    /// <summary>
    /// Licencing operations of the customer care service, as LicencingExtensions calls them.
    /// </summary>
    public interface ILicencing
    {
        /// <summary>
        /// The defaults on customHeaders and cancellationToken exist only on this interface. The
        /// class methods declare none, so code that holds a Licencing rather than an ILicencing
        /// must pass both arguments explicitly.
        /// </summary>
        Task<HttpOperationResponse<string>> CheckSuscriptionStateWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetCertificateWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// This and SendErrorReport are the only two operations whose result is bool? rather than
        /// string. The implementation passes the same type argument to Post, because the compiler
        /// requires it to match this declared result.
        /// </summary>
        Task<HttpOperationResponse<bool?>> GetActivationCodeWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetCustinfoByActivationCodeWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetAppmodesWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// This is the only operation that takes both a model and an extra argument; list is sent
        /// beside the model rather than inside it.
        /// </summary>
        Task<HttpOperationResponse<string>> UpdateLogisticsWithHttpMessagesAsync(LicencingModel model, string list, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// This takes no business argument, so the request carries only the optional headers and
        /// the token.
        /// </summary>
        Task<HttpOperationResponse<string>> GetLogisticsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SaveCustomerWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> UpdateDeviceAppModeWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<bool?>> SendErrorReportWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetCustinfoWithHttpMessagesAsync(string identificacion, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> BuscarTerceroPorNombreWithHttpMessagesAsync(string filtro, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetSpecialModulesWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// customerId is a double while element and operacion are ints; all three are passed on
        /// without any conversion in this class.
        /// </summary>
        Task<HttpOperationResponse<string>> CustomerDnaUpdateWithHttpMessagesAsync(string creds, double customerId, int element, int operacion, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetDbConnectionInfoWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetCustomerWithHttpMessagesAsync(string identificacion, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Route = operation name. The LicencingModel goes by POST as the JSON body (the list of
    /// UpdateLogistics in the query); the operations without a model go by GET, every argument in the query.
    /// </summary>
    public class Licencing : CustomerCareOperations, ILicencing
    {
        /// <summary>
        /// The client goes to CustomerCareOperations, whose Post and Get helpers every method below
        /// relies on; nothing is stored in this class.
        /// </summary>
        public Licencing(EvvaRexCustomerCare client) : base(client)
        {
        }

        /// <summary>
        /// The route is a literal, so renaming the method leaves the request unchanged, while
        /// editing the string changes which operation is called. The Post type argument must stay
        /// equal to the HttpOperationResponse type in the signature.
        /// </summary>
        public Task<HttpOperationResponse<string>> CheckSuscriptionStateWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("CheckSuscriptionState", model, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetCertificateWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetCertificate", model, customHeaders, cancellationToken);

        /// <summary>
        /// Post&lt;bool?&gt; here mirrors the interface; changing the result type means changing
        /// both the interface and this type argument together.
        /// </summary>
        public Task<HttpOperationResponse<bool?>> GetActivationCodeWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<bool?>("GetActivationCode", model, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetCustinfoByActivationCodeWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetCustinfoByActivationCode", model, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetAppmodesWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetAppmodes", model, customHeaders, cancellationToken);

        /// <summary>
        /// The extra tuple follows the token, and its first item, "list", is the name under which
        /// the argument is sent.
        /// </summary>
        public Task<HttpOperationResponse<string>> UpdateLogisticsWithHttpMessagesAsync(LicencingModel model, string list, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("UpdateLogistics", model, customHeaders, cancellationToken, ("list", list));

        /// <summary>
        /// This is the only Get call with no name/value tuples after the token.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetLogisticsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetLogistics", customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> SaveCustomerWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("SaveCustomer", model, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> UpdateDeviceAppModeWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("UpdateDeviceAppMode", model, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<bool?>> SendErrorReportWithHttpMessagesAsync(LicencingModel model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<bool?>("SendErrorReport", model, customHeaders, cancellationToken);

        /// <summary>
        /// This operation and GetCustomer send the same identificacion key with the same argument
        /// and differ only in route.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetCustinfoWithHttpMessagesAsync(string identificacion, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetCustinfo", customHeaders, cancellationToken, ("identificacion", identificacion));

        public Task<HttpOperationResponse<string>> BuscarTerceroPorNombreWithHttpMessagesAsync(string filtro, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("BuscarTerceroPorNombre", customHeaders, cancellationToken, ("filtro", filtro));

        /// <summary>
        /// The creds string is passed as the single tuple value, unchanged, under the key "creds".
        /// </summary>
        public Task<HttpOperationResponse<string>> GetSpecialModulesWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetSpecialModules", customHeaders, cancellationToken, ("creds", creds));

        /// <summary>
        /// The four tuples follow the parameter order. Each key is a separate literal that repeats
        /// its parameter name, so renaming a parameter leaves the request untouched, while editing
        /// a key changes what is sent.
        /// </summary>
        public Task<HttpOperationResponse<string>> CustomerDnaUpdateWithHttpMessagesAsync(string creds, double customerId, int element, int operacion, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("CustomerDnaUpdate", customHeaders, cancellationToken, ("creds", creds), ("customerId", customerId), ("element", element), ("operacion", operacion));

        /// <summary>
        /// This has the same shape as GetSpecialModules: one creds tuple on a Get call, differing
        /// only in route.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetDbConnectionInfoWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetDbConnectionInfo", customHeaders, cancellationToken, ("creds", creds));

        /// <summary>
        /// Like the other Get calls with arguments, this passes a null identificacion on as it is,
        /// with no check in this class.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetCustomerWithHttpMessagesAsync(string identificacion, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetCustomer", customHeaders, cancellationToken, ("identificacion", identificacion));
    }
}

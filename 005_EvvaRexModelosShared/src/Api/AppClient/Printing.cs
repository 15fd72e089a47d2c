/*
 * Sends the printing requests of the service client, one class method per interface member, by
 * naming a route and passing the arguments to the inherited Get or Post. Get calls carry every
 * argument as a key-value pair in parameter order. Post calls put one string in the body, and only
 * GetAbhDocumentPrintInfo and UpdateReportDefinitions add their remaining values as pairs. Nothing
 * is stored between calls, so the operations are independent requests in any order, and each
 * returns the Get or Post task unchanged.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Printing operations of EvvaRexWebApiService, as PrintingExtensions calls them.
    /// </summary>
    public interface IPrinting
    {
        /// <summary>
        /// Null headers and a default token are declared only on the interface. The class methods
        /// have no defaults, so code holding a Printing rather than an IPrinting must pass both
        /// arguments.
        /// </summary>
        Task<HttpOperationResponse<string>> PrintAbhInvoiceWithHttpMessagesAsync(string creds, string invoiceId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> PrintAbhInvoiceByDocNumberWithHttpMessagesAsync(string creds, double invoiceNumber, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetInfoTirillaByDocWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetInfoComandaTirillaByDocWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ImprimirComandaAbhWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetAbhDocumentPrintInfoWithHttpMessagesAsync(string creds, string prefijo, double numero, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetInfoCorteXTirillaWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> MarcarDocumentoImpresoWithHttpMessagesAsync(string creds, string idDocumento, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> UpdateReportDefinitionsWithHttpMessagesAsync(string creds, string senderGuid, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Routes, verbs and which value goes in the body are those of PrintingController in
    /// EvvaRex.WebApi.Service.
    /// </summary>
    public class Printing : ApiOperations, IPrinting
    {
        /// <summary>
        /// Passes the client to the ApiOperations base constructor and keeps nothing of its own.
        /// </summary>
        public Printing(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// The method is expression-bodied and not async, so an exception that Get throws before
        /// yielding a task reaches the caller at the call, not at the await.
        /// </summary>
        public Task<HttpOperationResponse<string>> PrintAbhInvoiceWithHttpMessagesAsync(string creds, string invoiceId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("PrintAbhInvoice", customHeaders, cancellationToken, ("creds", creds), ("invoiceId", invoiceId));

        /// <summary>
        /// The route and key strings are what the request carries. Renaming the C# parameter
        /// invoiceNumber leaves the key unchanged, while editing the string changes it.
        /// </summary>
        public Task<HttpOperationResponse<string>> PrintAbhInvoiceByDocNumberWithHttpMessagesAsync(string creds, double invoiceNumber, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("PrintAbhInvoiceByDocNumber", customHeaders, cancellationToken, ("creds", creds), ("invoiceNumber", invoiceNumber));

        /// <summary>
        /// The whole input is the caller-built genericModel string in the body, with no pairs.
        /// GetInfoComandaTirillaByDoc, ImprimirComandaAbh and GetInfoCorteXTirilla below share this
        /// shape.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetInfoTirillaByDocWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetInfoTirillaByDoc", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetInfoComandaTirillaByDocWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetInfoComandaTirillaByDoc", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> ImprimirComandaAbhWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ImprimirComandaAbh", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// Here creds is the body and prefijo and numero follow as pairs, the reverse of the Get
        /// calls, where creds is itself a pair.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetAbhDocumentPrintInfoWithHttpMessagesAsync(string creds, string prefijo, double numero, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetAbhDocumentPrintInfo", creds, customHeaders, cancellationToken, ("prefijo", prefijo), ("numero", numero));

        public Task<HttpOperationResponse<string>> GetInfoCorteXTirillaWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetInfoCorteXTirilla", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// Same Get shape as PrintAbhInvoice: creds, then idDocumento, both strings.
        /// </summary>
        public Task<HttpOperationResponse<string>> MarcarDocumentoImpresoWithHttpMessagesAsync(string creds, string idDocumento, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("MarcarDocumentoImpreso", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento));

        /// <summary>
        /// Split like GetAbhDocumentPrintInfo: creds goes in the body and senderGuid is the only
        /// pair.
        /// </summary>
        public Task<HttpOperationResponse<string>> UpdateReportDefinitionsWithHttpMessagesAsync(string creds, string senderGuid, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("UpdateReportDefinitions", creds, customHeaders, cancellationToken, ("senderGuid", senderGuid));
    }
}

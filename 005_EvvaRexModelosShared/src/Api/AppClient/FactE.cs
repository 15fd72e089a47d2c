/*
 * Declares the FactE operation group of the web API client as an interface, and implements it as a
 * class whose every method forwards in one line to the Post helper inherited from ApiOperations.
 * Each call passes a route string, the single value sent as the body, the caller's custom headers
 * and cancellation token, and sometimes extra named values beside the body. The body takes one of
 * two shapes: a serialized model string (genericModel, parms or parameters) on its own, or the
 * creds string with identifiers such as setId, docId or senderGuid as named values. Every result
 * is wrapped in an HttpOperationResponse. All results are typed as string except
 * PrepareDocPosEnvioDian, whose response carries no typed body.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// FactE operations of EvvaRexWebApiService, as FactEExtensions calls them.
    /// </summary>
    public interface IFactE
    {
        /// <summary>
        /// The null headers and default token defaults exist only on this interface, because the
        /// class implementations declare none. A caller holding a FactE reference must pass both
        /// arguments, while one holding IFactE may omit them, since C# takes optional values from
        /// the static type of the call.
        /// </summary>
        Task<HttpOperationResponse<string>> GetSetTestStatusWithHttpMessagesAsync(string creds, string setId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SetDePruebasWithHttpMessagesAsync(string creds, string idSet, string senderGuid, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// SePuedeEnviarNomina through SetPruebasNomina share one signature, a lone genericModel
        /// string. Only the route string each implementation passes tells them apart.
        /// </summary>
        Task<HttpOperationResponse<string>> SePuedeEnviarNominaWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> EnviarNominaEliminacionWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> EnviarNominaDeReemplazoWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> EnviarNominaPorTerceroWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> EnviarNominaSyncWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SetPruebasNominaWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> RevisarHabilitacionNominaWithHttpMessagesAsync(string parameters, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> RevisarEnvioNominaWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SendFaceDocToCustomerWithHttpMessagesAsync(string parms, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetDocumentSentInfoWithHttpMessagesAsync(string creds, string docId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> VerificarDocumentoEnviadoWithHttpMessagesAsync(string creds, string idDoc, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// ciclo is a double, unlike the string identifiers used elsewhere in this group, and how
        /// its number is written into the request is left to Post.
        /// </summary>
        Task<HttpOperationResponse<string>> EnviarDocumentosCicloESPSyncWithHttpMessagesAsync(string creds, double ciclo, string senderGuid, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> EnviarCorreosCicloESPSyncWithHttpMessagesAsync(string parms, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GenerarEventoFacturaWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> RevisarEstadoCompraWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// This is the only operation here declared with the non-generic HttpOperationResponse, so
        /// callers get the status and headers but no deserialized body.
        /// </summary>
        Task<HttpOperationResponse> PrepareDocPosEnvioDianWithHttpMessagesAsync(string parms, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> EnviarDocumentoSyncWithHttpMessagesAsync(string parms, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ValidateFaceWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ImportarRangosNumeracionWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> MailTestWithHttpMessagesAsync(string creds, string email, string emailSettings, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetXmlByUUIDWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Routes, verbs and which value goes in the body are those of FactEController in EvvaRex.WebApi.Service.
    /// </summary>
    public class FactE : ApiOperations, IFactE
    {
        /// <summary>
        /// The constructor requires the concrete EvvaRexWebApiService, not the interface, because
        /// that is what ApiOperations receives. The class declares no fields of its own.
        /// </summary>
        public FactE(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// creds is the body and setId rides as a named value, so the two reach the server in
        /// different places. Swapping their positions in this call would send the set id as the
        /// body.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetSetTestStatusWithHttpMessagesAsync(string creds, string setId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetSetTestStatus", creds, customHeaders, cancellationToken, ("setId", setId));

        /// <summary>
        /// This follows the same shape with two named values. The server-side name here is idSet,
        /// not setId, and the string in each pair, not the C# parameter name, is what the request
        /// carries.
        /// </summary>
        public Task<HttpOperationResponse<string>> SetDePruebasWithHttpMessagesAsync(string creds, string idSet, string senderGuid, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("SetDePruebas", creds, customHeaders, cancellationToken, ("idSet", idSet), ("senderGuid", senderGuid));

        /// <summary>
        /// The model string is handed to Post as given, and this layer neither builds nor checks
        /// it. Producing the right content is the caller's job, for this route and the other
        /// lone-model routes.
        /// </summary>
        public Task<HttpOperationResponse<string>> SePuedeEnviarNominaWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("SePuedeEnviarNomina", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> EnviarNominaEliminacionWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("EnviarNominaEliminacion", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> EnviarNominaDeReemplazoWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("EnviarNominaDeReemplazo", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> EnviarNominaPorTerceroWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("EnviarNominaPorTercero", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> EnviarNominaSyncWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("EnviarNominaSync", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> SetPruebasNominaWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("SetPruebasNomina", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// Only the parameter name differs from its neighbours, and parameters is still the lone
        /// body value.
        /// </summary>
        public Task<HttpOperationResponse<string>> RevisarHabilitacionNominaWithHttpMessagesAsync(string parameters, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("RevisarHabilitacionNomina", parameters, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> RevisarEnvioNominaWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("RevisarEnvioNomina", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// parms is the whole body, as for EnviarCorreosCicloESPSync and EnviarDocumentoSync below.
        /// </summary>
        public Task<HttpOperationResponse<string>> SendFaceDocToCustomerWithHttpMessagesAsync(string parms, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("SendFaceDocToCustomer", parms, customHeaders, cancellationToken);

        /// <summary>
        /// GetDocumentSentInfo and VerificarDocumentoEnviado have the same shape but use different
        /// pair names, docId and idDoc. Each string must stay as the server names it.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetDocumentSentInfoWithHttpMessagesAsync(string creds, string docId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetDocumentSentInfo", creds, customHeaders, cancellationToken, ("docId", docId));

        public Task<HttpOperationResponse<string>> VerificarDocumentoEnviadoWithHttpMessagesAsync(string creds, string idDoc, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("VerificarDocumentoEnviado", creds, customHeaders, cancellationToken, ("idDoc", idDoc));

        /// <summary>
        /// Two named values travel beside the creds body. The double is passed as it is, with no
        /// rounding or conversion in this layer.
        /// </summary>
        public Task<HttpOperationResponse<string>> EnviarDocumentosCicloESPSyncWithHttpMessagesAsync(string creds, double ciclo, string senderGuid, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("EnviarDocumentosCicloESPSync", creds, customHeaders, cancellationToken, ("ciclo", ciclo), ("senderGuid", senderGuid));

        public Task<HttpOperationResponse<string>> EnviarCorreosCicloESPSyncWithHttpMessagesAsync(string parms, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("EnviarCorreosCicloESPSync", parms, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GenerarEventoFacturaWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GenerarEventoFactura", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> RevisarEstadoCompraWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("RevisarEstadoCompra", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// Post&lt;object&gt; yields a Task&lt;HttpOperationResponse&lt;object&gt;&gt;, and because
        /// Task&lt;T&gt; is not covariant it cannot be returned directly as a
        /// Task&lt;HttpOperationResponse&gt;. Awaiting it lets the
        /// HttpOperationResponse&lt;object&gt; result convert to its base type, so removing async
        /// and await here would not compile.
        /// </summary>
        public async Task<HttpOperationResponse> PrepareDocPosEnvioDianWithHttpMessagesAsync(string parms, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => await Post<object>("PrepareDocPosEnvioDian", parms, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> EnviarDocumentoSyncWithHttpMessagesAsync(string parms, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("EnviarDocumentoSync", parms, customHeaders, cancellationToken);

        /// <summary>
        /// ValidateFace and ImportarRangosNumeracion send only creds, as the body, with no named
        /// values.
        /// </summary>
        public Task<HttpOperationResponse<string>> ValidateFaceWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ValidateFace", creds, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> ImportarRangosNumeracionWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ImportarRangosNumeracion", creds, customHeaders, cancellationToken);

        /// <summary>
        /// emailSettings travels as a named value beside the creds body rather than inside it. Any
        /// structure it has must therefore already be flattened into that single string.
        /// </summary>
        public Task<HttpOperationResponse<string>> MailTestWithHttpMessagesAsync(string creds, string email, string emailSettings, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("MailTest", creds, customHeaders, cancellationToken, ("email", email), ("emailSettings", emailSettings));

        /// <summary>
        /// Despite its Get prefix this operation is a POST with genericModel as the body; the
        /// helper that is called sets the verb, not the method name.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetXmlByUUIDWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetXmlByUUID", genericModel, customHeaders, cancellationToken);
    }
}

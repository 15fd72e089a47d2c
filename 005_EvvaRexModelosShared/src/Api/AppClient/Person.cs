/*
 * Wraps the Person operation group of the web API client. GetPersonById, ValidatePerson and
 * UsuarioTieneTercero send creds and their arguments as named values through Get. The model-based
 * operations POST a genericModel string as the body. GetPersonFromExternalService is a POST with a
 * null body and its two values named. Every result is a string response.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Person operations of EvvaRexWebApiService, as PersonExtensions calls them.
    /// </summary>
    public interface IPerson
    {
        Task<HttpOperationResponse<string>> GetPersonFromExternalServiceWithHttpMessagesAsync(string creds, string id, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// personId is a double while formato is an int, and neither has a default in the
        /// interface.
        /// </summary>
        Task<HttpOperationResponse<string>> GetPersonByIdWithHttpMessagesAsync(string creds, double personId, int formato, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// The model-based operations take no separate creds argument, so any credentials they need
        /// must sit inside the model string.
        /// </summary>
        Task<HttpOperationResponse<string>> GetPersonByIdentificationWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> CreatePersonFromBarcodeWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> CreatePersonWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ValidatePersonWithHttpMessagesAsync(string creds, string jPerson, int formato, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> UsuarioTieneTerceroWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetTiposIdentificacionWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Routes, verbs and which value goes in the body are those of PersonController in
    /// EvvaRex.WebApi.Service.
    /// </summary>
    public class Person : ApiOperations, IPerson
    {
        /// <summary>
        /// The constructor takes the concrete EvvaRexWebApiService and hands it to ApiOperations;
        /// the class stores nothing itself.
        /// </summary>
        public Person(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// This POST has a null body, and creds and id go as named values. It therefore differs
        /// from the genericModel POSTs below in where the server finds its input.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetPersonFromExternalServiceWithHttpMessagesAsync(string creds, string id, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetPersonFromExternalService", null, customHeaders, cancellationToken, ("creds", creds), ("id", id));

        /// <summary>
        /// creds, personId and formato all go as named values of a GET, and this layer passes them
        /// on unchanged.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetPersonByIdWithHttpMessagesAsync(string creds, double personId, int formato, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetPersonById", customHeaders, cancellationToken, ("creds", creds), ("personId", personId), ("formato", formato));

        public Task<HttpOperationResponse<string>> GetPersonByIdentificationWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetPersonByIdentification", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// CreatePersonFromBarcode and CreatePerson have the same shape, and only the route string
        /// separates them.
        /// </summary>
        public Task<HttpOperationResponse<string>> CreatePersonFromBarcodeWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("CreatePersonFromBarcode", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> CreatePersonWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("CreatePerson", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// jPerson is sent as a named value of a GET, so its whole content travels among the
        /// request values together with creds and formato.
        /// </summary>
        public Task<HttpOperationResponse<string>> ValidatePersonWithHttpMessagesAsync(string creds, string jPerson, int formato, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("ValidatePerson", customHeaders, cancellationToken, ("creds", creds), ("jPerson", jPerson), ("formato", formato));

        /// <summary>
        /// UsuarioTieneTercero sends only creds, by GET.
        /// </summary>
        public Task<HttpOperationResponse<string>> UsuarioTieneTerceroWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("UsuarioTieneTercero", customHeaders, cancellationToken, ("creds", creds));

        /// <summary>
        /// GetTiposIdentificacion posts genericModel as its body despite its Get prefix, because
        /// the helper that is called sets the verb.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetTiposIdentificacionWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetTiposIdentificacion", genericModel, customHeaders, cancellationToken);
    }
}

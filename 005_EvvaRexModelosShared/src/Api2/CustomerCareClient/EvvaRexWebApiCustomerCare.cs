/*
 * Maps each operation of the customer care service to one request made through RestCall.SendAsync.
 * The interface lists the operations, and the class gives each one its route (the operation name),
 * its HTTP verb and its query pairs. Most operations post a single string as the JSON body.
 * GetPendingUpdates, BuscarTerceroPorNombre and GetLogistics send a GET with at most one query
 * value, while DocGenerated and DocAcused post a body and also carry query values. The constructor
 * fixes the base address and the JSON settings, and every call then reads them from the shared
 * properties, so a status outside 2xx reaches the caller as HttpOperationException.
 */
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Api;

namespace EvvaRex.Modelos.Shared.Api2.CustomerCareClient
{
    /// <summary>
    /// Operations of the customer care (licencing) service, as EvvaRexWebApiCustomerCareExtensions calls them.
    /// </summary>
    public interface IEvvaRexWebApiCustomerCare
    {
        /// <summary>
        /// Every operation yields the wrapper built by RestCall.SendAsync. On success that wrapper
        /// holds the request and response undisposed, so the caller owns them and releases them by
        /// disposing the wrapper, as DomilinkClient does with its result. The optional
        /// customHeaders and cancellationToken defaults are declared only on this interface: the
        /// class's implementations declare none, so code holding the concrete type must pass both.
        /// </summary>
        Task<HttpOperationResponse<string>> GetInProccessUpdatesWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// This is the first member whose string argument is not a body. The class sends customerId
        /// as a query value of a GET and leaves the parameter out of the URL entirely when it is
        /// null.
        /// </summary>
        Task<HttpOperationResponse<string>> GetPendingUpdatesWithHttpMessagesAsync(string customerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AddUpdateToCustomerWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AddUpdateToCustomerByIdentificationWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ResetUpdateByCustomerWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> DeleteUpdateByCustomerWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetEndPointsInfoByCustomerWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> UpdateEndPointWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetPerfilesWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetCustomerByIdentificationWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ArchivosConvertidosFormato2020WithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetCustomersListWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetBalizasWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetBalizaTypesWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> CreateBalizaWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Typed bool? rather than string, so a successful answer is parsed as JSON true, false or
        /// null. An empty answer leaves Body null, the same result a JSON null gives, so a null
        /// Body cannot tell the two apart.
        /// </summary>
        Task<HttpOperationResponse<bool?>> GetActivationCodeWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetAppmodesWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> UpdateLogisticsWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Takes nothing but headers and token. The class sends it as a GET with an empty query
        /// list, so the URL is just the base address plus the route.
        /// </summary>
        Task<HttpOperationResponse<string>> GetLogisticsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetCustomerWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SaveCustomerWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> UpdateDeviceAppModeWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Like GetActivationCode, this answers bool?. A null Body can come either from an empty
        /// response or from a JSON null.
        /// </summary>
        Task<HttpOperationResponse<bool?>> SendErrorReportWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// filtro travels in the query of a GET, escaped with Uri.EscapeDataString, so a name with
        /// a space such as ANA MARIA is sent as ANA%20MARIA.
        /// </summary>
        Task<HttpOperationResponse<string>> BuscarTerceroPorNombreWithHttpMessagesAsync(string filtro, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetSpecialModulesWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetDbConnectionInfoWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> RegisterWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> UpdateFotoDeteccionWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ReleaseLicenceWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ChangeEndPointNameWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// id and acuseInfo go in the query and body goes in the request content. Either query
        /// value is dropped when null, so the service then sees no such parameter at all rather
        /// than an empty one.
        /// </summary>
        Task<HttpOperationResponse<string>> DocGeneratedWithHttpMessagesAsync(double? id, string acuseInfo, string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// uuid, accepted, rejected and comments all go in the query. The booleans are written as
        /// the JSON words true or false. uuid and comments are strings, so they are escaped but
        /// never JSON-quoted.
        /// </summary>
        Task<HttpOperationResponse<string>> DocAcusedWithHttpMessagesAsync(string uuid, bool? accepted, bool? rejected, string comments, string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetCustinfoByActivationCodeWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> CheckSuscriptionStateWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetCertificateWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SetTestLicenceWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetAgentsWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> UpdateReportWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetReportWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetUpdatedReportsWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> CheckForUpdateWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> DeleteUpdateWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetUpdateWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> PushUpdateWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetNextStageWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Client of the customer care (licencing) service built by ServicesFactory.GetCustomerService. The
    /// service is not part of this program; its routes follow the convention of EvvaRex.WebApi.Service:
    /// route = operation name at the root, the "body" argument by POST as JSON, the other arguments in
    /// the query (GET when there is no body).
    /// </summary>
    public class EvvaRexWebApiCustomerCare : ServiceClient<EvvaRexWebApiCustomerCare>, IEvvaRexWebApiCustomerCare
    {
        /// <summary>
        /// The handlers are passed to ServiceClient, which builds the HttpClient that every
        /// operation reads through the inherited HttpClient property. The route is joined to
        /// BaseUri on each call by RestCall, not by that client.
        /// </summary>
        public EvvaRexWebApiCustomerCare(Uri baseUri, params DelegatingHandler[] handlers) : base(handlers)
        {
            // A null base address fails here with ArgumentNullException instead of on the first
            // call, where RestCall reads AbsoluteUri from it.
            BaseUri = baseUri ?? throw new ArgumentNullException(nameof(baseUri));
            // Used to write bodies and non-string query values. Every body in this class is a
            // string or null, so a body becomes a JSON string literal: abc is sent as "abc" with
            // its quotes, and text that already holds JSON, such as {"a":1}, is escaped again into
            // "{\"a\":1}". Indented formatting has nothing to indent in a string. Of the query
            // values passed here, only id and the two booleans go through this serializer.
            SerializationSettings = new JsonSerializerSettings
            {
                Formatting = Formatting.Indented,
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                NullValueHandling = NullValueHandling.Ignore,
                ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                ContractResolver = new ReadOnlyJsonContractResolver(),
                Converters = { new Iso8601TimeSpanConverter() }
            };
            // Used to read every successful, non-empty answer into T. For the string operations
            // the answer must itself be a JSON value; a literal such as "ok" becomes Body ok
            // without its quotes. For the bool? operations, true, false or null are read directly.
            DeserializationSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                NullValueHandling = NullValueHandling.Ignore,
                ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                ContractResolver = new ReadOnlyJsonContractResolver(),
                Converters = { new Iso8601TimeSpanConverter() }
            };
        }

        /// <summary>
        /// Read on every call, so assigning a new value redirects all later requests. RestCall
        /// trims trailing slashes before it appends the route, so a base ending in /api and one
        /// ending in /api/ both yield .../api/GetUpdate.
        /// </summary>
        public Uri BaseUri { get; set; }

        /// <summary>
        /// Set once by the constructor. The private setter stops callers from replacing the object,
        /// but its members stay mutable, and later calls would use any change made to them.
        /// </summary>
        public JsonSerializerSettings SerializationSettings { get; private set; }

        /// <summary>
        /// Same rule as SerializationSettings. Because both settings objects share this object's
        /// lifetime, all operations of one instance read answers the same way.
        /// </summary>
        public JsonSerializerSettings DeserializationSettings { get; private set; }

        /// <summary>
        /// Sends no content, because body is passed as null and RestCall then attaches no
        /// StringContent. query is a params array of name/value pairs, written in the order given,
        /// and pairs with null values are left out of the URL.
        /// </summary>
        private Task<HttpOperationResponse<T>> Get<T>(string route, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken, params (string, object)[] query)
            => RestCall.SendAsync<T>(HttpClient, BaseUri, SerializationSettings, DeserializationSettings, HttpMethod.Get, route, null, query, customHeaders, cancellationToken);

        /// <summary>
        /// Posts body as JSON. A null body still makes a POST, but with no content at all rather
        /// than a JSON null. Any query pairs are appended as in Get: the first starts with ? and
        /// the rest are joined by &amp;.
        /// </summary>
        private Task<HttpOperationResponse<T>> Post<T>(string route, object body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken, params (string, object)[] query)
            => RestCall.SendAsync<T>(HttpClient, BaseUri, SerializationSettings, DeserializationSettings, HttpMethod.Post, route, body, query, customHeaders, cancellationToken);

        /// <summary>
        /// Forwards the body as given, with no query values. Every string-body operation below
        /// follows this shape and differs only in its route.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetInProccessUpdatesWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetInProccessUpdates", body, customHeaders, cancellationToken);

        /// <summary>
        /// Calls route GetPendingUpdates with ?customerId=value appended when the id is not null. A
        /// null id sends the bare route, so the service receives no customerId parameter.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetPendingUpdatesWithHttpMessagesAsync(string customerId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetPendingUpdates", customHeaders, cancellationToken, ("customerId", customerId));

        public Task<HttpOperationResponse<string>> AddUpdateToCustomerWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("AddUpdateToCustomer", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> AddUpdateToCustomerByIdentificationWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("AddUpdateToCustomerByIdentification", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> ResetUpdateByCustomerWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ResetUpdateByCustomer", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> DeleteUpdateByCustomerWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("DeleteUpdateByCustomer", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetEndPointsInfoByCustomerWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetEndPointsInfoByCustomer", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> UpdateEndPointWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("UpdateEndPoint", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetPerfilesWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetPerfiles", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetCustomerByIdentificationWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetCustomerByIdentification", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> ArchivosConvertidosFormato2020WithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ArchivosConvertidosFormato2020", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetCustomersListWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetCustomersList", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetBalizasWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetBalizas", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetBalizaTypesWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetBalizaTypes", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> CreateBalizaWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("CreateBaliza", body, customHeaders, cancellationToken);

        /// <summary>
        /// The generic argument bool? makes RestCall parse the answer as a nullable boolean; for
        /// example, answer text true gives Body true. A non-2xx status throws before any parsing
        /// takes place.
        /// </summary>
        public Task<HttpOperationResponse<bool?>> GetActivationCodeWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<bool?>("GetActivationCode", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetAppmodesWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetAppmodes", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> UpdateLogisticsWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("UpdateLogistics", body, customHeaders, cancellationToken);

        /// <summary>
        /// A GET with no query pairs, so RestCall never writes its ? separator and the URL ends at
        /// the route.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetLogisticsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetLogistics", customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetCustomerWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetCustomer", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> SaveCustomerWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("SaveCustomer", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> UpdateDeviceAppModeWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("UpdateDeviceAppMode", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<bool?>> SendErrorReportWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<bool?>("SendErrorReport", body, customHeaders, cancellationToken);

        /// <summary>
        /// filtro is the one query value here. Because it is a string, it is not run through the
        /// serializer, so ANA "B" is sent as the escaped text of those characters with no added
        /// quotes.
        /// </summary>
        public Task<HttpOperationResponse<string>> BuscarTerceroPorNombreWithHttpMessagesAsync(string filtro, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("BuscarTerceroPorNombre", customHeaders, cancellationToken, ("filtro", filtro));

        public Task<HttpOperationResponse<string>> GetSpecialModulesWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetSpecialModules", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetDbConnectionInfoWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetDbConnectionInfo", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> RegisterWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("Register", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> UpdateFotoDeteccionWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("UpdateFotoDeteccion", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> ReleaseLicenceWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ReleaseLicence", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> ChangeEndPointNameWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ChangeEndPointName", body, customHeaders, cancellationToken);

        /// <summary>
        /// id is a double, so the serializer writes it with a decimal point. An id of 12 with a
        /// null acuseInfo gives the URL .../DocGenerated?id=12.0 with the body in the content. If
        /// both values are null, the URL carries no query at all.
        /// </summary>
        public Task<HttpOperationResponse<string>> DocGeneratedWithHttpMessagesAsync(double? id, string acuseInfo, string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("DocGenerated", body, customHeaders, cancellationToken, ("id", id), ("acuseInfo", acuseInfo));

        /// <summary>
        /// Query pairs keep this order, and null ones are skipped. For example, uuid u1, accepted
        /// true, rejected false and comments null give
        /// .../DocAcused?uuid=u1&amp;accepted=true&amp;rejected=false.
        /// </summary>
        public Task<HttpOperationResponse<string>> DocAcusedWithHttpMessagesAsync(string uuid, bool? accepted, bool? rejected, string comments, string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("DocAcused", body, customHeaders, cancellationToken, ("uuid", uuid), ("accepted", accepted), ("rejected", rejected), ("comments", comments));

        public Task<HttpOperationResponse<string>> GetCustinfoByActivationCodeWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetCustinfoByActivationCode", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> CheckSuscriptionStateWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("CheckSuscriptionState", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetCertificateWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetCertificate", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> SetTestLicenceWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("SetTestLicence", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetAgentsWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetAgents", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> UpdateReportWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("UpdateReport", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetReportWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetReport", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetUpdatedReportsWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetUpdatedReports", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> CheckForUpdateWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("CheckForUpdate", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> DeleteUpdateWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("DeleteUpdate", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetUpdateWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetUpdate", body, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> PushUpdateWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("PushUpdate", body, customHeaders, cancellationToken);

        /// <summary>
        /// When the service answers outside 2xx, this call and every other one throws
        /// HttpOperationException. RestCall disposes the request and response before the throw, so
        /// the exception keeps only its wrappers with the request and response texts.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetNextStageWithHttpMessagesAsync(string body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetNextStage", body, customHeaders, cancellationToken);
    }
}

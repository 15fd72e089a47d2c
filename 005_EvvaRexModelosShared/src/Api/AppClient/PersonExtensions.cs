namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    using Microsoft.Rest;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for Person.
    /// </summary>
    public static class PersonExtensions
    {
        /// <summary>
        /// Recuperar información de un tercero a partir de un número de identificación
        /// Recuperar información de un tercero a partir de un número de identificación.
        /// </summary>
        /// <remarks>
        /// Modelo expuesto: Models.PersonaExternaModel[]
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='creds'>
        /// Opciones de autenticación.
        /// </param>
        /// <param name='id'>
        /// Identificación del tercero (número de identificación.
        /// </param>
        public static string GetPersonFromExternalService(this IPerson operations, string creds, string id)
        {
            // GetAwaiter().GetResult() blocks the calling thread until the request finishes. It
            // rethrows the original exception rather than an AggregateException, so callers can
            // catch the same exception types as with the async version. No cancellation token is
            // passed, so the wait cannot be cancelled from here.
            return operations.GetPersonFromExternalServiceAsync(creds, id).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Recuperar información de un tercero a partir de un número de identificación
        /// Recuperar información de un tercero a partir de un número de identificación.
        /// </summary>
        /// <remarks>
        /// Modelo expuesto: Models.PersonaExternaModel[]
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='creds'>
        /// Opciones de autenticación.
        /// </param>
        /// <param name='id'>
        /// Identificación del tercero (número de identificación.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> GetPersonFromExternalServiceAsync(this IPerson operations, string creds, string id, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The null argument sends no custom headers. The using block disposes the HTTP
            // response once Body has been read, so only the string survives this call and no
            // stream or message is kept open. ConfigureAwait(false) lets the continuation run
            // without the caller's synchronization context, which the blocking wrapper above
            // relies on.
            using (var _result = await operations.GetPersonFromExternalServiceWithHttpMessagesAsync(creds, id, null, cancellationToken).ConfigureAwait(false))
            {
                // Body is the raw response text, not a parsed PersonaExternaModel array. The
                // caller has to deserialize it and decide what an empty or null body means.
                return _result.Body;
            }
        }

        /// <summary>
        /// Devolver los datos de una persona a partir de su id interno
        /// </summary>
        /// <remarks>
        /// Modelo expuesto: Models.PersonaModel[]
        /// formato: 0 - arreglo, 1 - JSON, 2 - XML
        ///
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='creds'>
        /// Opciones de autenticación.
        /// </param>
        /// <param name='personId'>
        /// Id de la persona
        /// </param>
        /// <param name='formato'>
        /// Formato en que debe devolver la configuración ["string"]
        /// </param>
        public static string GetPersonById(this IPerson operations, string creds, double personId, int formato)
        {
            // Blocks like the other synchronous wrappers. The id is a double, so whole numbers
            // above 2^53 lose precision before they are sent. For example, 9007199254740993
            // becomes 9007199254740992.
            return operations.GetPersonByIdAsync(creds, personId, formato).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Devolver los datos de una persona a partir de su id interno
        /// </summary>
        /// <remarks>
        /// Modelo expuesto: Models.PersonaModel[]
        /// formato: 0 - arreglo, 1 - JSON, 2 - XML
        ///
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='creds'>
        /// Opciones de autenticación.
        /// </param>
        /// <param name='personId'>
        /// Id de la persona
        /// </param>
        /// <param name='formato'>
        /// Formato en que debe devolver la configuración ["string"]
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> GetPersonByIdAsync(this IPerson operations, string creds, double personId, int formato, CancellationToken cancellationToken = default(CancellationToken))
        {
            // formato is passed through unchecked. Per the remarks, 0 means array, 1 means JSON
            // and 2 means XML, and any other value goes to the server as is. The shape of Body
            // below depends on which value was sent.
            using (var _result = await operations.GetPersonByIdWithHttpMessagesAsync(creds, personId, formato, null, cancellationToken).ConfigureAwait(false))
            {
                // The returned text is in whatever format formato asked for, so parsing must match
                // the value that was passed.
                return _result.Body;
            }
        }

        /// <summary>
        /// Recuperar datos de un tercero a través de su número de identificación y su
        /// tipo
        /// </summary>
        /// <remarks>
        /// Modelo expuesto: Models.PersonaModel[]
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// Modelo de acceso a la información
        /// </param>
        public static string GetPersonByIdentification(this IPerson operations, string genericModel)
        {
            // genericModel is one serialized string that carries the identification number and
            // type. This layer neither builds nor checks it.
            return operations.GetPersonByIdentificationAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Recuperar datos de un tercero a través de su número de identificación y su
        /// tipo
        /// </summary>
        /// <remarks>
        /// Modelo expuesto: Models.PersonaModel[]
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// Modelo de acceso a la información
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> GetPersonByIdentificationAsync(this IPerson operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Headers are null and the response is disposed after reading, as in the other calls.
            // Failures surface as exceptions from the underlying call rather than as a null
            // result.
            using (var _result = await operations.GetPersonByIdentificationWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Crear un tercero a partir de la información del documento de identidad
        /// código de barras.
        /// </summary>
        /// <remarks>
        /// Modelo expuesto: Shared.Models.PersonaModel[]
        ///
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// Modelo de acceso al servicio
        /// </param>
        public static string CreatePersonFromBarcode(this IPerson operations, string genericModel)
        {
            // Blocks until the server has created the person. A retry after a failure may create
            // the person a second time, because nothing here checks whether the first attempt
            // succeeded.
            return operations.CreatePersonFromBarcodeAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Crear un tercero a partir de la información del documento de identidad
        /// código de barras.
        /// </summary>
        /// <remarks>
        /// Modelo expuesto: Shared.Models.PersonaModel[]
        ///
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// Modelo de acceso al servicio
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> CreatePersonFromBarcodeAsync(this IPerson operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The barcode data travels inside genericModel. Decoding the barcode is left to the
            // server, not done on this side.
            using (var _result = await operations.CreatePersonFromBarcodeWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Crear un tercero
        /// </summary>
        /// <remarks>
        /// Modelo expuesto: Shared.Models.PersonaModel[]
        ///
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// Modelo de acceso del servicio
        /// </param>
        public static string CreatePerson(this IPerson operations, string genericModel)
        {
            // Synchronous form of CreatePersonAsync. It blocks the calling thread, and the same
            // duplicate-on-retry concern applies.
            return operations.CreatePersonAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Crear un tercero
        /// </summary>
        /// <remarks>
        /// Modelo expuesto: Shared.Models.PersonaModel[]
        ///
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// Modelo de acceso del servicio
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> CreatePersonAsync(this IPerson operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Body carries the server's reply to the create request. Whether it holds the new
            // record or only a status is defined by the server.
            using (var _result = await operations.CreatePersonWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                // Only the body is kept; the status code and headers are discarded when the
                // response is disposed.
                return _result.Body;
            }
        }

        /// <summary>
        /// Validar la información básica de un tercero por tipo y número de dentificación
        /// </summary>
        /// <remarks>
        /// Modelo expuesto: Model.GenericModel/
        /// formato : 0 - arreglo, 1 - JSON, 2 - XML
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='creds'>
        /// Créditos de acceso
        /// </param>
        /// <param name='jPerson'>
        /// Identificación del tercero
        /// </param>
        /// <param name='formato'>
        /// Formato de respuesta
        /// </param>
        public static string ValidatePerson(this IPerson operations, string creds, string jPerson, int formato)
        {
            // Blocks until validation completes. The result is a reply string, not a boolean, so
            // the caller must interpret it.
            return operations.ValidatePersonAsync(creds, jPerson, formato).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Validar la información básica de un tercero por tipo y número de dentificación
        /// </summary>
        /// <remarks>
        /// Modelo expuesto: Model.GenericModel/
        /// formato : 0 - arreglo, 1 - JSON, 2 - XML
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='creds'>
        /// Créditos de acceso
        /// </param>
        /// <param name='jPerson'>
        /// Identificación del tercero
        /// </param>
        /// <param name='formato'>
        /// Formato de respuesta
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> ValidatePersonAsync(this IPerson operations, string creds, string jPerson, int formato, CancellationToken cancellationToken = default(CancellationToken))
        {
            // jPerson and formato are forwarded without checks. The format codes are the same
            // 0/1/2 as in GetPersonByIdAsync.
            using (var _result = await operations.ValidatePersonWithHttpMessagesAsync(creds, jPerson, formato, null, cancellationToken).ConfigureAwait(false))
            {
                // The validation outcome comes back in the format chosen by formato.
                return _result.Body;
            }
        }

        /// <summary>
        /// usuario tiene tercer
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='creds'>
        /// Créditos de intercambio de información
        /// </param>
        public static string UsuarioTieneTercero(this IPerson operations, string creds)
        {
            // Blocks the calling thread. Only creds is sent, so which user is checked is
            // determined from the credentials on the server side.
            return operations.UsuarioTieneTerceroAsync(creds).GetAwaiter().GetResult();
        }

        /// <summary>
        /// usuario tiene tercer
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='creds'>
        /// Créditos de intercambio de información
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> UsuarioTieneTerceroAsync(this IPerson operations, string creds, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The answer comes back as text, not as a bool, so the caller must parse it.
            using (var _result = await operations.UsuarioTieneTerceroWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Recuperar los tipos de identificación posibles en los registros
        /// </summary>
        /// <remarks>
        /// Modelo expuesto: Models.PersonaModel
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// Modelo de acceso a la información
        /// </param>
        public static string GetTiposIdentificacion(this IPerson operations, string genericModel)
        {
            // Blocks until the list of identification types arrives. The result can be cached by
            // the caller, since nothing here varies per call besides genericModel.
            return operations.GetTiposIdentificacionAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Recuperar los tipos de identificación posibles en los registros
        /// </summary>
        /// <remarks>
        /// Modelo expuesto: Models.PersonaModel
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// Modelo de acceso a la información
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> GetTiposIdentificacionAsync(this IPerson operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Same request pattern as the other calls: null headers, response disposed after
            // reading the body.
            using (var _result = await operations.GetTiposIdentificacionWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
    }
}

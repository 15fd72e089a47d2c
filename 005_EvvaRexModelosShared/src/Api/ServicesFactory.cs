using EvvaRex.Modelos.Shared.Base;
using System;
using System.Net.Http;

namespace EvvaRex.Modelos.Shared.Api
{
    /// <summary>
    /// Builds the web service clients and picks the server url from the local/cloud settings. A
    /// retry counter is shared by all three client factories.
    /// </summary>
    public static class ServicesFactory
    {
        public static EstadoProceso EstadoCaja { get; set; } = new EstadoProceso();
        #region Public Properties

        static ServicesFactory()
        {
            // Default for the customer account service. GetDomilinkClient uses it whenever no url
            // is passed.
            DomilinkServiceUrl = "https://localhost:44356/";
        }

        /// <summary>
        /// Uri del servicio a usar si nos estamos conectando en modo local
        /// </summary>
        public static string LocalServiceUrl { get; set; }

        /// <summary>
        /// Uri del servicio que administra los orquestadores y las Cnx
        /// </summary>
        public static string LicencingServiceUrl { get; set; }
        /// <summary>
        /// Uri del servicio que administra las cuentas de usuario en domilink
        /// </summary>
        public static string DomilinkServiceUrl { get; set; }
        /// <summary>
        /// Uri del servicio a usar si nos estamos conectando en modo nube
        /// </summary>
        public static string CloudServicesUrl { get; set; }

        /// <summary>
        /// Determina si se usará el modo nube o local
        /// </summary>
        public static bool LocalModeAllowed { get; set; }

        /// <summary>
        /// Establece el modo de trabajo de los servicios de datos del orquestador si local o nube
        /// </summary>
        public static bool LocalMode { get; set; }

        public static string DeviceGuid { get; set; }

        public static Enums.EvvaRexTags AppMode { get; set; }

        public static int IdCaja { get; set; }
        #endregion Public Properties

        #region Private Properties

        private static int TryCount { get; set; }
        #endregion Private Properties

        #region Public Methods

        /// <summary>
        /// Genera objetos de servicio del domilink
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static Api.DomilinkClient GetDomilinkClient(string url = null)
        {
            // Each call gets its own HttpClient, and the caller owns the returned client.
            Api.DomilinkClient result = new Api.DomilinkClient(url ?? DomilinkServiceUrl, new HttpClient());

            return result;
        }

        /// <summary>
        /// Genera una nueva interfaz de servicio hacia el servidor de la aplicación orquestadora
        /// </summary>
        /// <param name="act">Parametro de retorno del metodo en caso de que haya dificultades de conectividad. Permite actualizar la interfaz de usuario apartir de la ejecución del metodo callback</param>
        /// <returns>Un objeto EvvaRexServices con las operaciones establecidas en el orquestador para los terceros</returns>
        public async static System.Threading.Tasks.Task<Api.AppClient.EvvaRexWebApiService> GetAPIService(Action act = null, string url = null)
        {
            // An explicit url wins over the local/cloud selection. If nothing is configured, the
            // empty string is used.
            string baseUrl = url ?? SelectServicesUrl() ?? "";
            Uri uri = new Uri(baseUrl, UriKind.Absolute);
            Microsoft.Rest.ServiceClientCredentials credentials = new EvvaRexServicesCredentials();
            if (!Uri.IsWellFormedUriString(baseUrl, UriKind.Absolute))
            {
                // TryCount is static and shared with GetAPIServiceSync and GetCustomerService. It
                // is reset to 0 only after a well formed url succeeds.
                TryCount++;
                if (TryCount <= 5)
                   return await GetAPIService();
                // Once the counter passes 5, the callback lets the UI react, and a client is still
                // returned for the same uri.
                act?.Invoke();
                return new Api.AppClient.EvvaRexWebApiService(uri);
            }
            Api.AppClient.EvvaRexWebApiService svc = new Api.AppClient.EvvaRexWebApiService(uri);
            // Credentials are attached only on the path where the url is well formed.
            credentials.InitializeServiceClient(svc);
            TryCount = 0;
            return svc;
        }

        /// <summary>
        /// Genera una nueva interfaz de servicio hacia el servidor de la aplicación orquestadora
        /// </summary>
        /// <param name="act">Parametro de retorno del metodo en caso de que haya dificultades de conectividad. Permite actualizar la interfaz de usuario apartir de la ejecución del metodo callback</param>
        /// <returns>Un objeto EvvaRexServices con las operaciones establecidas en el orquestador para los terceros</returns>
        public static Api.AppClient.EvvaRexWebApiService GetAPIServiceSync(Action act = null)
        {
            string baseUrl = SelectServicesUrl() ?? "";
            Uri uri = new Uri(baseUrl, UriKind.Absolute);
            Microsoft.Rest.ServiceClientCredentials credentials = new EvvaRexServicesCredentials();
            if (!Uri.IsWellFormedUriString(baseUrl, UriKind.Absolute))
            {
                // Same counter and limit of 5 as the async version. Retries here also re-read
                // SelectServicesUrl.
                TryCount++;
                if (TryCount > 5)
                {
                    act?.Invoke();
                    return new Api.AppClient.EvvaRexWebApiService(uri);
                }
                else 
                    return GetAPIServiceSync();
            }
            Api.AppClient.EvvaRexWebApiService svc = new Api.AppClient.EvvaRexWebApiService(uri);
            credentials.InitializeServiceClient(svc);
            TryCount = 0;
            return svc;
        }

        /// <summary>
        /// Genera una nueva interfaz de servicio hacia el servidor de la aplicación de atención al cliente domilink
        /// </summary>
        /// <param name="act">Parametro de retorno del metodo en caso de que haya dificultades de conectividad. Permite actualizar la interfaz de usuario apartir de la ejecución del metodo callback</param>
        /// <returns>Un objeto EvvaRexServices con las operaciones establecidas para atención al cliente</returns>
        public static Api2.CustomerCareClient.EvvaRexWebApiCustomerCare GetCustomerService(Action act = null)
        {
            // Stores the default in the property, so later calls and retries reuse it without
            // looking it up again.
            LicencingServiceUrl = LicencingServiceUrl ?? HttpsServicesReference.Licencing;
            string baseUrl = LicencingServiceUrl ?? "";
            Uri uri = new Uri(baseUrl, UriKind.Absolute);
            Microsoft.Rest.ServiceClientCredentials credentials = new EvvaRexServicesCredentials();
            if (!Uri.IsWellFormedUriString(baseUrl, UriKind.Absolute))
            {
                TryCount++;
                if (TryCount <= 5)
                    return GetCustomerService();
                act?.Invoke();
                return InitSvc();
            }
            Api2.CustomerCareClient.EvvaRexWebApiCustomerCare svc = InitSvc();
            TryCount = 0;
            return svc;

            // Local function that assigns the outer svc variable, so both return paths build the
            // client the same way.
            Api2.CustomerCareClient.EvvaRexWebApiCustomerCare InitSvc()
            {
                svc = new Api2.CustomerCareClient.EvvaRexWebApiCustomerCare(uri);
                credentials.InitializeServiceClient(svc);
                return svc;
            }
        }

        /// <summary>
        /// Selecciona la url en la que está operando el servidor de aplicaciones orquestadoras
        /// </summary>
        /// <returns></returns>
        public static string SelectServicesUrl()
        {
            // The local url is used only when local mode is both allowed and selected. Every other
            // case uses the cloud url. The result is null if the chosen property was never set.
            if (LocalModeAllowed)
            {
                if (LocalMode)
                    return LocalServiceUrl;
                else
                    return CloudServicesUrl;
            }
            return CloudServicesUrl;
        }

        /// <summary>
        /// Genera un objeto a partir de un ComunData.EvvaRexSoaResult recibido del servidor
        /// </summary>
        /// <typeparam name="T">El tipo de bjeto a crear a partir del resultado recibido</typeparam>
        /// <param name="soaResult">El Objeto resultado obtenido del servidor</param>
        /// <returns>El objeto resultado del tipo indicado en el argumento T o null en caso de no obtenerse ningun resulado</returns>
        public static T GetResultFromEvvaRexSoaresult<T>(EvvaRexSoaResult soaResult)
        {
            // Only a string Result is deserialized as JSON. Any other Result, including null,
            // gives default(T).
            if (soaResult.Result is string)
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>((string)soaResult.Result);
            }
            return default;
        }
        #endregion Public Methods

        /// <summary>
        /// The licence service client of the desktop's activation, at the licence service's address (the
        /// setting EVVAREX_LICENCING_URL when none is set); without an address there is no client.
        /// </summary>
        public static CustCareClient GetCustCareService()
        {
            LicencingServiceUrl = LicencingServiceUrl ?? HttpsServicesReference.Licencing;
            CustCareClient svc = new CustCareClient(new Uri(LicencingServiceUrl ?? "", UriKind.Absolute));
            new EvvaRexServicesCredentials().InitializeServiceClient(svc);
            return svc;
        }

        /// <summary>The licence service client for callers that zip their bodies themselves (ResponseStyle.Compressed).</summary>
        public static CustCareClient GetCustCareService(ResponseStyle style) => GetCustCareService();
    }
}

/*
 * Builds clients for the customer-care API and attaches a bearer token for each user, then exposes
 * helper calls that wrap those clients. A static AccessStateContainer holds tokens across calls.
 * GetAPIService resolves the base URL and creates a CustCareApiClient. Unless told to skip, it
 * passes the client through SetAuthHeader, which may request a refresh before reading the stored
 * token. The Utilidades helpers record any exception on the returned ApiResponse instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.ApiCustCare.Models;


namespace EvvaRex.Modelos.Shared.ApiCustCare
{
    public static class CustCareService
    {
        /// <summary>
        /// One instance is shared by every caller in the process, with entries keyed by user name.
        /// </summary>
        private static AccessStateContainer accessStateContainer;

        private static string Url { get;  set; }

        static CustCareService()
        {

            accessStateContainer = new AccessStateContainer();
        }

        private static AccessTokenResponse GetTokenResponse(string userName)
        {
            
            accessStateContainer = accessStateContainer ?? new AccessStateContainer();
            return accessStateContainer.GetUser(userName)?.Token;
        }

        private static void SetTokenResponse(AccessTokenResponse value, string userName)
        {
            accessStateContainer.AddUser(userName, value);
        }

        public static string GetServiceUrl()
        {
            // Falls back to the factory's licencing URL only while nothing is cached. Once
            // GetAPIService stores a URL, later calls return that value.
            Url = Url ?? Api.ServicesFactory.LicencingServiceUrl;
            return Url;
        }

        public static async Task<CustCareApiClient> GetAPIService(Base.IValidable vld, string userName, string url = null, int stackCounter = 0, bool skipAuthHeader = false)
        {
            Url = url ?? GetServiceUrl();

            // Above 10, the call gives up with ApiConnectException. The counter value comes
            // entirely from the caller.
            if (stackCounter > 10)
            {
                var msg = "No nos pudimos poner en contacto con el servidor, " + Url + ", intenta ingresar de nuevo ";
                Console.WriteLine(msg);
                throw new AppServices.ApiConnectException(msg);
            }
            // UriKind.Absolute makes the constructor throw UriFormatException when the resolved
            // address is empty or relative.
            var uri = new Uri(url ?? Url ?? "", UriKind.Absolute);
            var service = new CustCareApiClient(uri);


            if (skipAuthHeader) return service;
            return await service.SetAuthHeader(vld, userName, stackCounter);

        }

        private static async Task<CustCareApiClient> SetAuthHeader(this CustCareApiClient service, Base.IValidable vld, string userName, int stackCounter)
        {
            var secondsToExpire = accessStateContainer.SecondsToExpire(userName);

            // A refresh runs only for tokens expiring within the next 30 seconds. Unknown users
            // get the large value from SecondsToExpire and skip it, and so do tokens already past
            // expiry, whose value is negative.
            if (secondsToExpire >= 0 && secondsToExpire < 30)
            {
                await vld.RefreshLoginAsync(userName, stackCounter);

            }

            var token = GetTokenResponse(userName);
            // Without a stored token, the Authorization header is set to null, so the request
            // carries no credentials.
            service.HttpClient.DefaultRequestHeaders.Authorization = token != null ? new AuthenticationHeaderValue("Bearer", token.AccessToken) : null;
            return service;
        }

        public static async Task<AccessTokenResponse> RefreshLoginAsync(this Base.IValidable vld, string userName, int stackCounter,  bool skipAuthHeader = false)
        {
            return null;
        }


        public static class Utilidades
        {
            public static async Task<ApiResponse> ClasificarNombreApellidosAsync(string nombreCompleto, string user)
            {
                var response = new ApiResponse();
                try
                {
                    // The fresh response doubles as the IValidable handed to SetAuthHeader for any
                    // refresh. On success it is replaced by the server's result.
                    using (var svc = await GetAPIService(response, user))
                    {

                        var  custCareApellidosRequest = new ApiCustCare.Models.CustCareApellidosRequest { CustId = user, Valor = nombreCompleto };
                        // The request object is serialized with Zipper.ToZJson before sending.
                        // ReportarApellidosNombresAsync below passes its list directly instead.
                        response = await svc.Utilidades.ClasificarNombreApellidosAsync(Zipper.ToZJson(custCareApellidosRequest, false));
                    }
                }
                catch (Exception ex)
                {


                    // Failures in building the client, refreshing or calling the server all end
                    // here. The caller always receives an ApiResponse.
                    response.EstadoValidar.AddInconsistencia(ex);

                }
                return response;
            }


            public static async Task<ApiResponse> ReportarApellidosNombresAsync(List<ParteNombre> nombresApellidos, string user)
            {
                var response = new ApiResponse();
                try
                {
                    using (var svc = await GetAPIService(response, user))
                    {

                     
                        response = await svc.Utilidades.ReportarApellidosNombresAsync(user, nombresApellidos);

                    }
                }
                catch (Exception ex)
                {


                    response.EstadoValidar.AddInconsistencia(ex);

                }
                return response;
            }

        }
    }
}

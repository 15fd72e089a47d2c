/*
 * Builds AppServicesWebApiClient instances for the services URL and wraps the security calls that
 * request and supervise document tickets. GetAPIService resolves the base URL once into a static
 * property, then passes the new client through SetAuthHeader before returning it. The Seguridad
 * methods copy only IdDoc and Creds from the caller's document into a fresh DocModel before
 * sending. They run each call inside a using block so the client wrapper is disposed, and they
 * turn any exception into a failed AppServicesResponse instead of throwing.
 * GetTicketForDocumentAsRequestAsync is built on GetTicketForDocumentAsync and writes its results
 * back onto the caller's document.
 */
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Security;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.AppServices
{
    public static class ApiFuncs
    {
        /// <summary>
        /// Resolved on the first GetAPIService call and kept for the life of the process; every
        /// later call reuses it.
        /// </summary>
        private static string Url { get; set; }

        [Obsolete("Usar GetAPIService(Validable, string, string, int), este metodo debe ser temporal mientras se normaliza el acceso a la API")]
        public static async Task<AppServicesWebApiClient> GetAPIService(string userName, string url =null, int stackCounter = 0)
        {
            // Wraps a new Validable so callers that have no IValidable can still reach the main
            // overload.
            return await GetAPIService(new Validable(), userName, url, stackCounter);
        }

        public static async Task<AppServicesWebApiClient> GetAPIService(IValidable vld, string userName, string url = null, int stackCounter = 0)
        {
            Url = Url ?? ServicesFactory.SelectServicesUrl();

            // The guard checks the depth the caller passes in: 11 or more ends the call with
            // ApiConnectException, while 10 still goes ahead.
            if (stackCounter > 10)
            {
                string msg = $"No nos pudimos poner en contacto con el servidor, {Url}, intenta ingresar de nuevo ";
                Console.WriteLine(msg);
                throw new ApiConnectException(msg);
            }

            // An explicit url argument wins over the cached one. If both are null, the empty
            // string is not an absolute URI, so the Uri constructor throws.
            String baseUrl = url ?? Url ?? "";
            Uri uri = new Uri(baseUrl, UriKind.Absolute);
            AppServicesWebApiClient service = new AppServicesWebApiClient(uri);

            return await service.SetAuthHeader(vld, userName, stackCounter);
        }

        private static async Task<AppServicesWebApiClient> SetAuthHeader(this AppServicesWebApiClient service, IValidable vld, string userName, int stackCounter)
        {
            await Task.Delay(5);

            return service;
        }

        public static class Seguridad
        {
            [Obsolete("Document tickets: LocalHost GraphQL getTicketForDocument → EngineFuncs.Tickets.GetTicketAsync (MAUI: GetDocAuthorizeRequestAsync). Do not use AppServices for POS Fix.")]
            public static async Task<AppServicesResponse> GetTicketForDocumentAsync(
                DocModel doc, SecurityFlags flag, string creds)
            {
                AppServicesResponse response = new AppServicesResponse();
                try
                {
                    // Fills in missing credentials on the caller's own document, trying the creds
                    // argument first and then UserCredentials.Serialized.
                    if (string.IsNullOrWhiteSpace(doc.Creds)) doc.Creds = creds ?? UserCredentials.Serialized;
                    // When IdDoc is blank it falls back to the document info id; if DocInfo is
                    // null, IdDoc is left as it is.
                    if (string.IsNullOrWhiteSpace(doc.IdDoc) && doc.DocInfo != null)
                        doc.IdDoc = doc.DocInfo.StrIdDocumento;

                    // Only the id and the credentials are sent; no other field of doc goes out.
                    DocModel wireDoc = new DocModel
                    {
                        IdDoc = doc.IdDoc,
                        Creds = doc.Creds
                    };

                    // The wire document acts as the IValidable, and its credentials act as the
                    // user name.
                    using (AppServicesWebApiClient svc = await ApiFuncs.GetAPIService(wireDoc, wireDoc.Creds))
                    {
                        response = await svc.Security.GetTicketForDocumentAsync(wireDoc, flag);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a null doc or an unreachable server, comes back as an
                    // invalid response that carries the exception instead of being thrown.
                    response = new AppServicesResponse(ex);
                }

                return response;
            }

            [Obsolete("Document tickets: LocalHost GraphQL getTicketForDocument → EngineFuncs.Tickets.GetTicketAsync (MAUI: GetDocAuthorizeRequestAsync). Do not use AppServices for POS Fix.")]
            public static async Task<AuthorizeRequest> GetTicketForDocumentAsRequestAsync(
                DocModel doc, SecurityFlags flag)
            {
                // Unlike GetTicketForDocumentAsync, a null document throws here rather than being
                // turned into a response.
                if (doc == null) throw new ArgumentNullException(nameof(doc));
                if (string.IsNullOrWhiteSpace(doc.IdDoc) && doc.DocInfo != null)
                    doc.IdDoc = doc.DocInfo.StrIdDocumento;
                if (string.IsNullOrWhiteSpace(doc.Creds)) doc.Creds = UserCredentials.Serialized;

                DocModel wireDoc = new DocModel
                {
                    IdDoc = doc.IdDoc,
                    Creds = doc.Creds
                };

                // The inner call catches its own exceptions, so a failure arrives as a response
                // whose EstadoValidar holds the inconsistencies and whose Objeto is empty.
                AppServicesResponse response = await GetTicketForDocumentAsync(wireDoc, flag, wireDoc.Creds);
                // Merges the response's validation state into the caller's document using
                // GrupoInconsistencias.Todas, so the caller can read why the request failed.
                if (response?.EstadoValidar != null)
                    doc.EstadoValidar.JoinSimple(response.EstadoValidar, GrupoInconsistencias.Todas);

                // With no payload there is no ticket, so the caller gets null and reads the reason
                // from doc.EstadoValidar.
                if (response == null || string.IsNullOrWhiteSpace(response.Objeto))
                    return null;

                // Throws if ObjectType is not AuthorizeRequest; this runs outside any try block,
                // so the exception reaches the caller.
                AuthorizeRequest request = response.GetResponseObject<AuthorizeRequest>();
                if (request == null) return null;

                if (doc.Tickets == null) doc.Tickets = new System.Collections.Generic.List<AuthorizeRequest>();
                // Keeps one ticket per task: if the list already holds one with the same
                // AuthorizeTask, the new request is returned but not stored.
                if (!System.Linq.Enumerable.Any(doc.Tickets, t => t.AuthorizeTask == flag))
                    doc.Tickets.Add(request);

                return request;
            }

            public static async Task<AppServicesResponse> ValidateTicketForDocumentAsync(
                AuthorizeRequest request, string creds)
            {
                AppServicesResponse response = new AppServicesResponse();
                try
                {
                    // The request serves both as the IValidable and as the source of the user id;
                    // a null User throws here, and the catch turns that into an invalid response.
                    using (AppServicesWebApiClient svc = await ApiFuncs.GetAPIService(request, request.User.UserId))
                    {
                        ApiGenericModel model = new ApiGenericModel(creds)
                            .AddObject(request);

                        // The supervise result goes through ResultPack.GetResult together with the
                        // request before it is packed into the response as a TicketStatus.
                        TicketStatus secResponse = ResultPack.GetResult<TicketStatus>(request,
                            await svc.Security.SuperviseTicketAsync(request, creds));

                        response.AddResponseObject(secResponse);
                    }
                }
                catch (Exception ex)
                {
                    response = new AppServicesResponse(ex);
                }

                return response;
            }
        }
    }
}

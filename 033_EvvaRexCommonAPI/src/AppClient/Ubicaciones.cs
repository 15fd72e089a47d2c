/*
 * Declares and implements twenty location operations of the older web service. Each method builds
 * its query from creds followed by its own arguments in the order they are declared, and hands
 * these name and value pairs, with a fixed route string, to the Get helper inherited from
 * ApiOperations. No method sends a body, checks its arguments or keeps state, so the calls share
 * nothing but the client given to the constructor and may be made in any order.
 */
using EvvaRex.Modelos.Shared.Api.AppClient;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.AppClient
{
    /// <summary>
    /// Ubicaciones operations of the older EvvaRex.WebApi.Service, as UbicacionesExtensions calls them.
    /// </summary>
    public interface IUbicaciones
    {
        /// <summary>
        /// Defaults for customHeaders and cancellationToken are declared only on these interface
        /// members; the class methods repeat neither, so code that calls through the Ubicaciones
        /// type must pass both, while code holding an IUbicaciones may omit them.
        /// </summary>
        Task<HttpOperationResponse<string>> GetGruposByTypeWithHttpMessagesAsync(string creds, string type, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetMesaByIdWithHttpMessagesAsync(string creds, int id, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetMesasByTypeWithHttpMessagesAsync(string creds, string type, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetMesasByTypeGroupWithHttpMessagesAsync(string creds, string type, int idUbicacion, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetDetalleMesaAsyncWithHttpMessagesAsync(string creds, int idMesa, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ReleaseLockWithHttpMessagesAsync(string creds, int idUbicacion, string guid, bool forzar, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ReleaseLocksByUserWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetLockWithHttpMessagesAsync(string creds, int idUbicacion, string guid, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> InfoPrefacturaWithHttpMessagesAsync(string creds, int idUbicacion, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> FacturarUbicacionWithHttpMessagesAsync(string creds, int idUbicacion, double idTercero, double valorPropina, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> RecaudarUbicacionWithHttpMessagesAsync(string creds, int idUbicacion, string movCaja, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Unlike FacturarUbicacion, which takes its tip as a double, this member and TrasladarCxC
        /// take it as decimal, and C# has no implicit conversion between the two, so one tip value
        /// cannot feed all three without a cast.
        /// </summary>
        Task<HttpOperationResponse<string>> TrasladarAutoServicioCxCWithHttpMessagesAsync(string creds, int idAutoservicio, double idTerceroCxC, int diasVencimiento, decimal propina, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> TrasladarCxCWithHttpMessagesAsync(string creds, int idUbicacion, string idDocumento, double idTercero, int diasVencimiento, decimal propina, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AnularFacturaUbicacionWithHttpMessagesAsync(string creds, int idUbicacion, string motivo, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetTransicionesEstadoWithHttpMessagesAsync(string creds, int idUbicacion, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> UpdateEstadoWithHttpMessagesAsync(string creds, int idUbicacion, int idTagNuevoestado, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> TrasladarUbicacionAsyncWithHttpMessagesAsync(string creds, int idUbicacionOrigen, int idUbicacionDestino, string nuevoUsuario, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> RepararUbicacionWithHttpMessagesAsync(string creds, int idUbicacion, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SolicitarTurnoAutoservicioWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SolicitarDomicilioWithHttpMessagesAsync(string creds, double idTercero, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Sent through the client of ServicesFactory.GetAPIService; route = operation name, every argument
    /// by GET in the query (EvvaRex.WebApi.Service holds no UbicacionesController).
    /// </summary>
    public class Ubicaciones : ApiOperations, IUbicaciones
    {
        /// <summary>
        /// The client is handed to the ApiOperations base; this class keeps no reference of its
        /// own.
        /// </summary>
        public Ubicaciones(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// Route GetGruposByType; type is passed on as given, with no null or empty check here.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetGruposByTypeWithHttpMessagesAsync(string creds, string type, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetGruposByType", customHeaders, cancellationToken, ("creds", creds), ("type", type));

        /// <summary>
        /// Sends the table number under the query name id, whereas GetDetalleMesaAsync names its
        /// number idMesa; each literal goes out exactly as written.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetMesaByIdWithHttpMessagesAsync(string creds, int id, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetMesaById", customHeaders, cancellationToken, ("creds", creds), ("id", id));

        /// <summary>
        /// Same two pairs as GetGruposByType; only the route differs.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetMesasByTypeWithHttpMessagesAsync(string creds, string type, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetMesasByType", customHeaders, cancellationToken, ("creds", creds), ("type", type));

        /// <summary>
        /// Extends the GetMesasByType query with a third pair, idUbicacion.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetMesasByTypeGroupWithHttpMessagesAsync(string creds, string type, int idUbicacion, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetMesasByTypeGroup", customHeaders, cancellationToken, ("creds", creds), ("type", type), ("idUbicacion", idUbicacion));

        /// <summary>
        /// The route is the method name minus WithHttpMessagesAsync, so it keeps the Async suffix,
        /// as TrasladarUbicacionAsync does too.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetDetalleMesaAsyncWithHttpMessagesAsync(string creds, int idMesa, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetDetalleMesaAsync", customHeaders, cancellationToken, ("creds", creds), ("idMesa", idMesa));

        /// <summary>
        /// Query order is creds, idUbicacion, guid, forzar; the idUbicacion and guid pair is the
        /// one GetLock takes, and forzar is the only extra value.
        /// </summary>
        public Task<HttpOperationResponse<string>> ReleaseLockWithHttpMessagesAsync(string creds, int idUbicacion, string guid, bool forzar, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("ReleaseLock", customHeaders, cancellationToken, ("creds", creds), ("idUbicacion", idUbicacion), ("guid", guid), ("forzar", forzar));

        /// <summary>
        /// Sends nothing but creds; no location or guid is part of this call.
        /// </summary>
        public Task<HttpOperationResponse<string>> ReleaseLocksByUserWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("ReleaseLocksByUser", customHeaders, cancellationToken, ("creds", creds));

        /// <summary>
        /// Sends idUbicacion and guid under the same names ReleaseLock uses, so a caller can pass
        /// the same pair to both.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetLockWithHttpMessagesAsync(string creds, int idUbicacion, string guid, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetLock", customHeaders, cancellationToken, ("creds", creds), ("idUbicacion", idUbicacion), ("guid", guid));

        /// <summary>
        /// Sends creds and idUbicacion only; whatever the operation returns arrives as the
        /// response's string Body.
        /// </summary>
        public Task<HttpOperationResponse<string>> InfoPrefacturaWithHttpMessagesAsync(string creds, int idUbicacion, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("InfoPrefactura", customHeaders, cancellationToken, ("creds", creds), ("idUbicacion", idUbicacion));

        /// <summary>
        /// idTercero and valorPropina are doubles and follow idUbicacion in that order; how they
        /// are formatted into the query is left to the helper.
        /// </summary>
        public Task<HttpOperationResponse<string>> FacturarUbicacionWithHttpMessagesAsync(string creds, int idUbicacion, double idTercero, double valorPropina, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("FacturarUbicacion", customHeaders, cancellationToken, ("creds", creds), ("idUbicacion", idUbicacion), ("idTercero", idTercero), ("valorPropina", valorPropina));

        /// <summary>
        /// movCaja goes in the query as a plain string, not as a body, so any structured content
        /// must already be text before it is passed.
        /// </summary>
        public Task<HttpOperationResponse<string>> RecaudarUbicacionWithHttpMessagesAsync(string creds, int idUbicacion, string movCaja, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("RecaudarUbicacion", customHeaders, cancellationToken, ("creds", creds), ("idUbicacion", idUbicacion), ("movCaja", movCaja));

        /// <summary>
        /// The route spells AutoServicio with a capital S and the id pair is named idTerceroCxC
        /// rather than idTercero; both literals go out exactly as written.
        /// </summary>
        public Task<HttpOperationResponse<string>> TrasladarAutoServicioCxCWithHttpMessagesAsync(string creds, int idAutoservicio, double idTerceroCxC, int diasVencimiento, decimal propina, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("TrasladarAutoServicioCxC", customHeaders, cancellationToken, ("creds", creds), ("idAutoservicio", idAutoservicio), ("idTerceroCxC", idTerceroCxC), ("diasVencimiento", diasVencimiento), ("propina", propina));

        /// <summary>
        /// Carries six pairs, the most in this class: creds, idUbicacion, idDocumento, idTercero,
        /// diasVencimiento and propina, in that order.
        /// </summary>
        public Task<HttpOperationResponse<string>> TrasladarCxCWithHttpMessagesAsync(string creds, int idUbicacion, string idDocumento, double idTercero, int diasVencimiento, decimal propina, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("TrasladarCxC", customHeaders, cancellationToken, ("creds", creds), ("idUbicacion", idUbicacion), ("idDocumento", idDocumento), ("idTercero", idTercero), ("diasVencimiento", diasVencimiento), ("propina", propina));

        /// <summary>
        /// motivo is a free-text string sent in the query with no length or null check here.
        /// </summary>
        public Task<HttpOperationResponse<string>> AnularFacturaUbicacionWithHttpMessagesAsync(string creds, int idUbicacion, string motivo, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("AnularFacturaUbicacion", customHeaders, cancellationToken, ("creds", creds), ("idUbicacion", idUbicacion), ("motivo", motivo));

        /// <summary>
        /// Route GetTransicionesEstado with creds and idUbicacion, the same two pairs as
        /// InfoPrefactura and RepararUbicacion.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetTransicionesEstadoWithHttpMessagesAsync(string creds, int idUbicacion, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetTransicionesEstado", customHeaders, cancellationToken, ("creds", creds), ("idUbicacion", idUbicacion));

        /// <summary>
        /// The query name idTagNuevoestado has a lower-case e in estado; being a literal, it is
        /// sent exactly that way whatever the parameter is called.
        /// </summary>
        public Task<HttpOperationResponse<string>> UpdateEstadoWithHttpMessagesAsync(string creds, int idUbicacion, int idTagNuevoestado, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("UpdateEstado", customHeaders, cancellationToken, ("creds", creds), ("idUbicacion", idUbicacion), ("idTagNuevoestado", idTagNuevoestado));

        /// <summary>
        /// Query names are idUbicacionOrigen, idUbicacionDestino and nuevoUsuario; origin comes
        /// before destination, and swapping the two ints at a call site compiles without warning
        /// since both are int.
        /// </summary>
        public Task<HttpOperationResponse<string>> TrasladarUbicacionAsyncWithHttpMessagesAsync(string creds, int idUbicacionOrigen, int idUbicacionDestino, string nuevoUsuario, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("TrasladarUbicacionAsync", customHeaders, cancellationToken, ("creds", creds), ("idUbicacionOrigen", idUbicacionOrigen), ("idUbicacionDestino", idUbicacionDestino), ("nuevoUsuario", nuevoUsuario));

        public Task<HttpOperationResponse<string>> RepararUbicacionWithHttpMessagesAsync(string creds, int idUbicacion, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("RepararUbicacion", customHeaders, cancellationToken, ("creds", creds), ("idUbicacion", idUbicacion));

        /// <summary>
        /// Like ReleaseLocksByUser, only creds goes in the query.
        /// </summary>
        public Task<HttpOperationResponse<string>> SolicitarTurnoAutoservicioWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("SolicitarTurnoAutoservicio", customHeaders, cancellationToken, ("creds", creds));

        /// <summary>
        /// idTercero is a double here, as in FacturarUbicacion and TrasladarCxC.
        /// </summary>
        public Task<HttpOperationResponse<string>> SolicitarDomicilioWithHttpMessagesAsync(string creds, double idTercero, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("SolicitarDomicilio", customHeaders, cancellationToken, ("creds", creds), ("idTercero", idTercero));
    }
}

/*
 * Wraps the Hotel operation group, which mixes verbs. GetCheckIn, SolicitarChekOut and
 * CheckOutVencidos send all their arguments, creds included, as named values through the inherited
 * Get helper. CheckOut posts a single model string as its body. Every result is a string response.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Hotel operations of EvvaRexWebApiService, as HotelExtensions calls them.
    /// </summary>
    public interface IHotel
    {
        Task<HttpOperationResponse<string>> GetCheckInWithHttpMessagesAsync(string creds, string jRegistro, string guid, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// cancelarSolicitud is a bool? with no default, so callers must pass it explicitly, and
        /// null is an allowed value that is handed to Get like the others.
        /// </summary>
        Task<HttpOperationResponse<string>> SolicitarChekOutWithHttpMessagesAsync(string creds, int idUbicacion, bool? cancelarSolicitud, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> CheckOutWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> CheckOutVencidosWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Routes, verbs and bodies are those of HotelController in EvvaRex.WebApi.Service; the
    /// operations it lacks follow the same convention: a lone model string goes by POST in the
    /// body, anything else by GET in the query.
    /// </summary>
    public class Hotel : ApiOperations, IHotel
    {
        public Hotel(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// Unlike most groups, creds here goes as a named value of a GET rather than as a POST
        /// body. It is sent among the request values together with jRegistro and guid.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetCheckInWithHttpMessagesAsync(string creds, string jRegistro, string guid, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetCheckIn", customHeaders, cancellationToken, ("creds", creds), ("jRegistro", jRegistro), ("guid", guid));

        /// <summary>
        /// The route string carries the same spelling as the method. It must match the server's
        /// route exactly, whatever the C# method is called.
        /// </summary>
        public Task<HttpOperationResponse<string>> SolicitarChekOutWithHttpMessagesAsync(string creds, int idUbicacion, bool? cancelarSolicitud, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("SolicitarChekOut", customHeaders, cancellationToken, ("creds", creds), ("idUbicacion", idUbicacion), ("cancelarSolicitud", cancelarSolicitud));

        /// <summary>
        /// CheckOut is the only operation in this group that uses a body, the lone genericModel
        /// string.
        /// </summary>
        public Task<HttpOperationResponse<string>> CheckOutWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("CheckOut", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// CheckOutVencidos takes only creds and sends it by GET.
        /// </summary>
        public Task<HttpOperationResponse<string>> CheckOutVencidosWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("CheckOutVencidos", customHeaders, cancellationToken, ("creds", creds));
    }
}

/*
 * Adds parking queries: finding an open order by scanned ticket or by plate, and paging through
 * open sessions. Both lookups use BuildPosCourtesyPreview, which turns the optional POS document
 * and purchase amount into a preview input for the engine, or null when neither is usable. Unlike
 * the mutations, these resolvers pass the injected context directly without cloning it.
 */
using HotChocolate;
using HotChocolate.Authorization;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.WebApi.LocalHost.Resolvers.Parking
{
    /// <summary>
    /// Queries GraphQL para consultar pedidos y sesiones activas del parqueadero.
    /// </summary>
    [ExtendObjectType(typeof(EvvaRex.EvvaRexQueries))]
    public class ParkingQueryExtensions
    {
        [GraphQLName("parkingOpenPedidoByStrIdDocumento")]
        [Authorize]
        public Task<ParkingOpenSessionInfo?> ParkingOpenPedidoByStrIdDocumento(
            string strIdDocumento,
            string? strIdDocumentoPos,
            decimal? numMontoCompraPreview,
            [Service] DapperContext context)
        {
            var preview = BuildPosCourtesyPreview(strIdDocumentoPos, numMontoCompraPreview);
            return EngineFuncs.Parking.GetOpenPedidoByScannedTicketAsync(strIdDocumento, context, preview);
        }

        [GraphQLName("parkingOpenPedidoByPlate")]
        [Authorize]
        public Task<ParkingOpenSessionInfo?> ParkingOpenPedidoByPlate(
            string plate,
            string? strIdDocumentoPos,
            decimal? numMontoCompraPreview,
            [Service] DapperContext context)
        {
            var preview = BuildPosCourtesyPreview(strIdDocumentoPos, numMontoCompraPreview);
            return EngineFuncs.Parking.GetOpenPedidoByPlateAsync(plate, context, preview);
        }

        [GraphQLName("parkingOpenSessions")]
        [Authorize]
        public Task<ParkingOpenSessionsPageResult> ParkingOpenSessions(
            string? plateContains,
            int skip,
            int take,
            [Service] DapperContext context)
        {
            // plateContains may be null, and skip and take are passed to the engine as given.
            return EngineFuncs.Parking.ListOpenSessionsAsync(plateContains, skip, take, context);
        }

        /// <summary>
        /// Returns null when the POS id is null, empty or whitespace and the amount is missing or
        /// not positive. For example, (null, 0) gives null, while (null, 15000) gives a preview
        /// carrying only the amount. The POS id is trimmed, so a whitespace-only id paired with a
        /// positive amount becomes an empty string.
        /// </summary>
        private static ParkingPosCourtesyPreviewInput? BuildPosCourtesyPreview(
            string? strIdDocumentoPos,
            decimal? numMontoCompraPreview)
        {
            if (strIdDocumentoPos.IsNullOrEmptyOrWhiteSpace()
                && (!numMontoCompraPreview.HasValue || numMontoCompraPreview.Value <= 0m))
            {
                return null;
            }

            return new ParkingPosCourtesyPreviewInput
            {
                StrIdDocumentoPos = strIdDocumentoPos?.Trim(),
                NumMontoCompraPreview = numMontoCompraPreview,
            };
        }
    }
}

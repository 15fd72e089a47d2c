using System;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    internal static class ParqueaderoFacturacionConstants
    {
        /// <summary>Flex parameter: price list of the parking tariff.</summary>
        public const string PARM_INT_ID_LISTA_PRECIOS_TARIFA = "ParqueaderoIntIdListaPreciosTarifa";
    }

    internal static class ParqueaderoProrroteoConstants
    {
        /// <summary>Flex parameter: general price list of parking proration, used when no tariff list is set.</summary>
        public const string PARM_INT_ID_LISTA_PRECIOS = "ParqueaderoIntIdListaPrecios";
    }

    /// <summary>
    /// One open parking stay found for the POS preview.
    /// </summary>
    internal class InvoicePosOpenPedidoRow
    {
        public string StrIdDocumento { get; set; }
    }

    internal static class ParqueaderoFacturaCtePosJoinHelper
    {
        /// <summary>
        /// The open stays under the alias "row" (one row per stay document); callers join it and add their WHERE.
        /// </summary>
        public static string BuildPosPreviewOpenPedidoSql() => @"
SELECT TOP 1 row.StrIdDocumento
FROM (SELECT p.StrIdDocumento FROM EvvaRex_Parqueadero_Pedido p WHERE p.BitSesionAbierta = 1) row
";
    }

    public static partial class EngineFuncs
    {
        public static partial class Parking
        {
            /// <summary>
            /// Loads the open stay of the row with its order and header, and its checkout figures when asked.
            /// </summary>
            private static Task<ParkingOpenSessionInfo> EnrichOpenSessionPreviewAsync(InvoicePosOpenPedidoRow row, DapperContext context,
                ParkingPosCourtesyPreviewInput posCourtesyPreview, bool enrichForCheckout, DateTime? fechaSalida)
                => GetOpenSessionInternalAsync(row.StrIdDocumento, null, context, posCourtesyPreview, enrichForCheckout, fechaSalida);

            /// <summary>
            /// The tariff is rated with the customer of the stay's document; a stay without one takes the default
            /// parking customer (ParqueaderoNumIdContratoDefault).
            /// </summary>
            private static async Task<decimal> ResolverNumIdContratoTarifaAsync(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, DapperContext dpCx)
            {
                var enc = await GetDocHeaderByIdAsync(pedido.StrIdDocumento, dpCx);
                if (enc != null && enc.NumIdContrato > 0)
                    return enc.NumIdContrato;
                return await ResolveDefaultNumIdContratoAsync(dpCx);
            }
        }
    }
}

using Dapper;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Steps of the change of customer on a sales invoice (CambiarTerceroFacturaVentaAsync).
    /// </summary>
    public static partial class EngineFuncs
    {
        /// <summary>
        /// The customer is changed only on a stored document: its working id names a saved header,
        /// with this payment method when one is given.
        /// </summary>
        static bool DocExists(EngineDocument doc, int? idFormaPago, DapperContext context)
            => !doc.Header.StrIdDocumento.IsNullOrEmptyOrWhiteSpace()
               && context.Cx.ExecuteScalar<int>(
                   "select count(1) from Merlin_MovimientoDocumentosFacturacion_Enc where StrIdDocumento = @id and (@idFormaPago is null or IntIdFormaPago = @idFormaPago)",
                   new { id = doc.Header.StrIdDocumento, idFormaPago }, context.Transaction) > 0;

        /// <summary>
        /// Unit value of the line once the conditions set its typed price and discount: the typed
        /// price less the discount percentage, e.g. 1000 at 10 % gives 900.
        /// </summary>
        static Task CalculoUnitarioPostCondicion(MovimientoBase det, DapperContext dpCx)
        {
            var digitado = det.NumValorFacturacionDigitado ?? det.NumValorFacturacion;
            det.NumValorFacturacion = digitado * (decimal.One - (det.NumPorcentajeDescuento ?? decimal.Zero) / 100m);
            det.NumValorDescuentoComercial = (digitado - det.NumValorFacturacion) * det.NumCantidad;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Line value after the conditions (unit value times quantity); a stored line is written
        /// back with its new values.
        /// </summary>
        static async Task CalculoPostCondicion(MovimientoBase det, DapperContext dpCx)
        {
            det.NumValor = det.NumValorFacturacion * det.NumCantidad;
            if (det.NumIdTransaccion != decimal.Zero)
                await dpCx.UpdateAsync(det, det.GetMemberNames(g => new { g.NumValorFacturacion, g.NumValorDescuentoComercial, g.NumValor }));
        }

        /// <summary>
        /// A line referring to a sales invoice cannot carry more of the item than the invoice holds
        /// (its lines, Merlin_Movimientos). Remissions are checked by the next rule.
        /// </summary>
        static Task TipoDocRef_DocRefencia_x_Vta_x_Cantidad_InclusionError(EngineDocument doc, MovimientoBase det, EngineReferencedDocument docReferenciado)
            => docReferenciado == null || docReferenciado.BitRemisionesVentas
                ? Task.CompletedTask
                : ValidarCantidadIncluidaEnReferencia(doc, det, docReferenciado, "Merlin_Movimientos");

        /// <summary>
        /// A line referring to a sales remission cannot carry more of the item than the remission
        /// holds (its lines, Merlin_Movimientos_Novedades).
        /// </summary>
        static Task TipoDocRef_DocRefencia_Cont_x_Venta_x_Cantidad_InclusionError(EngineDocument doc, MovimientoBase det, EngineReferencedDocument docReferenciado)
            => docReferenciado == null || !docReferenciado.BitRemisionesVentas
                ? Task.CompletedTask
                : ValidarCantidadIncluidaEnReferencia(doc, det, docReferenciado, "Merlin_Movimientos_Novedades");

        static async Task ValidarCantidadIncluidaEnReferencia(EngineDocument doc, MovimientoBase det, EngineReferencedDocument docReferenciado, string tablaDetalle)
        {
            det.EstadoValidar.RemoveError(Errors.DOCUMENTO_ElItemNoFueIncluidoEnDocumentoBase);
            using var dpCx = Cx.Clone(doc.Context);
            var incluido = (await dpCx.QueryAsync<decimal?>(
                $"select sum(NumCantidad) from {tablaDetalle} with(nolock) where StrIdDocumento = @StrIdDocumento and NumIdConcepto = @NumIdConcepto",
                new { docReferenciado.StrIdDocumento, det.NumIdConcepto })).FirstOrDefault() ?? decimal.Zero;
            if (det.NumCantidad > incluido)
                det.EstadoValidar.HandleError(true, Errors.DOCUMENTO_ElItemNoFueIncluidoEnDocumentoBase,
                    new object[] { await Funcs.GetDocFinalByDocKeyAsync(docReferenciado.StrIdDocumento, dpCx) });
        }
    }
}

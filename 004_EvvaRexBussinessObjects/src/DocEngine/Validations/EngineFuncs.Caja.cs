using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Tesoreria;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// The cash lines of a document: their value against the document total, and the cash box and
    /// payment method each line takes by default.
    /// </summary>
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Sum of the cash lines in transaction currency (all lines of a document carry the same
        /// nature); 0 without lines.
        /// </summary>
        static decimal GetValorNetoCaja(EngineDocument doc)
            => doc.MovimientoCaja == null ? decimal.Zero : doc.MovimientoCaja.Sum(x => x.NumValorMonedaTransaccion);

        /// <summary>
        /// A document with a single cash line passes its whole value to it: there is no split to
        /// check.
        /// </summary>
        static bool PaseDocDirecto(EngineDocument doc)
            => doc.MovimientoCaja != null && doc.MovimientoCaja.Any() && EsCajaUnica(doc, GetValorTotal(doc));

        /// <summary>
        /// True for a manual split: exactly two cash lines, one of them the line the user last
        /// edited (the anchor), so the other takes the remainder.
        /// </summary>
        static bool IsManualSplitWithRemainderAnchor(EngineDocument doc)
            => doc.MovimientoCaja != null && doc.MovimientoCaja.Count == 2 && doc.ResolveManualCajaAnchor() != null;

        /// <summary>
        /// Brings the cash lines to the document value: a zero-valued document with a single line
        /// leaves it at zero, otherwise the difference is spread from the last line backwards. The
        /// writes are marked as balancing, so they do not move the user's anchor.
        /// </summary>
        static void AsignarValorCajaCompleto(EngineDocument doc)
        {
            if (doc.MovimientoCaja == null || !doc.MovimientoCaja.Any())
                return;
            decimal valorDocumento = GetValorTotal(doc);
            bool balancing = doc.BalancingCaja;
            doc.BalancingCaja = true;
            try
            {
                if (EsValorCeroConCaja(doc, valorDocumento) && EsCajaUnica(doc, valorDocumento))
                    DejarCajaUnicaEnCero(doc, valorDocumento);
                else
                    AjustarDiferenciaCaja(doc, valorDocumento);
            }
            finally
            {
                doc.BalancingCaja = balancing;
            }
        }

        /// <summary>
        /// A line without a cash box takes the one tied to this workstation (none when the
        /// station has no box, which CajaExiste then reports).
        /// </summary>
        static async Task AsignarCajaPorDefecto(EngineDocument document, Merlin_Movimientos_Caja detalle)
        {
            if (detalle == null || detalle.IntIdCaja != 0)
                return;
            Merlin_cajas caja = await GetCajaByMachineNameAsync(document.Context.MachineName, document.Context);
            if (caja == null)
                return;
            detalle.IntIdCaja = caja.IntIdCaja;
            detalle.Merlin_cajas = caja;
        }

        /// <summary>
        /// The line takes the default cash box of its payment method (IdCajaPredeterminada): always
        /// when sobrescribir, else only when the line has no box yet.
        /// </summary>
        static async Task AsignarCajaMedioPagoAsync(EngineDocument doc, Merlin_Movimientos_Caja detalle, DapperContext context, bool sobrescribir)
        {
            if (detalle == null || detalle.IntIdmedioPago == 0 || (!sobrescribir && detalle.IntIdCaja != 0))
                return;
            Merlin_MediosPago medio = detalle.Merlin_MediosPago != null && detalle.Merlin_MediosPago.IntIdmedioPago == detalle.IntIdmedioPago
                ? detalle.Merlin_MediosPago
                : await Cache.GetAsync<Merlin_MediosPago>(detalle.IntIdmedioPago, context);
            if (medio?.IdCajaPredeterminada == null || medio.IdCajaPredeterminada == 0)
                return;
            Merlin_cajas caja = await GetCajaByIdAsync(medio.IdCajaPredeterminada.Value, context);
            if (caja == null)
                return;
            detalle.IntIdCaja = caja.IntIdCaja;
            detalle.Merlin_cajas = caja;
            detalle.AddToRefreshAndUpdateList(nameof(detalle.IntIdCaja));
        }

        /// <summary>
        /// The payment-method and cash-box searches of the line.
        /// </summary>
        static Task SetBusqMediosPagoAsync(EngineDocument doc, Merlin_Movimientos_Caja detalle)
        {
            AsignarBusquedasDetalleCaja(doc, detalle);
            return Task.CompletedTask;
        }

        /// <summary>
        /// A line without a payment method takes, in this order, the document's, the contract's or
        /// the point of sale's default (ConfirmarCabezaCajaX), the one the user last chose
        /// (PreferenciaMediosPago, which MedioDePagoValido stores), and on a point-of-sale document
        /// the first active POS payment method (LlenarMedioPagoPorOrdenPos). Each step acts only
        /// while it is still 0.
        /// </summary>
        static async Task AsignarMedioPagoPorDefectoAsync(EngineDocument doc, Merlin_Movimientos_Caja detalle)
        {
            if (detalle.IntIdmedioPago != 0)
                return;
            detalle.IntIdmedioPago = doc.IdMedioPago;
            await ConfirmarCabezaCajaX(detalle, doc, doc.Context);
            if (detalle.IntIdmedioPago == 0)
                detalle.IntIdmedioPago = await Funcs.GetPreferenceValue(PreferenciasUsuarioEnum.PreferenciaMediosPago, 0, doc.Context);
            if (doc.EsPOS)
                await LlenarMedioPagoPorOrdenPos(detalle, doc.Context);
        }

        /// <summary>
        /// The header's transactional concept record follows its id; the cash handling is marked
        /// again from it, and a document that now needs no cash (credit) keeps no cash lines.
        /// </summary>
        static async Task AsignarDocConceptoContadoOCreditoValAsync(EngineDocument doc)
        {
            if (doc.Header.Merlin_ConceptosTransaccionales.IntIdConceptoTransaccional != doc.Header.IntIdConceptoTransaccional)
                doc.Header.Merlin_ConceptosTransaccionales = await Cache.GetAsync<Merlin_ConceptosTransaccionales>(doc.Header.IntIdConceptoTransaccional, doc.Context);
            await MarcarManejoCajEnDocAsync(doc);
            if (!doc.RequiereCaja && doc.MovimientoCaja.Any())
                doc.MovimientoCaja.Clear();
        }

        /// <summary>
        /// A credit document that crosses cash balances handles cash as a cash sale does: it is
        /// marked as needing cash and gets its cash line when it has none.
        /// </summary>
        public static async Task CrearRegistroCajaCredito(EngineDocument doc)
        {
            doc.RequiereCaja = true;
            doc.AddToRefreshAndUpdateHeaderList(nameof(doc.RequiereCaja));
            if (doc.MovimientoCaja.Count == 0)
                await CrearRegistroCaja(doc);
        }

        /// <summary>
        /// Writes the payment rows of the document (a row that reuses a stored id is updated, the
        /// others inserted) and makes them its cash lines; with forceSave the header is written too.
        /// </summary>
        static async Task SaveCajaDocAndRowsAsync(EngineDocument doc, bool forceSave, List<Merlin_Movimientos_Caja> movimientos)
        {
            foreach (Merlin_Movimientos_Caja mov in movimientos)
            {
                if (mov.NumIdTransaccion > 0)
                    await doc.Context.UpdateAsync(mov);
                else
                    await doc.Context.InsertAsync(mov);
            }
            doc.MovimientoCaja.Clear();
            foreach (Merlin_Movimientos_Caja mov in movimientos)
                doc.MovimientoCaja.Add(mov);
            if (forceSave)
                await doc.Context.UpdateAsync(doc.Header);
        }

        /// <summary>
        /// Crosses the whole open balance of a receivable or advance line in the treasury
        /// document; a line the group does not hold (null) leaves nothing to cross.
        /// </summary>
        static async Task CruzarDetalleCarteraAsync(TesoreriaObject tes, DetalleCarteraBase detalle, GrupoSaldos grupo)
        {
            if (detalle == null)
                return;
            await AplicarValorTesoreriaProgramatico(tes, grupo, detalle, detalle.TotalBalance);
        }
    }
}

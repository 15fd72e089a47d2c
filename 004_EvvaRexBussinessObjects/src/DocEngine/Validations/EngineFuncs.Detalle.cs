using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Reading a document's lines, their taxes, reservations and production; the discount and gift
    /// parameters of a third party; and the notice that a line's values were recalculated.
    /// </summary>
    public static partial class EngineFuncs
    {
        /// <summary>
        /// The lines of the document in the movement table TMov, read as MovimientoBase.
        /// </summary>
        static async Task<List<MovimientoBase>> GetMov<TMov>(string idDocumento, DapperContext context)
            => (await context.QueryAsync<MovimientoBase>($"SELECT * FROM {typeof(TMov).Name} WITH (NOLOCK) WHERE StrIdDocumento = @idDocumento ORDER BY NumIdTransaccion",
                new { idDocumento })).ToList();

        /// <summary>
        /// The taxes of the document's lines in the tax table TImp.
        /// </summary>
        static async Task<List<TImp>> GetMovImpuestos<TImp>(string idDocumento, DapperContext context)
            => (await context.QueryAsync<TImp>($"SELECT * FROM {typeof(TImp).Name} WITH (NOLOCK) WHERE StrIdDocumento = @idDocumento",
                new { idDocumento })).ToList();

        /// <summary>
        /// The reservation lines the document's order lines hold.
        /// </summary>
        static async Task<List<Merlin_Movimientos_Pedidos_DetalleReserva>> GetDetalleReserva(string idDocumento, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
                return (await dpCx.QueryAsync<Merlin_Movimientos_Pedidos_DetalleReserva>(
                    "SELECT * FROM Merlin_Movimientos_Pedidos_DetalleReserva WITH (NOLOCK) WHERE StrIdDocMgr = @idDocumento",
                    new { idDocumento })).ToList();
        }

        /// <summary>
        /// The production movements (the document's production lines are picked from them by their
        /// IdProduccion).
        /// </summary>
        static async Task<List<Merlin_Movimientos_Produccion>> GetDetalleProduccion(DapperContext context)
            => (await context.QueryAsync<Merlin_Movimientos_Produccion>("SELECT * FROM Merlin_Movimientos_Produccion WITH (NOLOCK)")).ToList();

        /// <summary>
        /// Copies the stored line's state to the line the apps show: whether it is saved, and the
        /// order conditions that belong to it (read when the caller did not bring them).
        /// </summary>
        static async Task ActualizarFlagsDetalleAsync(MovimientoBase mov, DocumentoDetalleBase detalle, List<Merlin_BR_Condiciones_x_Pedido> condiciones, DapperContext context)
        {
            detalle.RegistroConfirmado = mov.RegistroConfirmado;
            if (condiciones == null && (mov.Merlin_ConceptosFacturacion?.BitTieneCondiciones_BR ?? false))
                condiciones = (await GetCondicionesPedidoByIdPedidoAsync(mov.StrIdDocumento, context)).Where(c => c.NumIdTransaccion == mov.NumIdTransaccion).ToList();
            detalle.Condiciones = condiciones ?? new List<Merlin_BR_Condiciones_x_Pedido>();
        }

        /// <summary>
        /// Discount and gift parameters of a sale to the third party: its footer discount rate, the
        /// company's gift setting, the UVT value and the rounding of discounts.
        /// </summary>
        static async Task<ParametrosGeneralesDyP> GetParametrosDyP(decimal idTercero, DapperContext context)
        {
            var tercero = await TerceroFuncs.GetByIdAsync(idTercero, context);
            return new ParametrosGeneralesDyP
            {
                EmpresaPermiteDescuentos = true,
                TasaTercero = tercero?.NumPorcentajeDescuentoPieFactura ?? 0,
                TasaEmpresa = 99,
                ValorMinimoFactura = 0,
                DecimalesRedondeoDescuento = await Cache.GetParmAsync<int>("RedondearDescuentoComercial", context),
                EmpresaPermiteObsequios = await Cache.GetParmAsync<bool>("BitPermitirObsequios", context),
                ValorUVT = await Cache.GetParmAsync<decimal>("FACE_ValorUVT", context)
            };
        }

        /// <summary>
        /// The recalculated values of the line are shown again and saved with it.
        /// </summary>
        static Task notificarCalculo(InfoCalculoImpuesto info)
        {
            foreach (var campo in new[] { nameof(MovimientoBase.NumValor), nameof(MovimientoBase.NumValorFacturacion), nameof(MovimientoBase.NumValorMonedaTrans),
                nameof(MovimientoBase.NumValorDescuentoComercial), nameof(MovimientoBase.NumBaseDescuentoComercial) })
                info.Document.AddToRefreshAndUpdateDetailList(campo);
            info.Document.AddToRefreshDetailList(nameof(MovimientoBase.ValorTotalImpuestos));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Recalculates the document's withholdings.
        /// </summary>
        public static DelegateCommandBase ComandoCalcularRetenciones(EngineDocument doc)
            => NuevoComando(doc, "Calcular retenciones", 3, () => CalcularRetenciones(doc, null), () => doc.Detail?.Count > 0);

        /// <summary>
        /// Prints the document's slip.
        /// </summary>
        public static DelegateCommandBase ComandoImpresionTirilla(EngineDocument doc)
            => new DelegateCommandBase(async p => await PrintDocument(doc), p => !string.IsNullOrEmpty(doc.Header?.StrIdDocumento)) { Caption = "Tirilla", Index = 2 };

        /// <summary>
        /// The clone's taxes belong to the target document and wait for the clone's new transaction
        /// number; the item and its concept come with the source line.
        /// </summary>
        static void CompletarClonDetalle(EngineDocument targetDoc, MovimientoBase origen, MovimientoBase clon)
        {
            foreach (var impuesto in clon.Impuestos ?? new List<IImpuestos>())
            {
                impuesto.StrIdDocumento = targetDoc.Header.StrIdDocumento;
                impuesto.NumIdTransaccion = 0;
            }
            clon.Merlin_ConceptosFacturacion ??= origen.Merlin_ConceptosFacturacion;
        }

        static readonly Modules[] ModulosDevolucion = [Modules.Devolucionventas, Modules.DevolucionEnCompras, Modules.DevolucionesPos];

        /// <summary>
        /// The document is a credit note that returns goods (sales, purchase or POS returns).
        /// </summary>
        static bool EsUnaNotaCreditoPorDevolucion(EngineDocument doc, IDetalleMovimiento detalle)
            => ModulosDevolucion.Contains(doc.Config.Module);

        /// <summary>
        /// The box type picked by its code: the line takes that packaging concept (none for an
        /// empty or unknown code).
        /// </summary>
        static async Task ComboChanged(EngineDocument doc, IDetalleMovimiento detalle)
        {
            string cod = detalle.CodigoConceptoEmpaque?.Trim();
            Merlin_ConceptosFacturacion empaque = null;
            if (!string.IsNullOrEmpty(cod))
                using (var dpCx = Cx.CloneOrDefault(doc.Context))
                    empaque = (await dpCx.QueryAsync<Merlin_ConceptosFacturacion>("SELECT * FROM Merlin_ConceptosFacturacion WITH (NOLOCK) WHERE StrIdCodigo = @cod", new { cod })).FirstOrDefault();
            detalle.Merlin_ConceptosFacturacionEmpaque = empaque;
            detalle.NumIdConceptoEmpaque = empaque?.NumIdConcepto;
            doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumIdConceptoEmpaque));
            doc.AddToRefreshDetailList(nameof(detalle.Merlin_ConceptosFacturacionEmpaque));
        }

        /// <summary>
        /// Deletes the line from the database and from the document (EngineDocument.DeleteDetalleById);
        /// false when there is no line or the delete failed, whose reason goes to the document.
        /// </summary>
        public static async Task<bool> EliminarDetalleFromDoc(EngineDocument doc, MovimientoBase detalle)
        {
            if (detalle == null)
                return false;
            EstadoProceso estado = await doc.DeleteDetalleById(detalle.NumIdTransaccion);
            doc.EstadoValidar.JoinSimple(estado);
            return !estado.TieneInconsistencias;
        }
    }
}

using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// The steps of AnularAux (EngineFuncs.RegistroCaja): each removes what one table holds of the voided document, on
    /// the voiding transaction's context, before EliminarDocumento (EngineFuncs.EliminarDocumento) clears the rest. None
    /// touches the document's Merlin_Movimientos/Novedades lines, which EliminarDocumento still reads to
    /// find their third-party, commission and crossed-credit rows.
    /// </summary>
    public static partial class EngineFuncs
    {
        private static Task EliminarFilasDocumento(string tabla, string condicion, Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => context.ExecuteAsync($"delete from {tabla} where {condicion}", new { doc.StrIdDocumento });

        /// <summary>Rows of a line table found through the document's lines in its movement table.</summary>
        private static Task EliminarFilasLineasDocumento(string tabla, string tablaLineas, Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento(tabla, $"NumIdTransaccion in (select NumIdTransaccion from {tablaLineas} where StrIdDocumento = @StrIdDocumento)", doc, context);

        /// <summary>The footer discount of the voided document is cleared.</summary>
        public static async Task AnularDescuento_(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            await context.ExecuteAsync("update Merlin_MovimientoDocumentosFacturacion_Enc set ValorDescuentoPiePagina = 0, PorcentajeDescuentoPiePagina = 0 where StrIdDocumento = @StrIdDocumento", new { doc.StrIdDocumento });
            doc.ValorDescuentoPiePagina = 0;
            doc.PorcentajeDescuentoPiePagina = 0;
        }

        /// <summary>Applications of the document in receivables/payables.</summary>
        public static Task AnularEliminarAplicaciones(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("Merlin_MovimientosCxC", "StrIdDocumento = @StrIdDocumento", doc, context);

        public static Task AnularEliminarRegistrosCaja(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("Merlin_Movimientos_Caja", "StrIdDocumento = @StrIdDocumento", doc, context);

        /// <summary>The other lines of the document (Merlin_Movimientos_Otros), which nothing else hangs from.</summary>
        public static Task AnularEliminarDetalles(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("Merlin_Movimientos_Otros", "StrIdDocumento = @StrIdDocumento", doc, context);

        /// <summary>Current-account installments the document affected.</summary>
        public static Task AnularEliminarDetallesAfectaciones(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente", "StrIdDocumento = @StrIdDocumento", doc, context);

        /// <summary>Payment installments of the document's current account.</summary>
        public static Task AnularEliminarDetallesPagos(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("EvvaRex_CuentaCorriente_Cuotas", "StrIdDocumento = @StrIdDocumento", doc, context);

        /// <summary>Taxes and withholdings of the document's lines.</summary>
        public static Task AnularEliminarDetallesRetenciones(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("Merlin_Movimientos_Impuestos", "StrIdDocumento = @StrIdDocumento", doc, context);

        /// <summary>Taxes and withholdings the document carries on its order lines.</summary>
        public static Task AnularEliminarEncabezadoDocumentoImpuestosRetenciones(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("Merlin_Movimientos_Pedidos_Impuestos", "StrIdDocumento = @StrIdDocumento", doc, context);

        /// <summary>Receivable balances (charges and discounts) of the document.</summary>
        public static Task AnularEliminarEncabezadoDocumentoCargosDescuentos(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("EvvaRex_Cartera_Saldos", "StrIdDocumento = @StrIdDocumento", doc, context);

        /// <summary>The document's own entries in receivables/payables (those crossing it, as CAUSACION_EliminarDocumentoEnCartera).</summary>
        public static Task AnularEliminarAplicacionesCargosDescuentos(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("Merlin_MovimientosCxC", "StrIdDocumentoCruce = @StrIdDocumento", doc, context);

        /// <summary>The document's row among the documents to collect, through which its advances are related.</summary>
        public static Task AnularEliminarACLRelacionAnticiposVentasDocVenta(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar", "StrIdDocumento = @StrIdDocumento", doc, context);

        /// <summary>Accounting detail of the document.</summary>
        public static Task AnularEliminarDistribucionesContables(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("EvvaRex_Contabilidad_Detalle", "StrIdDocumento = @StrIdDocumento", doc, context);

        /// <summary>Accounting batches the document was posted in.</summary>
        public static Task AnularEliminarDistribucionesContablesRetenciones(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("Merlin_LotesContabilizados_Detalle", "StrIdDocumento = @StrIdDocumento", doc, context);

        /// <summary>Cost-centre distribution of the document's lines (Merlin_Movimientos).</summary>
        public static Task AnularEliminarDistribucionesSublineasCuenta(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasLineasDocumento("Merlin_Movimientos_CentrosDeCosto", "Merlin_Movimientos", doc, context);

        public static Task AnularEliminarDistribucionesSublineasCtaFiscal(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => AnularEliminarDistribucionesSublineasCuenta(doc, context);

        public static Task AnularEliminarDistribucionesSublineasCtaNIIF(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => AnularEliminarDistribucionesSublineasCuenta(doc, context);

        /// <summary>Cost-centre distribution of the document's news lines (Merlin_Movimientos_Novedades).</summary>
        public static Task AnularEliminarDistribucionesGruposCuenta(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasLineasDocumento("Merlin_Movimientos_Novedades_CentrosDeCosto", "Merlin_Movimientos_Novedades", doc, context);

        public static Task AnularEliminarDistribucionesGruposCtaFiscal(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => AnularEliminarDistribucionesGruposCuenta(doc, context);

        public static Task AnularEliminarDistribucionesGruposCtaNIIF(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => AnularEliminarDistribucionesGruposCuenta(doc, context);

        /// <summary>Payment projections crossed by the document that no causation used (as EliminarDocumento).</summary>
        public static Task AnularEliminarProyeccionesPago(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("Merlin_ProyeccionPagos", "StrIdDocumentoCruce = @StrIdDocumento and (StrIdDocumentoCausacion is null or StrIdDocumentoCausacion = '')", doc, context);

        /// <summary>Cut-X POS transfer rows of the document, through which its cash was reconciled.</summary>
        public static Task AnularEliminarConciliaciones(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("Merlin_Movimientos_Caja_CteX_Det_TrasladosPOS", "StrIdDocumento = @StrIdDocumento", doc, context);

        /// <summary>Pending states kept for the document.</summary>
        public static Task AnularEliminarCantidadesPendientes(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("Merlin_EstadosPendientes", "IdDocumento = @StrIdDocumento", doc, context);

        public static Task AnularEliminarMovimientosSerial(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("Merlin_Movimientos_Seriales", "StrIdDocumento = @StrIdDocumento", doc, context);

        /// <summary>Serial rows of the document's news lines.</summary>
        public static Task AnularEliminarMovimientosSerialNovedad(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasLineasDocumento("Merlin_Movimientos_Seriales", "Merlin_Movimientos_Novedades", doc, context);

        public static Task AnularEliminarLotesMovimiento(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("EvvaRex_inv_MovimientoLote", "StrIdDocumento = @StrIdDocumento", doc, context);

        /// <summary>Lot movements of the lots the document entered.</summary>
        public static Task AnularEliminarMovLoteScrap(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("EvvaRex_inv_MovimientoLote", "IdLote in (select IdLote from EvvaRex_inv_MaestroLotes where StrIdDocumentoEntrada = @StrIdDocumento)", doc, context);

        /// <summary>The lots the document entered.</summary>
        public static Task AnularEliminarMovLoteScrapEnc(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
            => EliminarFilasDocumento("EvvaRex_inv_MaestroLotes", "StrIdDocumentoEntrada = @StrIdDocumento", doc, context);
    }
}

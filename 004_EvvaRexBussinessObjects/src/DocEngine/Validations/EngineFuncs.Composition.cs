/*
 * Builds the SQL text and runs the validation steps used when documents are composed: production
 * ingredients, POS messages, document lines, tax totals and rental reservations. It also checks a
 * received electronic purchase invoice against company parameters, third parties, the send queue
 * and server time. The checks record problems through HandleError on the invoice, its detail lines
 * or their validation state, so a single call can report several faults. The reservation queries
 * run as a sequence: SqlDocumentosSeleccionados fills #DocumentosSeleccionados, then
 * SqlConsolidado builds #Consolidado from that table. The small ref structs hold the state that
 * the private helpers read.
 */
using System;
using System.Linq;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.ComponentModel.Design;
using System.Runtime.InteropServices.ComTypes;
using EvvaRex.Modelos.Shared.Extensions;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Engine;
using System.Net.NetworkInformation;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared;
using System.ComponentModel.Design.Serialization;
using EvvaRex.BussinessObjects.DataRepository;
namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        internal static string SqlIngredientesProduccion()
        {
            // Covers the documents referenced by any movement of @StrIdDocumento. It sums material
            // quantities for each material, description and production id, so a material used in
            // two productions gives two rows.
            string sqlIngredientes = @"SELECT Mp.NumIdConceptoMaterial, I.StrDescripcionConcepto, SUM(Mp.NumCantidad) AS NumCantidad, Mp.IdProduccion
    FROM Merlin_Movimientos_Produccion AS Mp INNER JOIN
        Merlin_ConceptosFacturacion AS I ON Mp.NumIdConceptoMaterial = I.NumIdConcepto
    WHERE (Mp.StrIdDocumento IN
            (SELECT DISTINCT StrIdDocumentoreferencia
                FROM  Merlin_Movimientos
                WHERE (StrIdDocumento = @StrIdDocumento)))
    GROUP BY I.StrDescripcionConcepto, Mp.NumIdConceptoMaterial, Mp.IdProduccion ";
            return sqlIngredientes;
        }
        internal static string SqlMensajesUsuarioPos()
        {
            // Returns only four message codes. In each text, the tip-rate placeholder is replaced
            // by the gep parameter: it is cast to numeric(18,1) and then formatted with
            // str(...,5,2), so 10 becomes "10.00" after ltrim removes the padding.
            return @"select NumIdMensaje, ltrim(rtrim(StrCodigoMensaje)) as StrCodigoMensaje ,replace(cast(TxtMensaje as nvarchar(max)),'!!alltrim(str(gep([[NumTasaPropinaSugerida]])))!!',ltrim(str(cast(dbo.gep('NumTasaPropinaSugerida') as numeric(18,1)),5,2))) as TxtMensaje   from Merlin_MensajesUsuario
    where StrCodigoMensaje in ('POS-PROPSUG','INFO-SOFTWARE','COPYRIGTH-INFO','POS-ENVIOFE') ";
        }
        internal static string SqlNovedadesDocumento()
        {
            // Every join is a left outer join, so a line still appears when its concept, unit,
            // warehouse or tax view row is missing. NumvalorBruto adds back the commercial
            // discount (for example 90 + 10 = 100), and IdProduccionComanda is always null here.
            return @"select n.NumIdTransaccion, c.StrItemCodigo,n.NumIdConcepto,n.StrObservacionConcepto, n.NumCantidad ,u.StrCodigoUM 
    , n.NumValorFacturacion,n.NumValor,n.NumValor + n.NumValorDescuentoComercial as NumvalorBruto,i.NumValorImpuesto,e.StrEstacionDeTrabajo,b.StrCodigoBodega 
    , n.NumPorcentajeDescuento,dbo.fn_TasaImpuestoUsada(n.NumIdTransaccion) AS TasaImpuesto,c.BitEsretencion 
    , n.NumValorFacturacionDigitado,n.NumValorDescuentoComercial,n.NumCantidadObsequio,null as IdProduccionComanda 
    from Merlin_Movimientos_Novedades as n 
        left outer join Merlin_ConceptosFacturacion as c on n.NumIdConcepto = c.NumIdConcepto 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as e on e.StrIdDocumento = n.StrIdDocumento 
        left outer join Merlin_UnidadesDeMedida as u on n.IntIdUM = u.IntIdUM 
        left outer join merlin_vw_movimientos_Novedades_Impuestos_Trans as i on n.NumIdTransaccion = i.NumIdTransaccion 
        left outer join Merlin_INV_Bodegas as b on b.IntIdBodega = n.IntIdBodega 
    where n.StrIdDocumento = @StrIdDocumento 
";
        }
        internal static string SqlImpuestosDocumento()
        {
            // Gives one row for each tax rate and tax concept description, with the summed tax and
            // the summed base. Two lines at the same rate under the same concept therefore merge
            // into a single row.
            return @"SELECT top 100 percent 
    Mi.NumTasa, SUM(Mi.NumValorImpuesto) AS NumValorImpuesto , Sum(NumValor) as BaseImpuesto , I.StrDescripcionConcepto 
    FROM Merlin_Movimientos_Novedades_Impuestos AS Mi INNER JOIN 
        Merlin_ConceptosFacturacion AS I ON Mi.NumIdConcepto_Impuesto = I.NumIdConcepto 
    WHERE StrIdDocumento = @StrIdDocumento 
    GROUP BY Mi.NumTasa, I.StrDescripcionConcepto 
";
        }
        /// <summary>
        /// Copies each listed property from source onto an existing target, one assignment per
        /// property, so the caller's target instance is kept. A property added to the view is not
        /// carried over until a line for it is added here.
        /// </summary>
        internal static void CopiarMaterialProducir(Merlin_vw_Produccion_FT_Materiales_Producir source, Merlin_vw_Produccion_FT_Materiales_Producir target)
        {
            target.BitComponenteVariable = source.BitComponenteVariable;
            target.BitGenerarOPAlvender = source.BitGenerarOPAlvender;
            target.BitProducido = source.BitProducido;
            target.CantidadSeleccionableCompVariable = source.CantidadSeleccionableCompVariable;
            target.CodigoUmConsumoEstandar = source.CodigoUmConsumoEstandar;
            target.CodigoUmConsumoItem = source.CodigoUmConsumoItem;
            target.CodigoUmPrincipal = source.CodigoUmPrincipal;
            target.ComponenteComoParteDeKit = source.ComponenteComoParteDeKit;
            target.DescripcionUmConsumoEstandar = source.DescripcionUmConsumoEstandar;
            target.DescripcionUmConsumoItem = source.DescripcionUmConsumoItem;
            target.DescripcionUmPrincipal = source.DescripcionUmPrincipal;
            target.FactorConversionUMConsumo = source.FactorConversionUMConsumo;
            target.Id = source.Id;
            target.IdTagOpcionesCompVariable = source.IdTagOpcionesCompVariable;
            target.ImprimirEnComanda = source.ImprimirEnComanda;
            target.IntIdTipoUMConsumoEstandar = source.IntIdTipoUMConsumoEstandar;
            target.IntIdTipoUMConsumoItem = source.IntIdTipoUMConsumoItem;
            target.IntIdTipoUMPrincipal = source.IntIdTipoUMPrincipal;
            target.IntIdUMConsumoEstandar = source.IntIdUMConsumoEstandar;
            target.IntIdUmConsumoItem = source.IntIdUmConsumoItem;
            target.IntIdUmPrincipal = source.IntIdUmPrincipal;
            target.NombreItem = source.NombreItem;
            target.NombreMaterial = source.NombreMaterial;
            target.NumCantidad = source.NumCantidad;
            target.NumCantidadPrincipal = source.NumCantidadPrincipal;
            target.NumConversionBaseUmConsumoEstandar = source.NumConversionBaseUmConsumoEstandar;
            target.NumConversionBaseUMConsumoItem = source.NumConversionBaseUMConsumoItem;
            target.NumConversionBaseUMPrincipal = source.NumConversionBaseUMPrincipal;
            target.NumIdConcepto = source.NumIdConcepto;
            target.NumIdConceptoPadre = source.NumIdConceptoPadre;
        }
        internal static async Task ValidarNitCompradorAsync(InformeRecepcionFactECompra tmpCompra, DapperContext context)
        {
            // Each validator works on Cx.Clone of the caller's context inside a using block, so
            // that clone is disposed when the check ends.
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Only the company parameter StrNit is trimmed. NitComprador is compared exactly
                // as received, so any surrounding whitespace or other difference records the
                // mismatch error.
                tmpCompra.EstadoValidar.HandleError(tmpCompra.NitComprador != (await Cache.GetParmAsync<string>("StrNit", dpCx)).Trim(), Errors.COMPRAS_NitFacturaNoEsIgualNitComprador);
            }
        }
        internal static async Task ValidarProveedorAsync(InformeRecepcionFactECompra tmpCompra, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The lookup result drives all three checks below. Every condition after the first
                // requires a non-null provider, so a missing identification reports just the
                // not-found error.
                Merlin_Contratos proveedor = await TerceroFuncs.GetByIdentificacionAsync(tmpCompra.NitProveedor, dpCx);
                tmpCompra.HandleError(proveedor == null, Errors.TERCERO_NoExisteIdentificacion, new object[] { tmpCompra.NitProveedor }, TipoInconsistencia.Error, null, true);
                tmpCompra.HandleError(proveedor != null && !proveedor.BitProveedor, Errors.TERCERO_SinClasificarComoProveedor);
                // The expected-provider comparison runs only when NitProveedorEsperado is set, and
                // both sides are trimmed before they are compared.
                tmpCompra.HandleError(proveedor != null && tmpCompra.NitProveedorEsperado != null && proveedor.StrNitUsuario.Trim() != tmpCompra.NitProveedorEsperado?.Trim(), Errors.COMPRAS_NitProveedorNoEsElEsperado);
                // The third-party id is assigned unless a not-found or not-a-provider error is
                // present. A mismatch with the expected NIT still lets the id be set.
                if (!tmpCompra.EstadoValidar.HasAnyOfThisErrors(Errors.TERCERO_NoExisteIdentificacion, Errors.TERCERO_SinClasificarComoProveedor))
                    tmpCompra.IdTerceroEvvaRex = proveedor.NumIdContrato;
            }
        }
        internal static async Task ValidarUUIDNoImportadoAsync(InformeRecepcionFactECompra tmpCompra, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // A blank UUID records its error and skips the queue lookup, because there is
                // nothing to search for.
                tmpCompra.HandleError(tmpCompra.UUID.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_IdentificadorUUIDNoEspecificado);
                if (!tmpCompra.UUID.IsNullOrEmptyOrWhiteSpace())
                {
                    EvvaRex_FACE_SendQueue queue = await dpCx.Select<EvvaRex_FACE_SendQueue>().Where(x => x.UUID == tmpCompra.UUID).FirstOrDefaultAsync();
                    // The empty placeholder lets the message arguments be built even when no
                    // queued row exists. In that case the condition is false and no error is
                    // recorded.
                    EvvaRex_FACE_SendQueue tmpQueue = queue ?? new EvvaRex_FACE_SendQueue();
                    // The duplicate error names the earlier document and its scheduled time, shown
                    // in the SA Pacific Standard Time zone.
                    tmpCompra.HandleError(queue != null, Errors.COMPRAS_DocumentoYaSeImporto, new object[] { tmpQueue.StrIdDocumento, tmpQueue.FechaProgramado.ToAnsiPlain(DatePart.WithTimeSeconds, "SA Pacific Standard Time") }, TipoInconsistencia.Error, null, true);
                }
            }
        }
        internal static async Task ValidarFechaEmisionAsync(InformeRecepcionFactECompra tmpCompra, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Recorded as a warning, not an error. The cutoff uses server time: with a server
                // time of day 10 at 12:00, the cutoff is day 7 at 12:00, so an issue date of day 7
                // at 08:00 is flagged.
                tmpCompra.EstadoValidar.HandleError(tmpCompra.FechaEmision < (await SrvFuncs.NowOnServerAsync(dpCx)).AddDays(-3), Errors.COMPRAS_FechaEmisionAnteriorA3Dias, null, TipoInconsistencia.Advertencia);
            }
        }
        internal static async Task ValidarCantidadInternaAsync(InformeRecepcionFactECompra info, InformeRecepcionFacECompraDetalle det, DapperContext context1)
        {
            // Only zero is rejected, and the total and the equivalence update both depend on that
            // check passing.
            det.HandleError(det.CantidadInterna == 0, Errors.COMPRAS_CantidadInternaDebeSerMayorQueCero);
            if (!det.HasError(Errors.COMPRAS_CantidadInternaDebeSerMayorQueCero))
            {
                // The internal quantity works as a units-per-package factor: 3 packages with
                // CantidadInterna 12 give CantidadTotal 36.
                det.CantidadTotal = det.Cantidad * det.CantidadInterna;
                // The stored equivalence is rewritten only when the quantity differs from the
                // saved one, which avoids a database write on every validation.
                if (det.CantidadInterna != det.InfoEquivalente.CantidadInterna)
                {
                    det.InfoEquivalente.CantidadInterna = det.CantidadInterna;
                    await ItemFuncs.ActualizarEquivalenciaAsync(det.InfoEquivalente, context1);
                }
            }
        }
        internal static async Task ValidarItemEquivalente(InformeRecepcionFactECompra info, InformeRecepcionFacECompraDetalle det, DapperContext context1)
        {

            // A line with no concept is an error only when the item was not assigned by hand.
            det.HandleError(det.NumIdConcepto == 0 && !det.ItemAsignadoManualmente, Errors.COMPRAS_NoSeEncontroItemEquivalente, new object[] { det.Nombre }, TipoInconsistencia.Error, null, true);
            if (det.NumIdConcepto != 0)
            {
                // The lookup key is shortened to the SQL index size before saving, so a long
                // product key can be stored under that index.
                det.InfoEquivalente.FoundKey = det.InfoEquivalente.FoundKey.TrimToSqlIndexSize();
                await ItemFuncs.ActualizarEquivalenciaAsync(det.InfoEquivalente, context1);
            }
        }
        internal static async Task AsignarConceptosImpuestosAsync(InformeRecepcionFactECompra info, InformeRecepcionFacECompraDetalle det, DapperContext context1)
        {
            // Iterates over a snapshot of the tax list. A tax whose concept cannot be resolved
            // (null) gets 0.
            foreach (var impuesto in det.Impuestos.ToList())
            {
                impuesto.NumIdConceptoImpuesto = await impuesto.ObtenerConceptoAsync(context1) ?? 0;
            }
        }
        // State the steps below share by reference with the method that runs them.
        private struct EstadoCompraScope { public InformeRecepcionFactECompra informeCompra; public bool justHeader; }
        /// <summary>
        /// Holds the order document whose auxiliary order header gets default dates.
        /// </summary>
        private struct FechasPedidoScope { public Engine.EngineDocument doc; }
        /// <summary>
        /// Holds the single reference time that every traffic-light comparison uses.
        /// </summary>
        private struct SemaforoScope { public DateTime ahora; }
        /// <summary>
        /// Holds the occupancy parameters; IdTercero decides whether a contract filter is added.
        /// </summary>
        private struct FiltroReservaScope { public EvvaRex.Modelos.Shared.Demanda.OcupacionRentaActivosParms parms; }
        /// <summary>
        /// Also holds incluirFiltroItem, which chooses between the per-item and the general
        /// consolidation query.
        /// </summary>
        private struct DisponibilidadScope { public EvvaRex.Modelos.Shared.Demanda.OcupacionRentaActivosParms parms; public bool incluirFiltroItem; }

        /// <summary>
        /// Result is true when only the header is checked, or when no detail line has a tax with
        /// inconsistencies. The loop stops at the first detail that has one, and an empty detail
        /// list also gives true.
        /// </summary>
        private static bool ImpuestosSinInconsistencias(ref EstadoCompraScope a)
        {
            bool allNotHaveErrors = true;
            if (a.justHeader == false)
            {
                foreach (InformeRecepcionFacECompraDetalle detalle in a.informeCompra.Detalle)
                {
                    allNotHaveErrors = detalle.Impuestos.Where(y => y.EstadoValidar.TieneInconsistencias).Count() == 0;
                    if (!allNotHaveErrors)
                    {
                        break;
                    }
                }
            }
            return allNotHaveErrors;
        }
        /// <summary>
        /// Unlike the tax check, a null or empty detail list gives false here unless only the
        /// header is checked. An invoice with no lines is therefore never treated as clean.
        /// </summary>
        private static bool DetallesSinInconsistencias(ref EstadoCompraScope a)
        {
            if (a.justHeader)
                return true;
            return a.informeCompra.Detalle != null && a.informeCompra.Detalle.Count() > 0 && a.informeCompra.Detalle.Where(x => x.EstadoValidar.TieneInconsistencias).Count() == 0;
        }
        /// <summary>
        /// Fills only the dates that are unset and leaves those the user entered untouched. The
        /// local clock is used, not server time.
        /// </summary>
        private static void InicializarFechasPedido(ref FechasPedidoScope a)
        {
            DateTime ahora = DateTime.Now;
            if (!a.doc.HeaderAuxPedidos.DatFechaInicioEvento.HasValue)
                a.doc.HeaderAuxPedidos.DatFechaInicioEvento = ahora;
            if (!a.doc.HeaderAuxPedidos.DatFechaFinEvento.HasValue)
                a.doc.HeaderAuxPedidos.DatFechaFinEvento = ahora;
            // The delivery date is not nullable, so "unset" means the DateTime default value.
            if (a.doc.HeaderAuxPedidos.DatFechaEntrega == default(DateTime))
                a.doc.HeaderAuxPedidos.DatFechaEntrega = ahora;
            // Pickup defaults to one day after now, so the new reservation spans one day.
            if (!a.doc.HeaderAuxPedidos.DatFehaRecogida.HasValue)
                a.doc.HeaderAuxPedidos.DatFehaRecogida = ahora.AddDays(1);
        }
        /// <summary>
        /// Returns a color resource key. A date strictly before the scope's time is an alert; a
        /// date equal to it is still normal.
        /// </summary>
        private static string ColorSemaforo(DateTime fechaesperada, ref SemaforoScope a)
        {
            if (fechaesperada < a.ahora)
                return "PN_ColorAlertaGrave";
            else
                return "PN_AsentoPrincipal2";
        }
        #region items de la reservacion usada para el semaforo. 

        /// <summary>
        /// Lists the distinct asset items behind the rental concepts on order lines. It has no
        /// WHERE or ORDER BY of its own; SqlFiltroReservacion refers to its aliases EncGeneral and
        /// EvvaRex_DemandaFlujoDealle, and SqlOrdenItemsReservacion orders by itm.
        /// </summary>
        internal static string SqlItemsReservacion()
        {
            string sql = @"
                    SELECT distinct itm.*
                    FROM dbo.Merlin_MovimientoDocumentos_Pedidos_Enc AS EncPedido INNER JOIN
                        dbo.Merlin_MovimientoDocumentosFacturacion_Enc AS EncGeneral ON EncPedido.StrIdDocumento = EncGeneral.StrIdDocumento INNER JOIN
                        dbo.Merlin_Movimientos_Pedidos AS Detalle ON EncPedido.StrIdDocumento = Detalle.StrIdDocumento INNER JOIN
                        dbo.Merlin_ConceptosFacturacion AS ConceptoAlquiler ON Detalle.NumIdConcepto = ConceptoAlquiler.NumIdConcepto INNER JOIN
                        dbo.Merlin_Contratos ON EncGeneral.NumIdContrato = dbo.Merlin_Contratos.NumIdContrato AND EncGeneral.NumIdContrato = dbo.Merlin_Contratos.NumIdContrato INNER JOIN
                        dbo.EvvaRex_DemandaFlujoDealle ON EncPedido.IdFlujoDetalle = dbo.EvvaRex_DemandaFlujoDealle.Id LEFT OUTER JOIN
                        dbo.Merlin_ConceptosFacturacion AS ConceptoActivo ON ConceptoAlquiler.NumIdConceptoActivo = ConceptoActivo.NumIdConcepto LEFT OUTER JOIN
                        dbo.Merlin_Movimientos_Pedidos_CitasRelacionadas AS Citas ON Detalle.NumIdTransaccion = Citas.NumIdtransaccion
                        left outer join Merlin_ConceptosFacturacion as itm on ConceptoAlquiler.NumIdConceptoActivo = itm.NumIdConcepto";
            return sql;
        }
        private static string SqlFiltroReservacion(ref FiltroReservaScope a)
        {
            string where1 = "WHERE (dbo.EvvaRex_DemandaFlujoDealle.BitAfectaDisponibleRentaActivo = 1)";
            string where2 = a.parms.IdTercero == 0 ? "" : " and EncGeneral.NumIdContrato=@NumIdContrato";

            // The four BETWEEN tests together match any reservation whose delivery-to-pickup span
            // overlaps the requested span. For example, a request for days 3 to 6 matches a
            // reservation for days 5 to 9 through the second test, and matches one for days 1 to
            // 10 through the first.
            string where3 = @" and 
                    ( 
                    	(@p_DatFechaEntregaIni	between DatFechaEntrega			and DatFehaRecogida		) or 
                    	(@p_DatFechaRecogida	between DatFechaEntrega			and DatFehaRecogida		) or 
                    	(DatFechaEntrega		between	@p_DatFechaEntregaIni	and @p_DatFechaRecogida	) or 
                    	(DatFehaRecogida		between @p_DatFechaEntregaIni	and @p_DatFechaRecogida	) 
                    )";
                    return @$"
                    {where1}
                    {where2}
                    {where3}";
        }
        internal static string SqlOrdenItemsReservacion()
        {
            string docSeleccionados = @$"order by itm.StrDescripcionConcepto";
            return docSeleccionados;
        }
        private static string SqlDocumentosSeleccionados(ref DisponibilidadScope a)
        {
            // Must run first, because both consolidation queries join to the
            // #DocumentosSeleccionados table it creates. Here the contract id is written into the
            // text as a literal, and only when it is non-zero, while the dates come from
            // @StartDate and @EndDate, using the same overlap rule as SqlFiltroReservacion.
            string docSeleccionados = @$"select ped.StrIdDocumento 
    into #DocumentosSeleccionados 
    from Merlin_MovimientoDocumentos_Pedidos_Enc as ped 
        left outer join EvvaRex_DemandaFlujoDealle as flj with(nolock) on ped.IdFlujoDetalle = flj.Id 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc with(nolock) on ped.StrIdDocumento = enc.StrIdDocumento 
    where flj.BitAfectaDisponibleRentaActivo = 1 
{(a.parms.IdTercero != 0 ? $"        and enc.NumIdContrato = {a.parms.IdTercero} \n" : "")}        and 
            ( 
                (@StartDate between DatFechaEntrega and DatFehaRecogida) or 
                (@EndDate between DatFechaEntrega and DatFehaRecogida) or 
                (DatFechaEntrega between @StartDate and @EndDate) or 
                (DatFehaRecogida between @StartDate and @EndDate) 
            ) 
";
            return docSeleccionados;
        }
        private static string SqlConsolidado(ref DisponibilidadScope a)
        {
            // Both branches create #Consolidado with the same columns, so code that reads it does
            // not depend on which one ran.
            return a.incluirFiltroItem ? SqlConsolidadoPorItem() : SqlConsolidadoGeneral();
        }
        internal static string SqlConsolidadoPorItem()
        {
            // For each selected order and concept, this nets the ordered quantity against
            // quantities on documents linked with reference type 2, which count as negative. For
            // example, 10 ordered minus 4 on a linked document gives 6. Every part is limited to
            // concepts whose asset is @IdItem.
            string sql = @"select StrIdDocumento, NumIdConcepto, SUM(NumCantidad) as NumCantidad 
    into #Consolidado 
from 
( 
    select 
        ped.StrIdDocumento , 
        det.NumIdConcepto , 
        det.NumCantidad 
    from Merlin_MovimientoDocumentos_Pedidos_Enc as ped 
        inner join #DocumentosSeleccionados as sel on sel.StrIdDocumento = ped.StrIdDocumento 
        left outer join Merlin_Movimientos_Pedidos as det on det.StrIdDocumento = ped.StrIdDocumento 
        left outer join Merlin_ConceptosFacturacion as itm on det.NumIdConcepto = itm.NumIdConcepto 
        left outer join EvvaRex_DemandaFlujoDealle as flj on ped.IdFlujoDetalle = flj.Id 
    where flj.BitAfectaDisponibleRentaActivo = 1 
        and itm.Bit_AF_Alquiler = 1 
        and itm.NumIdConceptoActivo = @IdItem 
    union all 
    SELECT ref.DocumentoQuereferencia, rem.NumIdConcepto, rem.NumCantidad * -1 
    FROM 
        Merlin_Movimientos_Novedades AS rem INNER JOIN 
        EvvaRex_DocumentosReferenciados AS ref ON ref.DocumentoReferenciado = rem.StrIdDocumento 
        inner join #DocumentosSeleccionados as sel on ref.DocumentoQueReferencia = sel.StrIdDocumento 
        left outer join Merlin_ConceptosFacturacion as itm on rem.NumIdConcepto = itm.NumIdConcepto 
    where ref.IdTipoReferencia = 2 
        and itm.NumIdConceptoActivo = @Iditem 
    union all 
    SELECT ref.DocumentoQuereferencia, fac.NumIdConcepto, fac.NumCantidad * -1 
    FROM 
        Merlin_Movimientos AS fac INNER JOIN 
        EvvaRex_DocumentosReferenciados AS ref ON ref.DocumentoReferenciado = fac.StrIdDocumento 
        inner join #DocumentosSeleccionados as sel on ref.DocumentoQueReferencia = sel.StrIdDocumento 
        left outer join Merlin_ConceptosFacturacion as itm on fac.NumIdConcepto = itm.NumIdConcepto 
    where ref.IdTipoReferencia = 2 
            and itm.NumIdConceptoActivo = @Iditem 
) as t 
group by StrIdDocumento, NumIdConcepto 
order by StrIdDocumento 
";
            return sql;
        }
        internal static string SqlConsolidadoGeneral()
        {
            // Same netting as the per-item query but with no item filter. Here the linked-document
            // rows are not limited to rental concepts, unlike the order rows.
            string sql = @"select StrIdDocumento, NumIdConcepto, SUM(NumCantidad) as NumCantidad 
    into #Consolidado 
    from 
        ( 
            select 
                ped.StrIdDocumento , 
                det.NumIdConcepto , 
                det.NumCantidad 
                    from Merlin_MovimientoDocumentos_Pedidos_Enc as ped 
                        inner join #DocumentosSeleccionados as sel on sel.StrIdDocumento = ped.StrIdDocumento 
                        left outer join Merlin_Movimientos_Pedidos as det on det.StrIdDocumento = ped.StrIdDocumento 
                        left outer join Merlin_ConceptosFacturacion as itm on det.NumIdConcepto = itm.NumIdConcepto 
                        left outer join EvvaRex_DemandaFlujoDealle as flj on ped.IdFlujoDetalle = flj.Id 
            where flj.BitAfectaDisponibleRentaActivo = 1 
                and itm.Bit_AF_Alquiler = 1 
            union all 
            SELECT ref.DocumentoQuereferencia, rem.NumIdConcepto, rem.NumCantidad * -1 
            FROM Merlin_Movimientos_Novedades AS rem INNER JOIN 
                EvvaRex_DocumentosReferenciados AS ref ON ref.DocumentoReferenciado = rem.StrIdDocumento 
                inner join #DocumentosSeleccionados as sel on ref.DocumentoQueReferencia = sel.StrIdDocumento 
            where ref.IdTipoReferencia = 2 
            union all 
            SELECT ref.DocumentoQuereferencia, fac.NumIdConcepto, fac.NumCantidad * -1 
            FROM Merlin_Movimientos AS fac INNER JOIN 
                EvvaRex_DocumentosReferenciados AS ref ON ref.DocumentoReferenciado = fac.StrIdDocumento 
                inner join #DocumentosSeleccionados as sel on ref.DocumentoQueReferencia = sel.StrIdDocumento 
            where ref.IdTipoReferencia = 2 
        ) as t 
        group by StrIdDocumento, NumIdConcepto 
        order by StrIdDocumento 
";
            return sql;
        }
        #endregion
    }
}

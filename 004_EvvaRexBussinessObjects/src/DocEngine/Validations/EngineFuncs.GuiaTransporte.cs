/*
 * Static helpers on EngineFuncs for transport-guide documents and for the tax arithmetic of detail
 * lines. Guide lookups run queries on a clone of the caller's DapperContext and go from orders to
 * their remission, and from there to the guide line and its document header. A loaded guide has
 * each line's remission header, contract and customs agency filled in; the export-report builder
 * reads these through the contract's geo code. Validation and adding orders switch document events
 * off and back on around their changes. Tax calculation builds one InfoCalculoImpuesto per line,
 * applies discounts first, then dispatches each of the item's taxes by type before totalling.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Demanda;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.BussinessObjects.Security;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Common.Extensions;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Pos;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Controles.Shared;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
namespace EvvaRex.BussinessObjects.DocEngine.Validations;

public static partial class EngineFuncs
{
    private static XmlNamespaceManager GetInvoiceNsManager(XmlDocument faceDoc)
    {
        // The manager shares the document's NameTable, so prefixed XPath queries on that document
        // resolve the cac and cbc prefixes to their namespaces.
        var nsMgr = new XmlNamespaceManager(faceDoc.NameTable);
        nsMgr.AddNamespace(Xmlns.cac.Prefix, Xmlns.cac.NSpace);
        nsMgr.AddNamespace(Xmlns.cbc.Prefix, Xmlns.cbc.NSpace);

        return nsMgr;
    }

    public static async Task VerificarBodegaPredeterminadaEmpresa(DapperContext context)
    {
        // Clearing first makes the parameter read below come from storage rather than from a stale
        // cache entry.
        Cache.CleanCache(context);
        decimal? idBodegaPredeterminada = await Cache.GetParmAsync<decimal?>("IntIdbodegaEmpresa", context);
        if (idBodegaPredeterminada.HasValue)
        {
            var bodegaPredeterminada = await Cache.GetAsync<Merlin_INV_Bodegas>(idBodegaPredeterminada.Value, context);
            // A parameter that points to a warehouse that no longer exists is cleared, so later
            // reads of the default warehouse get null.
            if (bodegaPredeterminada == null)
            {
                await Cache.UpdateParmAsync("IntIdbodegaEmpresa", null, context);
            }
        }
        // Cleared again so the updated parameter is re-read on the next request.
        Cache.CleanCache(context);
    }

    /// <summary>
    /// Suponiendo que todos los pedidos están asociados a un único documento de guía de transporte, retorna el encabezado del documento en cuestión
    /// </summary>
    /// <param name="pedidos"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static async Task<Merlin_MovimientoDocumentosFacturacion_Enc> GetGuiaAsociadaAPedidosAsync(List<string> pedidos, DapperContext context)
    {
        // Stays null when the list is empty or no order has a guide line; the first order that has
        // one decides the guide, and the remaining orders are not checked.
        Merlin_MovimientoDocumentosFacturacion_Enc doc = null;
        using (DapperContext dpCx = context.Clone())
        {
            Merlin_Movimientos_GuiaTpte guia = null;
            foreach (var p in pedidos)
            {
                guia = await GetGuiaTransporteAsociadaAPedidoAsync(p, dpCx);
                if (guia != null)
                    break;
            }

            if (guia != null)
            {
                // The guide line only carries the guide's document id, so the header is loaded in
                // a second query on the same cloned context.
                doc = await GetDocHeaderByIdAsync(guia.StrIdDocumentoGuiaTpte, dpCx);
            }
        }
        return doc;
    }
    /// <summary>
    /// Retorna el encabezado de la guía con la información del cliente
    /// </summary>
    /// <param name="idDoc"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static async Task<EngineDocument> GetGuiaAsync(string idDoc, DapperContext context)
    {
        // The stored header supplies the contract used as third party; the overload below then
        // reloads the full document.
        var doc = await GetDocHeaderByIdAsync(idDoc, context);
        return await GetGuiaAsync(doc.NumIdContrato, idDoc, context);
    }

    /// <summary>
    /// Retorna el encabezado de la guía con la información del cliente también del agente aduanero
    /// </summary>
    /// <param name="idTercero"></param>
    /// <param name="idDoc"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static async Task<EngineDocument> GetGuiaAsync(decimal idTercero, string idDoc, DapperContext context)
    {
        // The definition is built fresh on each call and gets its third party before a new
        // document is created from it.
        var docDef = GetDocDefinitionGuiaTransporteExportaciones();
        docDef.Config.IdTercero = idTercero;
        // A null id means a new, empty guide; any other id loads the stored guide with its data.
        var doc = idDoc == null ? await GetNuevaGuiaAsync() : await GetGuiaExistenteAsync();
        // Runs for new and existing guides alike, so callers always get lines with their
        // remission, contract and agency loaded.
        await RefreshDatosDetalleGuia(doc);
        return doc;

        async Task<EngineDocument> GetNuevaGuiaAsync()
        {
            return await GetDocNuevoAsync(docDef, context);
        }

        async Task<EngineDocument> GetGuiaExistenteAsync()
        {
            return await GetDocDefinitionConDataPorIdAsync(idDoc, context);
        }
    }

    public static async Task<List<string>> GetDocumentosCausacionPedidos(List<string> idPedidos, DapperContext context)
    {
        using (DapperContext dpCx = context.Clone())
        {
            string cmd = @"select StrIdDocumentoRemision
                               from Merlin_MovimientoDocumentos_Pedidos_Enc
                               where StrIdDocumento in @IdPedidos ";
            // Dapper expands the list into one parameter per id for the IN clause; the result
            // holds one remission id per matching order row.
            return (await dpCx.QueryAsync<string>(cmd, new { IdPedidos = idPedidos })).ToList();
        }
    }

    /// <summary>
    /// Retorna el id del próximo elemento de la tabla que soporta los detalles de la guía
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public static async Task<int> GetIdDetalleGuia(DapperContext context)
    {
        using (DapperContext dpCx = context.Clone())
        {
            // Next id is the current maximum plus one; on an empty table the default 0 gives 1.
            // Two callers reading at the same time get the same value.
            return await dpCx.SelectMax<Merlin_Movimientos_GuiaTpte>(x => x.NumIdTransaccion).FirstOrDefaultAsync<int>() + 1;
        }
    }

    private static async Task RefreshDatosDetalleGuia(EngineDocument doc)
    {
        foreach (Merlin_Movimientos_GuiaTpte item in doc.DetailGuiaEmpaque)
        {
            // Each line's remission header is reloaded, overwriting any value already on the line;
            // the next line reads its contract, so the header must be found.
            item.Merlin_MovimientoDocumentosFacturacion_Remision = await GetDocHeaderByIdAsync(item.StrIdDocumentoRemision, doc.Context);
            item.Merlin_MovimientoDocumentosFacturacion_Remision.Merlin_Contratos = await TerceroFuncs.GetByIdAsync(item.Merlin_MovimientoDocumentosFacturacion_Remision.NumIdContrato, doc.Context);
            // The customs agency is optional: a null or zero id leaves the navigation property as
            // it is.
            if (!item.NumIdTerceroAgencia.IsZeroOrNull())
            {
                item.Merlin_ContratosAgenciaAduanera = await TerceroFuncs.GetByIdAsync((decimal)item.NumIdTerceroAgencia, doc.Context);
            }
        }
    }

    public static async Task<Merlin_Movimientos_GuiaTpte> GetGuiaTransporteAsociadaAPedidoAsync(string idPedido, DapperContext context)
    {
        using (DapperContext dpCx = context.Clone())
        {
            // The WHERE on the joined order restricts results to guide lines whose remission is
            // the one recorded on that order; TOP 1 with no ORDER BY returns any one of them.
            var cmd = @"select top 1 g.*
                               from Merlin_Movimientos_GuiaTpte as g
                                   left outer join Merlin_MovimientoDocumentos_Pedidos_Enc as p on g.StrIdDocumentoRemision = p.StrIdDocumentoRemision
                               where p.StrIdDocumento = @IdPedido ";
            return (await dpCx.QueryAsync<Merlin_Movimientos_GuiaTpte>(cmd, new { IdPedido = idPedido })).FirstOrDefault();
        }
    }

    /// <summary>
    /// Añade una remisión al documento de la guía de transporte
    /// </summary>
    /// <param name="doc"></param>
    /// <param name="pedido"></param>
    /// <param name="modo"></param>
    /// <returns></returns>
    public async static Task AddDocumentToGuiaAsync(EngineDocument doc, string pedido, ModoProcesamiento modo = ModoProcesamiento.Automatico)
    {
        // Events are off while the row is added, so handlers do not fire on a half-built line; the
        // finally block turns them back on even when a step throws.
        await doc.DisableAllEventsAsync();
        try
        {
            // Looks the order up by its StrIdDocumento in the orders table and appends it to the
            // document's collection.
            await doc.AddNewItemToCollectionAsync(pedido, "Merlin_MovimientoDocumentos_Pedidos_Enc", "StrIdDocumento");
            // Loads the item collection of the collection's current item before the mini detail is
            // rebuilt from it.
            await doc.DetailPedidosEmpaque.CurrentItem.RefreshCollectionsAsync("Itms");
            doc.RefreshMiniDetail();
            doc.SetModifiedData();
            // Only these three modes run the validation that reports to the screen; any other mode
            // adds the order without validating.
            if (modo == ModoProcesamiento.Automatico || modo == ModoProcesamiento.Catalogo || modo == ModoProcesamiento.CatalogoApp)
            {
                await doc.EjecutarValidacionConInformacionPorPantallaAsync();
            }
        }
        catch (Exception ex)
        {
            throw;
        }
        finally
        {
            await doc.EnableAllEventsAsync();
        }
    }

    public static async Task ValidarDetalleComunGuiaTransporte(EngineDocument doc)
    {
        // Events stay off while lines are validated and their values adjusted, so assignments
        // below do not set off handlers one by one.
        await doc.DisableAllEventsAsync();
        await ValidarModeloGuiaDetalleAsync(doc);
        // A null Aplica_AT counts as false, leaving the export values untouched.
        if (doc.Header.Aplica_AT.GetValueOrDefault())
        {
            AjustarValoresDeclaracionExportacion(doc);
        }
        await doc.EnableAllEventsAsync();
    }

    /// <summary>
    /// Each line of the guide must name the remission it carries, and that remission must exist; a
    /// line's error is shown on the header too.
    /// </summary>
    static async Task ValidarModeloGuiaDetalleAsync(EngineDocument doc)
    {
        foreach (Merlin_Movimientos_GuiaTpte item in doc.DetailGuiaEmpaque)
        {
            // The error is removed first so a line that has since been corrected no longer carries
            // it.
            item.EstadoValidar.RemoveError(Errors.LOGISTICA_DetalleGuiaNoEsValido);
            // The remission header is loaded only when the line has an id and no cached header;
            // the ??= keeps the loaded header on the line for later use.
            bool sinRemision = item.StrIdDocumentoRemision.IsNullOrEmptyOrWhiteSpace()
                || (item.Merlin_MovimientoDocumentosFacturacion_Remision ??= await GetDocHeaderByIdAsync(item.StrIdDocumentoRemision, doc.Context)) == null;
            item.EstadoValidar.HandleError(sinRemision, Errors.LOGISTICA_DetalleGuiaNoEsValido, [nameof(item.StrIdDocumentoRemision)]);
            // Copies the line's state into the header, so one bad line marks the whole document.
            doc.Header.EstadoValidar.JoinSimple(item);
        }
    }

    /// <summary>
    /// The export declaration is made in the foreign currency: each line's value in the transaction
    /// currency is its local value over the document's exchange rate (documents in local currency,
    /// rate 1 or less, are left as they are).
    /// </summary>
    static void AjustarValoresDeclaracionExportacion(EngineDocument doc)
    {
        if (doc.Header.NumValorTrm <= decimal.One)
            return;
        foreach (var det in doc.Detail)
            det.NumValorMonedaTrans = det.NumValor / doc.Header.NumValorTrm;
        // Queues the changed column so the screen refreshes that value on every detail line.
        doc.AddToRefreshAndUpdateDetailList(nameof(IDetalleMovimiento.NumValorMonedaTrans));
    }

    public static async Task ConfirmarGuiaAsync(EngineDocument doc)
    {
        using (DapperContext dpCx = doc.Context.Clone())
        {
            await ConfirmarDocumento(doc, true);
            // Orders are closed only when confirmation left the header without inconsistencies; a
            // failed confirmation leaves them open.
            if (!doc.Header.EstadoValidar.TieneInconsistencias)
            {
                await CerrarPedidos(doc);
            }
        }

    }



    private static async Task CerrarPedidos(EngineDocument doc)
    {
        using (DapperContext dpCx = doc.Context.Clone())
        {
            foreach (Merlin_Movimientos_GuiaTpte item in doc.DetailGuiaEmpaque)
            {
                // Finds the order that points to this line's remission; when none does, ped is
                // null and is passed on as is.
                var ped = await dpCx.Select<Merlin_MovimientoDocumentos_Pedidos_Enc>()
                    .WithNoLock()
                    .Where(x => x.StrIdDocumentoRemision == item.StrIdDocumentoRemision)
                    .FirstOrDefaultAsync();
                // The close action runs once per guide line, so lines sharing a remission close
                // the same order again.
                await DemandaFuncs.EjecutarAccionAsync(Acciones.CerrarPedidos, ped, null, dpCx);
            }
        }
    }

    /// <summary>
    /// Retorna toda la informacion generada para los reportes de exportación
    /// </summary>
    /// <param name="doc"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static async Task<ReportHolder> GetDocumentosExportacion(EngineDocument doc, DapperContext context)
    {
        // The reports are shown to the user; their order in the list follows the calls below.
        ReportHolder holder = new("Imprimir", PrintProccessMode.MostrarUsuario)
        {
            Reports = []
        };

        // Every step appends to the same holder, so moving a call moves its reports in the output.
        await AgregarReportesComerciales();
        await AgregarRotulosContenedores();
        await AgregarBingEmpaque();
        await AgregarListaRemisionesBulto();
        await AgregarListaRemisionesEmpaque();
        await AgregarControlFitosanitario();
        await AgregarReportesInternos();

        return holder;

        async Task AgregarReportesComerciales()
        {
            var infoFacturas = doc.DetailGuiaEmpaque.Select(x => x.StrIdDocumentoRemision).ToList();
            var reportsInvoice = await GetReportesInvoiceExportaciones(infoFacturas, context);
            holder.Reports.AddRange(reportsInvoice.Reports);


        }

        async Task AgregarRotulosContenedores()
        {
            // The geo checks here and below need each line's remission and contract loaded, as
            // GetGuiaAsync does through RefreshDatosDetalleGuia.
            if (doc.DetailGuiaEmpaque.Any(x => x.Merlin_MovimientoDocumentosFacturacion_Remision.Merlin_Contratos.StrCodigoGeo.StartsWith("75")))
            {
                // The guide's own contract and document id are used, not those of the remission
                // that matched.
                await holder.AddLabelsReport(doc.Header.NumIdContrato, doc.Header.StrIdDocumento, context); // Rotulos Contenedor
            }
        }

        async Task AgregarBingEmpaque()
        {
            if (doc.DetailGuiaEmpaque.Any(x => x.Merlin_MovimientoDocumentosFacturacion_Remision.Merlin_Contratos.StrCodigoGeo.StartsWith("UA")))
            {
                await holder.AddLabelsReport(doc.Header.NumIdContrato, doc.Header.StrIdDocumento, context);
            }
        }

        async Task AgregarListaRemisionesBulto()
        {
            if (doc.DetailGuiaEmpaque.Any(x => x.Merlin_MovimientoDocumentosFacturacion_Remision.Merlin_Contratos.StrCodigoGeo.StartsWith("76")))
            {
                // The view name selects which list is built; the next step uses the same prefix
                // check with a different view.
                ReportHolder holderListaRemisiones = await GetReporteListaRemisionesAsync("info_lista_remisiones_go_bulk", doc, context); // Lista Remisiones Bulto
                holder.Reports.AddRange(holderListaRemisiones.Reports);
            }
        }

        async Task AgregarListaRemisionesEmpaque()
        {
            if (doc.DetailGuiaEmpaque.Any(x => x.Merlin_MovimientoDocumentosFacturacion_Remision.Merlin_Contratos.StrCodigoGeo.StartsWith("76")))
            {
                ReportHolder holderListaRemisiones = await GetReporteListaRemisionesAsync("info_lista_remisiones_go_contenedor", doc, context); // Lista Remisiones empaque
                holder.Reports.AddRange(holderListaRemisiones.Reports);
            }
        }

        async Task AgregarControlFitosanitario()
        {
            if (doc.DetailGuiaEmpaque.Any(x => x.Merlin_MovimientoDocumentosFacturacion_Remision.Merlin_Contratos.StrCodigoGeo.StartsWith("76")))
            {
                ReportHolder holderControlFito = await GetReporteControlFitosanitarioAsync(doc, context);  // Control Fitosanitario
                holder.Reports.AddRange(holderControlFito.Reports);
            }
        }

        async Task AgregarReportesInternos()
        {
            // One id per guide line, in line order, so a remission on two lines is passed twice.
            var infoRemisiones = doc.DetailGuiaEmpaque.Select(x => x.StrIdDocumentoRemision).ToList();
            var reportsRemisiones = await GetReporteRemisionesAsync(infoRemisiones, context);
            holder.Reports.AddRange(reportsRemisiones.Reports);
        }

    }

    public static async Task AddLabelsReport(this ReportHolder holder, decimal idTercero, string idDocumento, DapperContext context) // Rotulos Contenedor
    {
        (await holder.AddGenericReport(ReportesEmpresa.Rotulo_Contenedores, idTercero, context)).AddParameter(ParmsAllowed.ToEmail, idDocumento);
    }

    public static async Task<AsyncObservableCollection<Merin_vw_GuiaTpte_Labels>> GetListaEtiquetasAsync(List<string> Remisiones, DapperContext context, ModoProcesamiento modo = ModoProcesamiento.Automatico)
    {
        var Lista = new List<Merin_vw_GuiaTpte_Labels>();

        using (DapperContext dpCx = context.Clone())
        {
            // Se inicializa una colección vacía de tipo Merin_vw_GuiaTpte_Labels
            var ListaFinal = new AsyncObservableCollection<Merin_vw_GuiaTpte_Labels>();


            // One query per remission, collecting only label rows with no document id; results
            // keep the order of the input list, and an empty list gives an empty collection.
            foreach (var item in Remisiones)
            {
                Lista.AddRange(await context.Select<Merin_vw_GuiaTpte_Labels>()
                                                .Where(x => x.StrIdDocumentoRemision == item && x.StrIdDocumento == null)
                                                .QueryAsync());
            }

            // Se asigna la colección final con todos los elementos recopilados
            ListaFinal = [.. Lista];

            // Devolvemos la lista final
            return ListaFinal;
        }
    }



    #region Calculadora de impuestos

    public static decimal CantidadFacturable(EngineDocument doc, IDetalleMovimiento det)
    {
        // Example: 10 units with 2 given as gifts gives 8 billable units.
        return det.NumCantidad - det.NumCantidadObsequio;
    }

    public async static Task<decimal> CantidadBaseCalculoImpuesto(EngineDocument doc, IDetalleMovimiento det)
    {
        // When the parameter is set, gifts are left out of the tax base (8 in the example above);
        // otherwise the whole quantity, 10, is taxed.
        bool noCalcularImpuestosSobreObsequios = await Cache.GetParmAsync<bool>("BitNoCalcularImpuestosSobreObsequios", doc.Context);
        if (noCalcularImpuestosSobreObsequios)
            return CantidadFacturable(doc, det);
        else
            return det.NumCantidad;
    }


    public static async Task CalcularImpuestosYTotalizarRegistro(EngineDocument doc, IDetalleMovimiento detalle)
    {
        // Lines with no billing concept, a zero concept id, or a pending database operation are
        // left untouched.
        if (detalle.Merlin_ConceptosFacturacion == null || detalle.NumIdConcepto == 0 || detalle.PerformingDbOperation)
        {
            return;
        }

        // Imported lines keep the values they came with.
        if (detalle.Importado)
            return;

        // Only return credit-note lines are recalculated here; other lines leave this method
        // unchanged.
        if (EsUnaNotaCreditoPorDevolucion(doc, detalle))
        {
            // A positive quantity is recalculated with its taxes; zero or less keeps only the
            // discounted value and drops every tax.
            if (detalle.NumCantidad > 0)
                await CalcularTotalRegistroConDevolucion();
            else
                await TotalizarRegistroSinImpuestos();
        }

        // A returned line carries the taxes of its item, computed as for the invoice it returns.
        async Task CalcularTotalRegistroConDevolucion()
        {
            var info = await GetInfoCalculoImpuesto(doc, detalle);
            // Discounts go first because each tax reads the discounted ValorBaseCalculo left by
            // this step.
            await ProcesarRegistroSinImpuestos(info);
            foreach (var impuesto in await GetImpuestosPorItemAsync(doc, detalle))
            {
                if (!await SePuedeCalcular(info, impuesto)) continue;
                // The per-type calculators read the tax to apply from ImpuestoActual, so it must
                // be set before dispatching.
                info.ImpuestoActual = impuesto;
                await ProcesarImpuesto(info);
            }
            await TotalizarRegistro(info);
        }

        // A line with nothing returned keeps no taxes.
        async Task TotalizarRegistroSinImpuestos()
        {
            var info = await GetInfoCalculoImpuesto(doc, detalle);
            await ProcesarRegistroSinImpuestos(info);
            // Iterates a copy because RemoveImpuesto changes the collection being walked.
            foreach (var impuesto in detalle.Impuestos.ToList())
                detalle.RemoveImpuesto(impuesto);
            await TotalizarRegistro(info);
        }
    }

    private async static Task<InfoCalculoImpuesto> GetInfoCalculoImpuesto(EngineDocument doc, IDetalleMovimiento detalle)
    {
        bool noCalcularImpuestosSobreObsequios = await Cache.GetParmAsync<bool>("BitNoCalcularImpuestosSobreObsequios", doc.Context);
        // Lines without rental periods use a factor of 1. Example: 10 units, 2 gifts, 3 periods
        // gives a billable 24 and a tax base of 24 or 30 depending on the parameter.
        decimal factorAjusteAlquiler = detalle.NumCantidadPeriodosAlquiler ?? decimal.One;
        var infoCalculo = new InfoCalculoImpuesto()
        {
            Document = doc,
            Detalle = detalle,
            CantidadFacturable = (detalle.NumCantidad - detalle.NumCantidadObsequio) * factorAjusteAlquiler,
            CantidadBaseCalculoImpuesto = noCalcularImpuestosSobreObsequios
                                        ? (detalle.NumCantidad - detalle.NumCantidadObsequio) * factorAjusteAlquiler
                                        : detalle.NumCantidad * factorAjusteAlquiler,
            Modo = (ModoCalculoImpuesto)doc.Header.Merlin_Modulos.DocMgr_ModoImpuestosVentasCompras
        };

        // A line with no typed price gets zero for both bases.
        infoCalculo.ValorBaseOriginal = detalle.NumValorFacturacionDigitado.GetValueOrDefault() * infoCalculo.CantidadFacturable;
        infoCalculo.ValorBaseCalculo = detalle.NumValorFacturacionDigitado.GetValueOrDefault() * infoCalculo.CantidadBaseCalculoImpuesto;
        // The price-list entry is fetched only when the line does not already hold one;
        // ImpuestoIncluidoEnElPrecio reads it right after.
        infoCalculo.Detalle.Merlin_ListaPreciosdetalle = infoCalculo.Detalle.Merlin_ListaPreciosdetalle ?? await GetPrecioByIdAsync(infoCalculo.Detalle.NumIdprecio, doc.Context);
        infoCalculo.ImpuestoIncluidoEnElPrecio = ImpuestoIncluidoEnElPrecio(doc, infoCalculo, doc.TipoImpuestoPorcentaje, infoCalculo.Detalle.NumPorcentajeImpoconsumo ?? 0, doc.TipoImpoconsumo);
        return infoCalculo;
    }

    /// <summary>
    /// Whether the line's price carries its taxes: purchases follow the supplier's invoice
    /// (BitProveedorFacturaImpuestosIncluidos), sales the line's price-list entry
    /// (BitImpuestosIncluidos). The kinds of the percentage and consumption taxes and the consumption
    /// rate of the line are those the price covers; a price holds all of them or none.
    /// </summary>
    private static bool ImpuestoIncluidoEnElPrecio<TPorcentaje, TImpoconsumo>(EngineDocument doc, InfoCalculoImpuesto info,
        TPorcentaje tipoImpuestoPorcentaje, decimal porcentajeImpoconsumo, TImpoconsumo tipoImpoconsumo)
        => info.Modo == ModoCalculoImpuesto.Compras
            ? doc.Header.BitProveedorFacturaImpuestosIncluidos
            : info.Detalle.Merlin_ListaPreciosdetalle?.BitImpuestosIncluidos == true;

    private partial class InfoCalculoImpuesto
    {
        /// <summary>The line's value on its billable quantity (gifts left out).</summary>
        public decimal ValorFacturable => ValorBaseOriginal;

        /// <summary>The value of the gifted units at the line's typed price; null when the line has no price.</summary>
        public decimal? ValorObsequio => Detalle.NumValorFacturacionDigitado * Detalle.NumCantidadObsequio * (Detalle.NumCantidadPeriodosAlquiler ?? decimal.One);
    }

    private async static Task ProcesarImpuesto(InfoCalculoImpuesto infoCalculo)
    {
        // Porcentaje, Impoconsumo and Retencion share the percentage calculation, and both
        // fixed-value kinds share the fixed one; any other type does nothing.
        switch ((TiposDeImpuestos)infoCalculo.ImpuestoActual.IntIdTipoImpuesto)
        {
            case TiposDeImpuestos.Porcentaje:
                await CalculoImpuestoPorcentaje(infoCalculo);
                break;

            case TiposDeImpuestos.AIU:
                await CalculoImpuestoAIU(infoCalculo);
                break;

            case TiposDeImpuestos.Impoconsumo:
                await CalculoImpuestoPorcentaje(infoCalculo);
                break;

            case TiposDeImpuestos.ImpoconsumoLicores:
                await CalculoImpuestoValorFijoLicores(infoCalculo);
                break;

            case TiposDeImpuestos.ValorFijo:
                await CalculoImpuestoValorFijo(infoCalculo);
                break;

            case TiposDeImpuestos.ValorFijoImpoconsumo:
                await CalculoImpuestoValorFijo(infoCalculo);
                break;

            case TiposDeImpuestos.Retencion:
                await CalculoImpuestoPorcentaje(infoCalculo);
                break;
        }
    }

    private static decimal GetTasaDescuentoTotal(InfoCalculoImpuesto info)
    {
        decimal tasaDescuentosRegistro = decimal.One - (info.Detalle.NumPorcentajeDescuento.GetValueOrDefault() / 100M);
        decimal tasaDescuentosPiePagina = decimal.One - (info.Document.Header.PorcentajeDescuentoPiePagina / 100M);
        // Discounts compound rather than add: 10% on the line and 5% at the foot give 1 - 0.90 ×
        // 0.95 = 0.145, that is 14.5% and not 15%.
        return decimal.One - (tasaDescuentosRegistro * tasaDescuentosPiePagina);
    }

    private async static Task ProcesarRegistroSinImpuestos(InfoCalculoImpuesto info)
    {
        decimal tmpTasaDescto = GetTasaDescuentoTotal(info);
        decimal baseDescuento = info.ValorBaseCalculo;
        // Example: base 1,000 at a rate of 0.145 gives a discount of 145 and a net of 855.
        decimal valorDescuento = baseDescuento * tmpTasaDescto;
        decimal tmpBase = baseDescuento - valorDescuento;

        // NumValor and ValorBaseCalculo keep the unrounded net; the stored discount, the gross
        // base and ValorBaseOriginal are rounded to the currency.
        info.Detalle.NumValor = tmpBase;
        info.ValorDescuento = valorDescuento;

        // Se hace después del cálcculo para elk manejo de redondeos
        info.Detalle.NumBaseDescuentoComercial = await AjustarAMoneda(info, baseDescuento);
        info.ValorBaseCalculo = tmpBase;
        info.Detalle.NumValorDescuentoComercial = await AjustarAMoneda(info, valorDescuento);
        info.ValorBaseOriginal = await AjustarAMoneda(info, tmpBase);
        // Later steps see the rounded discount, matching what is stored on the line.
        info.ValorDescuento = info.Detalle.NumValorDescuentoComercial;
    }

    /// <summary>
    /// Procesa el registro en el que se calculan los sub x de AIU
    /// </summary>
    /// <param name="info"></param>
    private async static Task CalculoImpuestoAIU(InfoCalculoImpuesto info)
    {
        // Si aplica la validación se calcula, si no se desaplica.
        IImpuestos impuesto = GetImpuestoDelRegistro(info);
        // The AIU columns are shown even when the tax ends up removed below.
        info.Document.MostrarAIU = true;
        info.Document.AddToRefreshHeaderList("MostrarAIU");
        // A zero or negative base takes the AIU tax off the line rather than computing it.
        if (info.ValorBaseCalculo > decimal.Zero)
        {
            // Defaults must be on the header before the split, because both split methods read the
            // header percentages and the included flag.
            await GetAIUPredeterminado(info);
            await AsignarTipoOperacionInvoice(info.Document);

            if (info.Document.Header.Aiu_IncluidoEnElPrecio.GetValueOrDefault())
            {
                CalculoAIU_Incluido_EnElPrecio(info, impuesto);
            }
            else
            {
                CalculoAIU_AIU_NoIncluidoEnElPrecio(info, impuesto);
            }
            info.Document.AddToRefreshAndUpdateDetailList("Aiu_A");
            info.Document.AddToRefreshAndUpdateDetailList("Aiu_I");
            info.Document.AddToRefreshAndUpdateDetailList("Aiu_U");
        }
        else
        {
            info.Detalle.RemoveImpuesto(impuesto);
        }
    }

    private static void CalculoAIU_Incluido_EnElPrecio(InfoCalculoImpuesto info, IImpuestos impuesto)
    {
        decimal porcA = info.Document.Header.NumAiu_A.GetValueOrDefault() / 100M;
        decimal porcI = info.Document.Header.NumAiu_I.GetValueOrDefault() / 100M;
        decimal porcU = info.Document.Header.NumAiu_U.GetValueOrDefault() / 100M;
        decimal tasa = info.ImpuestoActual.NumTasaImpuesto / 100M;
        decimal baseTotal = info.ImpuestoIncluidoEnElPrecio ? info.ValorBaseCalculo / (decimal.One + (porcA + porcI + porcU + porcU * tasa)) : info.ValorBaseCalculo / (decimal.One + (porcA + porcI + porcU));
        info.Detalle.Aiu_A = baseTotal * porcA;
        info.Detalle.Aiu_I = baseTotal * porcI;
        info.Detalle.Aiu_U = baseTotal * porcU;
        // Only the utility part is taxed, so the tax base stored on the tax is Aiu_U.
        decimal valorImpU = info.Detalle.Aiu_U * tasa;
        impuesto.NumValor = info.Detalle.Aiu_U;
        impuesto.NumValorImpuesto = valorImpU;
        info.Detalle.NumValor = baseTotal + info.Detalle.Aiu_A + info.Detalle.Aiu_I + info.Detalle.Aiu_U;
    }

    private static void CalculoAIU_AIU_NoIncluidoEnElPrecio(InfoCalculoImpuesto info, IImpuestos impuesto)
    {
        decimal porcA = info.Document.Header.NumAiu_A.GetValueOrDefault() / 100M;
        decimal porcI = info.Document.Header.NumAiu_I.GetValueOrDefault() / 100M;
        decimal porcU = info.Document.Header.NumAiu_U.GetValueOrDefault() / 100M;
        decimal tasa = info.ImpuestoActual.NumTasaImpuesto / 100M;
        // Here the base is not reduced: 1,000 at 10/5/5 gives A 100, I 50, U 50, tax at 19% on U
        // 9.5, and a line value of 1,200.
        decimal baseTotal = info.ValorBaseCalculo;
        info.Detalle.Aiu_A = baseTotal * porcA;
        info.Detalle.Aiu_I = baseTotal * porcI;
        info.Detalle.Aiu_U = baseTotal * porcU;
        decimal valorImpU = info.Detalle.Aiu_U * tasa;
        impuesto.NumValor = info.Detalle.Aiu_U;
        impuesto.NumValorImpuesto = valorImpU;
        info.Detalle.NumValor = baseTotal + info.Detalle.Aiu_A + info.Detalle.Aiu_I + info.Detalle.Aiu_U;
    }

    private async static Task GetAIUPredeterminado(InfoCalculoImpuesto info)
    {
        // The header percentages are nullable, so if any is null the sum is null and the test
        // fails; defaults load only when all three are set and add to zero.
        if (info.Document.Header.NumAiu_A + info.Document.Header.NumAiu_I + info.Document.Header.NumAiu_U == decimal.Zero)
        {
            info.Document.Header.NumAiu_A = await Cache.GetParmAsync<decimal>("Aiu_A", info.Document.Context);
            info.Document.Header.NumAiu_I = await Cache.GetParmAsync<decimal>("Aiu_I", info.Document.Context);
            info.Document.Header.NumAiu_U = await Cache.GetParmAsync<decimal>("Aiu_U", info.Document.Context);
            info.Document.Header.Aiu_IncluidoEnElPrecio = await Cache.GetParmAsync<bool>("Aiu_IncluidoEnElPrecio", info.Document.Context);
            info.Document.AddToRefreshAndUpdateHeaderList("NumAiu_A");
            info.Document.AddToRefreshAndUpdateHeaderList("NumAiu_I");
            info.Document.AddToRefreshAndUpdateHeaderList("NumAiu_U");
            info.Document.AddToRefreshAndUpdateHeaderList("Aiu_IncluidoEnElPrecio");
        }
    }

    /// <summary>
    /// Calcula el impoconsumo que corresponda de un detalle 
    /// </summary>
    /// <param name="info"></param>
    private async static Task CalculoImpuestoValorFijoLicores(InfoCalculoImpuesto info)
    {
        IImpuestos impuesto = GetImpuestoDelRegistro(info);
        // A zero or negative base takes the tax off the line.
        if (info.ValorBaseCalculo > decimal.Zero)
        {
            bool modoComercializador = await Cache.GetParmAsync<bool>("CalculoImpoconsumoComprasComoComercializador", info.Document.Context);
            // The reseller calculation needs purchase mode, tax type id 2 and the parameter all at
            // once; anything else uses the producer calculation.
            if (info.Modo == ModoCalculoImpuesto.Compra && info.ImpuestoActual.IntIdTipoImpuesto == 2 & modoComercializador)
            {
                await CalculoImpoconsumoComoComercializador();
            }
            else
            {
                await CalculoImpoconsumoComoProductor();
            }
        }
        else
        {
            info.Detalle.RemoveImpuesto(impuesto);
        }

        /// <summary>
        /// Se calcula de igual forma que la generalidad para resituaciones, donación de licores y envío entre sucursales cliente
        /// </summary>
        async Task CalculoImpoconsumoComoComercializador()
        {
            // Se hacen independientes porque en la app es posible que los detalles varíen
            bool esResituacionLicores = await Cache.GetParmAsync<bool>("EsResituacionLicores", info.Document.Context);
            // The three parameters are read one by one; any one of them being set selects the
            // percentage calculation instead of the fixed one.
            bool esDonacionLicores = await Cache.GetParmAsync<bool>("EsDonacionLicores", info.Document.Context);
            bool esEnvioAlmacénCliente = await Cache.GetParmAsync<bool>("EsEnvioEntreSucursalesCliente", info.Document.Context);
            if (esResituacionLicores || esDonacionLicores || esEnvioAlmacénCliente)
            {
                await CalculoImpoconsumoPorcentaje(info, impuesto);
            }
            else
            {
                await CalculoImpoconsumoFijo(info, impuesto);
            }
        }

        async Task CalculoImpoconsumoComoProductor()
        {
            decimal valor = await info.Document.GetTasaImpoconsumoInventarioAsync(info.Detalle);
            // A positive inventory rate takes priority; otherwise the tax's own rate is used.
            impuesto.NumValor = valor > decimal.Zero ? valor : info.ImpuestoActual.NumTasaImpuesto;
            // Gifted units are taxed too: a billable value of 855 plus gifts worth 200 at a value
            // of 0.2 gives 211. A line with no price adds no gift value.
            impuesto.NumValorImpuesto = ((info.ValorFacturable + info.ValorObsequio.GetValueOrDefault()) * impuesto.NumValor); // No se ajusta, que se espere al cliente que debería hacerlo 
        }
    }

    /// <summary>
    /// Calcula el impoconsumo que corresponda de un detalle 
    /// </summary>
    /// <param name="info"></param>
    private async static Task CalculoImpuestoValorFijo(InfoCalculoImpuesto info)
    {
        IImpuestos impuesto = GetImpuestoDelRegistro(info);
        if (info.ValorBaseCalculo > decimal.Zero)
        {
            // Lines without discounts and lines with them are computed by separate methods.
            if (info.Detalle.ModoDescuento == ModoDescuento.SinDescuentos)
            {
                await CalculoValorFijoSinDescuentos(info, impuesto);
            }
            else
            {
                await CalculoValorFijoConDescuentos(info, impuesto);
            }
            // The running total of fixed taxes collects every fixed-value tax on this line.
            info.TotalImpuestoValorFijo += impuesto.NumValorImpuesto;
            // When taxes are included and the typed price does not exceed the fixed amount (price
            // 500 against 600), the tax takes up the whole price, so the base becomes zero. A null
            // price fails the comparison and goes to the adjustment.
            if (info.ImpuestoIncluidoEnElPrecio && info.Detalle.NumValorFacturacionDigitado <= impuesto.NumTasa)
            {
                info.ValorBaseCalculo = decimal.Zero;
                info.ValorBaseOriginal = impuesto.NumValorImpuesto;
            }
            else
            {
                await AjustarBaseDespuesDeAplicarImpoconsumo(info);
            }
        }
        else
        {
            info.Detalle.RemoveImpuesto(impuesto);
        }
    }

    #endregion Calculadora de impuestos
}

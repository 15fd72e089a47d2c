/*
 * Cancels the open invoices of a location and builds a light summary of its orders and invoices.
 * AnularFactura splits the location's invoice ids by whether a cash document is attached and acts
 * only when none is. It cancels each through EngineFuncs and, if nothing failed, clears the
 * invoice fields and changes the location state. GetDetalleUbicacionSummaryAsync collects distinct
 * order and invoice ids from the location info and passes them to the Build helpers. Those helpers
 * run one batched query per kind of data through the Load helpers and join the results into
 * DocModel objects in memory.
 */
using AutoMapper;
using Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;


namespace EvvaRex.BussinessObjects.ABH
{
    public static partial class UbicacionFuncs
    {
        //EvvaRex.BussinessObjects.ABH.UbicacionFuncs

        #region COMUNES

        /// <summary>
        /// Cancela un documento vinculado a la ubicación sin necesidad de cargar todas las relaciones,
        /// validando que el documento tenga asociación a la ubicación
        /// </summary>
        public static async Task<EstadoProceso> AnularFactura(int idUbicacion, string motivoAnular, DapperContext context)
        {
            // Every read and update in this method runs on this clone, which is disposed when the
            // block ends.
            using (var dpCx = context.Clone())
            {
                // This loaded instance is later passed to AnularDocumentoAsync, and its fields are
                // written back in the update below.
                var ubicacion = await GetUbicacionByIdAsync(idUbicacion, true, dpCx);

                EstadoProceso estado = new EstadoProceso();



                // These are the invoice ids of this location with no cash document attached, which
                // are the ones that may be cancelled.
                var facs = await dpCx.Select<Merlin_vw_Br_FacturasMesa>(s => s.StrIdDocumentoFactura)
                    .Where(x => x.IntIdMesa == idUbicacion && x.StrIdDocumentoCaja == null)
                    .ToListAsync<string>();

                // These are the invoice ids of this location that already have a cash document;
                // one such id is enough to block the whole cancellation.
                var facsR = await dpCx.Select<Merlin_vw_Br_FacturasMesa>(s => s.StrIdDocumentoFactura)
                   .Where(x => x.IntIdMesa == idUbicacion && x.StrIdDocumentoCaja != null)
                   .ToListAsync<string>();

                // The method cancels only when there is at least one open invoice and none with a
                // cash document. For example, 2 open and 1 with a cash document cancels nothing
                // and returns the state without any inconsistency added here.
                if (facs.Count() > 0 && facsR.Count() == 0)
                {
                    foreach (var idDoc in facs)
                    {
                        // Electronic documents cannot be cancelled from here. Each one adds an
                        // inconsistency, and the reset below is then skipped, because the state
                        // accumulates across iterations.
                        if (await EngineFuncs.EsDocElectronicoAsync(idDoc, dpCx))
                            estado.AddInconsistencia(Errors.FACE_DocumentoPosABHNoAnulable.Descripcion);
                        else
                            estado.JoinSimple(await EngineFuncs.AnularDocumentoAsync(ubicacion, idDoc, motivoAnular, null, dpCx));
                    }

                    // The reset runs once, after every open invoice was cancelled, and only when
                    // none of them left an inconsistency.
                    if (!estado.TieneInconsistencias)
                    {
                        // Clearing the invoice flag and id detaches the location from the
                        // cancelled invoices before it is saved.
                        ubicacion.BitFacturada = false;
                        ubicacion.StrIdDocumentoFactura = null;
                        
                        // Only the named columns are written; TagEstado is written with whatever
                        // value the loaded instance already holds.
                        await dpCx.UpdateAsync(ubicacion, ubicacion.GetMemberNames(x => new
                        {
                            x.BitFacturada,
                            x.StrIdDocumentoFactura,
                            x.TagEstado
                        }));

                        // The state change runs after the row update and uses the same cloned
                        // context.
                        await CambiarEstadoAsync(idUbicacion, EvvaRexTags.MESA_FACTURADA, dpCx);
                    }
                }
               
                // The returned state holds the joined results of each cancellation and any
                // inconsistency added in the loop.
                return estado;
            }
        }

        /// <summary>
        /// Devuelve detalle de ubicación livianizado para flujo operativo de vender/detalle.
        /// Construye DocModel de resumen (pedidos y facturas) para alimentar grid/mapper.
        /// </summary>
        public static async Task<DetalleUbicacion> GetDetalleUbicacionSummaryAsync(int idUbicacion, DapperContext context)
        {
            // The server time is read through the caller's context. Pedidos and Facturas start as
            // empty lists, so callers get empty lists rather than null when a location has no
            // documents.
            DetalleUbicacion result = new DetalleUbicacion
            {
                NowOnServer = await SrvFuncs.NowOnServerAsync(context),
                Pedidos = new System.Collections.Generic.List<DocModel>(),
                Facturas = new System.Collections.Generic.List<DocModel>()
            };

            using (var dpCx = context.Clone())
            {
                // Encabezado de ubicación con docs/facturas, sin relaciones profundas.
                result.Ubicacion = await GetUbicacionInfoAsync(idUbicacion, context);

                // The null-conditional chain yields an empty list when the location or its
                // collection is null. Blank ids are dropped and duplicates removed, so ["A","A","
                // ","B"] becomes ["A","B"].
                var pedidoIds = result.Ubicacion?.Merlin_BR_Documentos_Mesa?
                    .Select(x => x.StrIdDocumento)
                    .Where(id => !string.IsNullOrWhiteSpace(id))
                    .Distinct()
                    .ToList() ?? new System.Collections.Generic.List<string>();

                if (pedidoIds.Count > 0)
                {
                    result.Pedidos = await BuildPedidosSummaryDocModelsAsync(pedidoIds, dpCx);
                    // Orders are sorted newest first by document date, falling back to the
                    // generation date. Null keys compare as the smallest value and therefore end
                    // up last.
                    result.Pedidos = result.Pedidos
                        .OrderByDescending(o => o.DocInfo?.DatFechaDocumento ?? o.DocInfo?.DatFechaGenera)
                        .ToList();
                }

                // Invoices are not re-sorted; they keep the DatFechaGenera descending order of the
                // header query.
                var facturaIds = result.Ubicacion?.Merlin_Br_FacturasMesa?
                    .Select(x => x.StrIdDocumentoFactura)
                    .Where(id => !string.IsNullOrWhiteSpace(id))
                    .Distinct()
                    .ToList() ?? new System.Collections.Generic.List<string>();

                if (facturaIds.Count > 0)
                    result.Facturas = await BuildFacturasSummaryDocModelsAsync(facturaIds, dpCx);
            }

            return result;
        }

        /// <summary>
        /// Issues one query each for headers, lines, conditions and production, whatever the number
        /// of ids, then joins the results in memory by document and transaction id.
        /// </summary>
        private static async Task<System.Collections.Generic.List<DocModel>> BuildPedidosSummaryDocModelsAsync(
            System.Collections.Generic.List<string> docIds,
            DapperContext dpCx)
        {
            var headers = await LoadPedidoHeadersSummaryAsync(docIds, dpCx);
            // When no header matches, the other three queries are skipped.
            if (headers.Count == 0)
                return new System.Collections.Generic.List<DocModel>();

            var lines = await LoadPedidoLinesSummaryAsync(docIds, dpCx);
            var condiciones = await LoadCondicionesSummaryByDocIdsAsync(docIds, dpCx);
            var produccion = await LoadProduccionSummaryByDocIdsAsync(docIds, dpCx);

            var linesByDoc = lines
                .GroupBy(l => l.StrIdDocumento)
                .ToDictionary(g => g.Key, g => g.ToList());

            // Conditions and production rows are keyed by NumIdTransaccion, so each line picks up
            // only the rows of its own transaction.
            var condicionesByTransaccion = condiciones
                .GroupBy(c => c.NumIdTransaccion)
                .ToDictionary(g => g.Key, g => g.ToList());

            var produccionByTransaccion = produccion
                .GroupBy(p => p.NumIdTransaccion)
                .ToDictionary(g => g.Key, g => g.ToList());

            // One credentials object is shared by every model built in this call.
            var creds = dpCx.GetCredentials();
            var models = new System.Collections.Generic.List<DocModel>(headers.Count);
            foreach (var header in headers)
            {
                // Headers with a blank id are skipped, so the result can hold fewer models than
                // there are headers.
                if (string.IsNullOrWhiteSpace(header.StrIdDocumento))
                    continue;

                // A header with no lines gets an empty detail collection instead of failing the
                // lookup.
                var docLines = linesByDoc.TryGetValue(header.StrIdDocumento, out var found)
                    ? found
                    : new System.Collections.Generic.List<DocumentoDetalleBase>();

                // Enriquecimiento liviano para detalle fiscal sin FULL docflow.
                foreach (var line in docLines)
                {
                    // Lines without matching rows keep whatever Condiciones or DetalleProduccion
                    // they already had.
                    if (condicionesByTransaccion.TryGetValue(line.NumIdTransaccion, out var lineCondiciones))
                        line.Condiciones = lineCondiciones;

                    if (produccionByTransaccion.TryGetValue(line.NumIdTransaccion, out var lineProduccion))
                        line.DetalleProduccion = lineProduccion;
                }

                models.Add(new DocModel
                {
                    Creds = creds,
                    IdDoc = header.StrIdDocumento,
                    Module = (Modules)(header.IntIdModulo > 0 ? header.IntIdModulo : (int)Modules.VENDER),
                    DocInfo = header,
                    EncAux = header.Merlin_MovimientoDocumentos_Pedidos_Enc,
                    Detalle = new System.Collections.ObjectModel.ObservableCollection<DocumentoDetalleBase>(docLines)
                });
            }

            return models;
        }

        /// <summary>
        /// Invoices are summarised from headers only, with no line query, so every model gets an
        /// empty detail collection.
        /// </summary>
        private static async Task<System.Collections.Generic.List<DocModel>> BuildFacturasSummaryDocModelsAsync(
            System.Collections.Generic.List<string> docIds,
            DapperContext dpCx)
        {
            var headers = await LoadFacturaHeadersSummaryAsync(docIds, dpCx);
            if (headers.Count == 0)
                return new System.Collections.Generic.List<DocModel>();

            var creds = dpCx.GetCredentials();
            return headers
                .Where(h => !string.IsNullOrWhiteSpace(h.StrIdDocumento))
                .Select(header => new DocModel
                {
                    Creds = creds,
                    IdDoc = header.StrIdDocumento,
                    Module = (Modules)(header.IntIdModulo > 0 ? header.IntIdModulo : (int)Modules.FACTURACION),
                    DocInfo = header,
                    Detalle = new System.Collections.ObjectModel.ObservableCollection<DocumentoDetalleBase>()
                })
                .ToList();
        }

        /// <summary>
        /// Loads billing headers joined to their order headers in one multi-mapped query.
        /// </summary>
        private static async Task<System.Collections.Generic.List<Merlin_MovimientoDocumentosFacturacion_Enc>> LoadPedidoHeadersSummaryAsync(
            System.Collections.Generic.List<string> docIds,
            DapperContext dpCx)
        {
            // A null or empty id list returns an empty list without running the query, so no empty
            // IN list is sent.
            if (docIds == null || docIds.Count == 0)
                return new System.Collections.Generic.List<Merlin_MovimientoDocumentosFacturacion_Enc>();

            // The constant _SplitPoint_ column marks where the billing columns end and the order
            // columns begin, because both tables share names such as StrIdDocumento. The @docIds
            // list is expanded by Dapper into one parameter per id.
            string cmd = @"select 
   E.*, 
   [dbo].[Fn_TipoDocEsDummie](E.IntIdDocumento) as EsDummie, 
   '_SplitPoint_' as _SplitPoint_, 
   pE.* 
   from Merlin_MovimientoDocumentosFacturacion_Enc as E 
       left outer join Merlin_MovimientoDocumentos_Pedidos_Enc as pE 
           on E.StrIdDocumento = pE.StrIdDocumento 
   where E.StrIdDocumento in @docIds 
   order by E.DatFechaGenera desc ";

            return (await dpCx.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(
                cmd,
                new Type[] { typeof(Merlin_MovimientoDocumentosFacturacion_Enc), typeof(Merlin_MovimientoDocumentos_Pedidos_Enc) },
                (objects) =>
                {
                    var fe = (Merlin_MovimientoDocumentosFacturacion_Enc)objects[0];
                    // Attaches the joined order header to the billing header so the caller can
                    // reach both through one object.
                    fe.Merlin_MovimientoDocumentos_Pedidos_Enc = (Merlin_MovimientoDocumentos_Pedidos_Enc)objects[1];
                    return fe;
                },
                new { docIds },
                null,
                true,
                "_SplitPoint_")).ToList();
        }

        /// <summary>
        /// Uses the same header select as the order query but without the order join, so no split
        /// mapping is needed.
        /// </summary>
        private static async Task<System.Collections.Generic.List<Merlin_MovimientoDocumentosFacturacion_Enc>> LoadFacturaHeadersSummaryAsync(
            System.Collections.Generic.List<string> docIds,
            DapperContext dpCx)
        {
            if (docIds == null || docIds.Count == 0)
                return new System.Collections.Generic.List<Merlin_MovimientoDocumentosFacturacion_Enc>();

            string cmd = @"select 
   E.*, 
   [dbo].[Fn_TipoDocEsDummie](E.IntIdDocumento) as EsDummie 
   from Merlin_MovimientoDocumentosFacturacion_Enc as E 
   where E.StrIdDocumento in @docIds 
   order by E.DatFechaGenera desc ";

            return (await dpCx.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(cmd, new { docIds })).ToList();
        }

        private static async Task<System.Collections.Generic.List<DocumentoDetalleBase>> LoadPedidoLinesSummaryAsync(
            System.Collections.Generic.List<string> docIds,
            DapperContext dpCx)
        {
            if (docIds == null || docIds.Count == 0)
                return new System.Collections.Generic.List<DocumentoDetalleBase>();

            // Taxes are summed per transaction in the subquery, so each order line yields a single
            // row, and isnull turns a line with no tax rows into 0. The inner join drops lines
            // whose concept has no row in Merlin_ConceptosFacturacion.
            string cmd = @"select 
   p.StrIdDocumento, 
   p.NumIdTransaccion, 
   p.NumIdtransaccionParent, 
   p.NumIdConcepto, 
   p.NumCantidad, 
   p.NumCantidadDigitada, 
   p.NumCantidadObsequio, 
   p.NumValor, 
   p.NumPorcentajeDescuento, 
   p.NumValorDescuentoComercial, 
   p.StrObservacionConcepto, 
   c.StrDescripcionConcepto, 
   c.BitPermiteDesctoComercial, 
   c.BitTieneCondiciones_BR, 
   c.IntIdGrupoCondiciones, 
   c.IntPlazasDecimales as QuantityDecimalPlaces, 
   isnull(pi.NumValorImpuesto, 0) as NumValorImpuesto 
   from Merlin_Movimientos_Pedidos as p 
       inner join Merlin_ConceptosFacturacion as c on p.NumIdConcepto = c.NumIdConcepto 
       left outer join ( 
           select NumIdTransaccion, sum(NumValorImpuesto) as NumValorImpuesto 
               from merlin_vw_movimientos_Pedidos_Impuestos_Trans 
               group by NumIdTransaccion 
       ) as pi on p.NumIdTransaccion = pi.NumIdTransaccion 
   where p.StrIdDocumento in @docIds 
";

            var lines = (await dpCx.QueryAsync<DocumentoDetalleBase>(cmd, new { docIds })).ToList();

            foreach (var line in lines)
            {
                // A typed quantity that is null or 0 falls back to NumCantidad; for example
                // NumCantidad 2 with NumCantidadDigitada 0 gives 2.
                if (line.NumCantidadDigitada == null || line.NumCantidadDigitada == 0)
                    line.NumCantidadDigitada = line.NumCantidad;

                // The total is the line value plus its summed tax; for example 10000 plus 1900
                // gives 11900. The discount fields are not applied in this sum.
                line.Total = line.NumValor + line.NumValorImpuesto;
                // The manual commercial discount flag is copied from the concept's permission to
                // allow a commercial discount.
                line.BitDescuentoComercialManual = line.BitPermiteDesctoComercial;
            }

            return lines;
        }

        #endregion COMUNES

    }
}

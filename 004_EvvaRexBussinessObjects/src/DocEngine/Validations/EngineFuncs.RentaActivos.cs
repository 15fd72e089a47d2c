/*
 * Validates and computes the rental side of documents. It checks the event, delivery and pickup
 * dates on the header, computes rental periods per detail line, builds asset occupancy timelines
 * from SQL over temporary tables, and settles rental orders up to a date. Date and period methods
 * write values back to the header aux or the details and mark the changed fields for refresh.
 * Settlement first loads the rented and already settled quantities of the referenced order, then
 * computes periods per item from the starting date found for the settlement date, then validates
 * each item. RevisarLiquidacionCompleta runs the RentarActivoFijo action once every rental item of
 * an order is fully settled.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.Concurrent;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Demanda;
using EvvaRex.BussinessObjects.Items;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Requires delivery and pickup dates, clamps them to the event window and then checks
        /// their order. Lifted DateTime? comparisons with a null operand are false, so a missing
        /// date never raises the ordering errors.
        /// </summary>
        public static void ValidarFechasEntregaSalida(EngineDocument doc)
        {
            doc.Header.HandleError(doc.HeaderAuxPedidos.DatFechaEntrega == null,
                    Errors.RENTAACTIVOS_FechaSalidaRequerida);

            doc.Header.HandleError(doc.HeaderAuxPedidos.DatFehaRecogida == null,
                    Errors.RENTAACTIVOS_FechaRegresoRequerida);

            // Clamping runs only when neither required-date error is on the header, so both dates
            // are non-null inside this block.
            if (!doc.Header.HasAnyOfThisErrors(Errors.RENTAACTIVOS_FechaSalidaRequerida, Errors.RENTAACTIVOS_FechaRegresoRequerida))
            {
                var datSalida = doc.HeaderAuxPedidos.DatFechaEntrega;
                // A delivery later than the event start is pulled back to the start. For example,
                // delivery on the 12th and event start on the 10th gives delivery on the 10th. The
                // pattern guarantees DatFechaInicioEvento has a value before .Value is read.
                if (doc.HeaderAuxPedidos.DatFechaInicioEvento is  DateTime datInicio && datSalida > datInicio )
                    doc.HeaderAuxPedidos.DatFechaEntrega = doc.HeaderAuxPedidos.DatFechaInicioEvento.Value;

                // A pickup earlier than the event end is pushed out to the end. The comparison is
                // true only when DatFechaFinEvento has a value, so .Value cannot throw here.
                if (doc.HeaderAuxPedidos.DatFehaRecogida is DateTime datRegreso && datRegreso < doc.HeaderAuxPedidos.DatFechaFinEvento)
                    doc.HeaderAuxPedidos.DatFehaRecogida = doc.HeaderAuxPedidos.DatFechaFinEvento.Value;

                // Both fields are marked even when the clamps left them unchanged.
                doc.HeaderAuxPedidos.AddToRefreshAndUpdateList(nameof(doc.HeaderAuxPedidos.DatFechaEntrega));
                doc.HeaderAuxPedidos.AddToRefreshAndUpdateList(nameof(doc.HeaderAuxPedidos.DatFehaRecogida));
            }
               

            // These checks still run when clamping was skipped, so they guard the case where the
            // block above did not adjust the dates.
            doc.Header.HandleError(doc.HeaderAuxPedidos.DatFechaEntrega > doc.HeaderAuxPedidos.DatFechaInicioEvento,
                    Errors.RENTAACTIVOS_FechaSalidaMenorQueInicio);

            doc.Header.HandleError(doc.HeaderAuxPedidos.DatFehaRecogida < doc.HeaderAuxPedidos.DatFechaEntrega,
                    Errors.RENTAACTIVOS_FechaRegresoMenorQueEntrega);
        }

      

        /// <summary>
        /// Checks the event window only: both ends required, end not before start, and start not
        /// before the document date. The last check compares to the minute, after TruncSeconds.
        /// </summary>
        public static void ValidarFechasAlquiler(EngineDocument doc)
        {
            doc.Header.HandleError(doc.HeaderAuxPedidos.DatFechaInicioEvento == null,
                    Errors.RENTAACTIVOS_FechaIncioEventoRequerida);

            doc.Header.HandleError(doc.HeaderAuxPedidos.DatFechaFinEvento == null,
                Errors.RENTAACTIVOS_FechaFinEventoRequerida);

            // With either end null the comparison is false, so only the required-date errors
            // appear.
            doc.Header.HandleError(doc.HeaderAuxPedidos.DatFechaFinEvento < doc.HeaderAuxPedidos.DatFechaInicioEvento,
                   Errors.RENTAACTIVOS_FechaFinMenorQueInicioEvento);

            // The null test keeps a missing start from also raising the in-the-past error. For
            // example, a start at 10:05:40 against a document at 10:05:10 truncates both to 10:05,
            // which is not earlier.
            doc.Header.HandleError(doc.HeaderAuxPedidos.DatFechaInicioEvento != null && doc.HeaderAuxPedidos.DatFechaInicioEvento.TruncSeconds() < doc.Header.DatFechaDocumento.TruncSeconds(), Errors.RENTAACTIVOS_FechaIncioEventoEnElPasado);

            // Marked unconditionally, whether or not any error was raised.
            doc.AddToRefreshAndUpdateHeaderList(nameof(doc.HeaderAuxPedidos.DatFechaInicioEvento));
            doc.AddToRefreshAndUpdateHeaderList(nameof(doc.HeaderAuxPedidos.DatFechaFinEvento));
        }

        /// <summary>
        /// Recomputes the rental periods of every detail line from the header event dates. Each
        /// value goes through SetDetailValue rather than a direct assignment, so the line's change
        /// handling runs. A null Detail list does nothing.
        /// </summary>
        public static async Task AjustarTiempoAlquilerAsync(EngineDocument doc)
        {
            if (doc.Detail == null) return;
            foreach (var detalle in doc.Detail)
            {
                // Each detail is cast to IDetalleMovimiento, so a detail of another type throws
                // InvalidCastException. Doc.Context is assumed non-null.
                var periodosAlquiler = await CalcularCantidadAlquiler(
                                                            doc.HeaderAuxPedidos.DatFechaInicioEvento,
                                                            doc.HeaderAuxPedidos.DatFechaFinEvento,
                                                            (IDetalleMovimiento)detalle,
                                                            doc.Context!
                                                         );
                doc.AddToRefreshAndUpdateDetailList(nameof(IDetalleMovimiento.NumCantidadPeriodosAlquiler));
                detalle.AddToRefreshAndUpdateList(nameof(IDetalleMovimiento.NumCantidadPeriodosAlquiler));
                // manejar el cambio del lado del UI
                await SetDetailValue(doc,detalle, nameof(IDetalleMovimiento.NumCantidadPeriodosAlquiler), periodosAlquiler);


            }
        }

        /// <summary>
        /// Core period rule. No item gives 0. A missing date records an error on vld and gives 0. A
        /// retention item gives 0, an item that is not a rental item gives 1, and a rental item
        /// gets its count from the period table for the date range.
        /// </summary>
        private static async Task<decimal> CalcularCantidadAlquiler(this IValidable? vld, Merlin_ConceptosFacturacion? itemAlquiler, DateTime? fechaInicial, DateTime? fechaFinal, DapperContext? context)
        {
            if (itemAlquiler == null) return 0;

            vld.HandleError(fechaInicial == null, Errors.RENTAACTIVOS_FechaIncioEventoRequerida);
            vld.HandleError(fechaFinal == null, Errors.RENTAACTIVOS_FechaFinEventoRequerida);

            // Checks the errors already on vld, so one raised there earlier by something else also
            // short-circuits to 0.
            if (vld.HasError(Errors.RENTAACTIVOS_FechaIncioEventoRequerida) || vld.HasError(Errors.RENTAACTIVOS_FechaFinEventoRequerida))
                return 0;

            // The clone is disposed when the method returns, after the table calculation has
            // awaited.
            using var dpCx = Cx.Clone(context);
            // BitEsretencion is compared to true, so a null flag counts as not retention.
            if (itemAlquiler?.BitEsretencion != true)
            {
                // A plain item on an order counts as one unit of time whatever the dates.
                if (!itemAlquiler.Bit_AF_Alquiler) return 1;

                return await CalculoTablaPeridosAlquiler(
                                    vld,
                                    itemAlquiler,
                                    fechaInicial,
                                    fechaFinal,
                                    dpCx
                                   );
            }
            return 0;
        }

        /// <summary>
        /// The detail is both the validable that receives the date errors and the source of the
        /// billing item, so errors land on the detail line.
        /// </summary>
        public static async Task<decimal> CalcularCantidadAlquiler(DateTime? fechaInicial, DateTime? fechaFinal, IDetalleMovimiento detalle, DapperContext? context)
        {
            return await detalle.CalcularCantidadAlquiler(detalle.Merlin_ConceptosFacturacion!, fechaInicial, fechaFinal, context!);
        }

        /// <summary>
        /// Flags a rental item that has no linked asset id (zero or null). The cached parameter
        /// RentaActivosPermitirAlquilerSinActivo, false when absent, lowers the error to a warning.
        /// </summary>
        public static async Task ValidarItemAlquilerActivoAsociado(EngineDocument doc, IDetalleMovimiento detalle)
        {
            var permiteSinActivo = await BussinessObjects.CacheInfo.Cache.GetParmAsync<bool>("RentaActivosPermitirAlquilerSinActivo", doc.Context, false);
            detalle.HandleError(
                               detalle.Merlin_ConceptosFacturacion != null && detalle.Merlin_ConceptosFacturacion.Bit_AF_Alquiler && detalle.Merlin_ConceptosFacturacion.NumIdConceptoActivo.IsZeroOrNull(),
                               Errors.RENTAACTIVOS_ItemDeAlquilerrequiereActivo,
                               null,
                               permiteSinActivo ? TipoInconsistencia.Warning : TipoInconsistencia.Error
                               );
        }

        /// <summary>
        /// Same calculation as AjustarTiempoAlquilerAsync for a single line, but it assigns the
        /// property directly instead of going through SetDetailValue.
        /// </summary>
        public static async Task CalcularCantidadAlquiler(EngineDocument doc, IDetalleMovimiento detalle)
        {
            detalle.NumCantidadPeriodosAlquiler =
                    await CalcularCantidadAlquiler(
                                          doc.HeaderAuxPedidos.DatFechaInicioEvento,
                                          doc.HeaderAuxPedidos.DatFechaFinEvento,
                                          detalle,
                                          doc.Context!
                                          );

            doc.AddToRefreshAndUpdateDetailList(nameof(IDetalleMovimiento.NumCantidadPeriodosAlquiler));
        }

        /// <summary>
        /// Applies only to rental items. Zero or negative periods, for example the 0 returned when
        /// the event dates are missing, raise the error; non-rental items are never checked.
        /// </summary>
        public static void ValidarCantidadAlquiler(EngineDocument doc, IDetalleMovimiento detalle)
        {
            detalle.HandleError(
                   detalle.Merlin_ConceptosFacturacion != null && detalle.Merlin_ConceptosFacturacion.Bit_AF_Alquiler && detalle.NumCantidadPeriodosAlquiler <= 0,
                   Errors.RENTAACTIVOS_PeridosDeAlquilerRequeridos);

           
        }


        /// <summary>
        /// Builds occupancy parameters from an order's delivery and pickup dates. Pedido and its
        /// pickup date must be non-null, otherwise the dereference or .Value throws.
        /// </summary>
        public static async Task<TimeLineInfo> GetLineaTiempoOcupacionAsync(
            Merlin_ConceptosFacturacion? item,
            Merlin_MovimientoDocumentos_Pedidos_Enc? pedido,
            decimal idTercero,
            DapperContext context)
        {
            var parms = new OcupacionRentaActivosParms
            {
                ItemActivoFijo = item,
                StartDate = pedido!.DatFechaEntrega,
                EndDate = pedido.DatFehaRecogida!.Value,
                IdTercero = idTercero
            };

            return await GetLineaTiempoOcupacionAsync(parms, context);
        }



        /// <summary>
        /// Returns the timeline for one asset over the parameter window. Red rows are the orders
        /// that keep the item out; blue rows are assets booked in the window that are not yet
        /// listed. A null item or an asset that cannot be found yields an empty timeline.
        /// </summary>
        public static async Task<TimeLineInfo> GetLineaTiempoOcupacionAsync(OcupacionRentaActivosParms parms, DapperContext context)
        {
            var item = parms.ItemActivoFijo;
            var endDate = parms.EndDate;
            var startDate = parms.StartDate;

            if (item == null)
            {
                return new TimeLineInfo
                {
                    InventarioInfo = new TimeLineInfoInventario(),
                    Events = new AsyncObservableCollection<TimeLineItem>()
                };
            }

            // For a rental item the timeline is about its linked asset, with 0 when none is
            // linked. Otherwise the item is the asset itself.
            decimal idItem = item.Bit_AF_Alquiler ? item.NumIdConceptoActivo.GetValueOrDefault() : item.NumIdConcepto;

            var itemActivo = await ItemFuncs.GetItemAsync(idItem, context);
            if (itemActivo == null)
            {
                // The error is recorded on the billing item passed in, not on a document.
                item.HandleError(itemActivo == null, Errors.RENTAACTIVOS_ItemDeAlquilerrequiereActivo);
                return new TimeLineInfo
                {
                    InventarioInfo = new TimeLineInfoInventario(),
                    Events = new AsyncObservableCollection<TimeLineItem>()
                };
            }

            // The asset description becomes the default row name, used both for red rows and for
            // blue rows left without a name.
            var info = new TimeLineInfo
            {
                InventarioInfo = new TimeLineInfoInventario()
                {
                    Name = itemActivo.StrDescripcionConcepto
                }
            };

            // This query filters by parms.ItemActivoFijo.NumIdConcepto, the billing item's own id,
            // not the idItem resolved above.
            var noDisponibles = await GetOcupacionAfByItemAsync(parms, context);

            // Each occupancy row becomes one red row with a single segment spanning its delivery
            // to pickup, labelled with the third party. A null pickup throws when the sequence is
            // enumerated.
            var inventario = noDisponibles.Select(x => new TimeLineItem("red")
            {
                Name = info.InventarioInfo.Name,
                TimeSegments = new List<TimeRecord?>
                {
                    new TimeRecord
                    {
                        Descripcion = x.StrNombreUsuario,
                        StartDate = x.DatFechaEntrega,
                        EndDate = x.DatFehaRecogida!.Value,
                    }
                },
            });

            //consultar lo que esta dentro de la fecha o traslapado
            var intervalos = await GetActivosConOcupacion(parms, context);

            foreach (var intervalo in intervalos)
            {
                // Inventario is a lazy chain, so this Any re-enumerates it, including blue rows
                // added in earlier passes. A repeated asset identification therefore keeps only
                // its first row.
                if (inventario.Any(x => x.Name == intervalo.StrDocIdentificacionactivo))
                    continue;

                // The blue row spans the asset's booking interval. Its segment shows the requested
                // window labelled with the third party.
                inventario = inventario.Union(new[] { new TimeLineItem("blue")
                {
                    Name = intervalo.StrDocIdentificacionactivo,
                    StartDate = intervalo.DatFechaIni!.Value,
                    EndDate = intervalo.DatFechaFin!.Value,
                    TimeSegments = new List<TimeRecord?>
                    {
                        new TimeRecord
                        {
                            // These are the window dates from parms, not the booking dates, which
                            // sit on the row itself.
                            StartDate = startDate,
                            EndDate = endDate,
                            Descripcion = intervalo.StrNombretercero
                        }
                    },
                }});
            }

            // The whole lazy chain is materialised here, once, and rows without a name take the
            // asset description.
            info.Events = new AsyncObservableCollection<TimeLineItem>(inventario.Select(x => {
                if(string.IsNullOrEmpty(x.Name))
                    x.Name = info.InventarioInfo.Name;
                return x;
            }));

            return info;
        }

        /// <summary>
        /// Obtiene los items de activo fijo ocupados en un intervalo de tiempo
        /// </summary>
        public static async Task<List<InfoOcupacion>> GetOcupacionAfByItemAsync(OcupacionRentaActivosParms parms, DapperContext context)
        {
            // The clone is disposed at the end of the method.
            using var dpCx = Cx.Clone(context);
            string cmd = GetQueryBaseOcupacion(
                                    parms: parms,
                                    incluirFiltroItem: true
                                    );


            // ItemId and IdItem are bound to the same value so the generated SQL can use either
            // name.
            var noDisponibles = (await dpCx.QueryAsync<InfoOcupacion>(
                                       cmd,
                                       new
                                       {
                                           ItemId = parms.ItemActivoFijo.NumIdConcepto,
                                           IdItem = parms.ItemActivoFijo.NumIdConcepto,
                                           StartDate = parms.StartDate,
                                           EndDate = parms.EndDate
                                       })).ToList();
            return noDisponibles;
        }

        /// <summary>
        /// Lists the assets booked in the window. The reservation SELECT, the overlap and
        /// third-party filter and the ordering are joined into one command.
        /// </summary>
        public static async Task<List<Merlin_ConceptosFacturacion>> GetActivosConOcupacion(OcupacionRentaActivosParms parms, DapperContext context)
        {
            string qryFin() => SqlOrdenItemsReservacion();

            // The parts are ordered: the SELECT first, then its filter, then the ORDER BY.
            var cmd = $@"
                {qry()}
                {qryBase(ref parms)}
                {qryFin()}
            ";


            using var dpCx = Cx.Clone(context);
            // Window dates and the third party are each bound under two names, so the filter SQL
            // can use either set.
            return (await dpCx.QueryAsync<Merlin_ConceptosFacturacion>(cmd, new
            {
                StartDate = parms.StartDate,
                EndDate = parms.EndDate,
                IdTercero = parms.IdTercero,
                p_DatFechaEntregaIni = parms.StartDate,
                p_DatFechaRecogida = parms.EndDate,
                NumIdContrato = parms.IdTercero,
            })).ToList();
        }

        /// <summary>Rental items of the reservations (the SELECT of the reservations query).</summary>
        private static string qry() => SqlItemsReservacion();

        /// <summary>Fills #DocumentosSeleccionados with the rental orders that overlap the window.</summary>
        private static string qry(ref OcupacionRentaActivosParms parms)
        {
            // The parameters are wrapped in a scope struct because the SQL builders take it by
            // ref.
            var a = new DisponibilidadScope { parms = parms };
            return SqlDocumentosSeleccionados(ref a);
        }

        /// <summary>Fills #Consolidado with the quantity still out per order and item (one asset when filtered).</summary>
        private static string qry(ref OcupacionRentaActivosParms parms, bool incluirFiltroItem)
        {
            var a = new DisponibilidadScope { parms = parms, incluirFiltroItem = incluirFiltroItem };
            return SqlConsolidado(ref a);
        }

        /// <summary>Overlap and third-party filter of the reservations query.</summary>
        private static string qryBase(ref OcupacionRentaActivosParms parms)
        {
            var a = new FiltroReservaScope { parms = parms };
            return SqlFiltroReservacion(ref a);
        }

        /// <summary>
        /// Builds the occupancy batch. It fills #DocumentosSeleccionados, fills #Consolidado from
        /// it, and then selects from #Consolidado with order, header, third party, item and linked
        /// asset. Only rows with quantity still out (NumCantidad &gt; 0) are returned, ordered by
        /// delivery date.
        /// </summary>
        private static string GetQueryBaseOcupacion(OcupacionRentaActivosParms parms, bool incluirFiltroItem)
        {
            // Occupancy rows: the quantity still out on each selected rental order and item, with
            // its dates, third party and asset.
            string qryFin() => @"select con.StrIdDocumento, enc.StrIdDocumentoFinal, ped.DatFechaEntrega, ped.DatFehaRecogida, 
    con.NumIdConcepto, itm.StrDescripcionConcepto, itm.NumIdConceptoActivo, act.StrDescripcionConcepto as StrDescripcionConceptoActivo, 
    enc.NumIdContrato, ter.StrNitUsuario, ter.StrNombreUsuario, ter.StrDireccion, ter.StrTelefono, ter.StrTeleFonoMoviltercero, 
    enc.StrObservacionDocumento, con.NumCantidad 
from #Consolidado as con 
    inner join Merlin_MovimientoDocumentos_Pedidos_Enc as ped on ped.StrIdDocumento = con.StrIdDocumento 
    inner join Merlin_MovimientoDocumentosFacturacion_Enc as enc on enc.StrIdDocumento = con.StrIdDocumento 
    left outer join Merlin_Contratos as ter on ter.NumIdContrato = enc.NumIdContrato 
    left outer join Merlin_ConceptosFacturacion as itm on itm.NumIdConcepto = con.NumIdConcepto 
    left outer join Merlin_ConceptosFacturacion as act on act.NumIdConcepto = itm.NumIdConceptoActivo 
where con.NumCantidad > 0 
order by ped.DatFechaEntrega 
";
            // The order is required: each temporary table must be filled before the next statement
            // reads it.
            return qry(ref parms) + "\n" + qry(ref parms, incluirFiltroItem) + "\n" + qryFin();
        }

        /// <summary>
        /// Prepares a settlement document. It resolves its reference first, then loads the rental
        /// and settlement totals of the referenced document, then links the documents.
        /// DocumentoQueReferencia must be set by the time the totals are loaded.
        /// </summary>
        public static async Task SetInfoLiquidarCotizacionRentaActivos(EngineDocument docLiquida, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            // This call gets the original context, not dpCx.
            await docLiquida.SetDefaultInfoFacturaLiquidacionAsync(docLiquida.TipoReferencia, context);

            docLiquida.InfoLiquidarAlquiler = await GetInfoLiquidarAsync(docLiquida.DocumentoQueReferencia!, dpCx);

            await ReferenciarDocumentosAsync(docLiquida, dpCx);
        }

        /// <summary>
        /// A settlement invoice whose reference type is not known yet takes its reference (type and
        /// the document it settles) from the stored reference of the document.
        /// </summary>
        public static async Task SetDefaultInfoFacturaLiquidacionAsync(this EngineDocument doc, TipoReferenciaDocumento tipoReferencia, DapperContext context)
        {
            // Only an undefined reference type triggers the lookup; the context argument is not
            // used.
            if (tipoReferencia == TipoReferenciaDocumento.NO_DEFINIDO)
                await GetTipoReferenciaAsync(doc);
        }

        /// <summary>
        /// Starts from empty lists and fills them in order on one connection clone: quantities
        /// rented, quantities settled before, then pending settlements by date.
        /// </summary>
        private static async Task<InfoLiquidarAlquilerHeader> GetInfoLiquidarAsync(string idPedido, DapperContext context)
        {
            var info = new InfoLiquidarAlquilerHeader
            {
                LiquidacionesPorFecha = new List<EvvaRex_DocumentosReferenciados>(),
                Detalle = new AsyncObservableCollection<InfoLiquidarAlquiler>(),
            };
            using var dpCx = Cx.Clone(context);
            await GetCantidadAlquilada(info, idPedido,dpCx);
            await GetCantidadLiquidadaAnteriormente(info, idPedido, dpCx);
            await GetLiquidacionesPendientePorFecha(info, idPedido, dpCx);
            return info;
        }

        /// <summary>
        /// Computes the periods to settle for each item of the referenced order up to fecha, then
        /// validates each item.
        /// </summary>
        public static async Task LiquidarAFechaAsync(EngineDocument doc, DateTime fecha, DapperContext context)
        {
            // For an order reference, fecha moves to just before the next day, so the whole
            // settlement day is counted.
            if (doc.TipoReferencia == TipoReferenciaDocumento.Pedido)
                fecha = fecha.JustBeforeNextDay();

            var infoAlquiler = doc.InfoLiquidarAlquiler;
            using var dpCx = Cx.Clone(context);
            // The start of the range to settle is derived from the loaded settlement info for that
            // date.
            DateTime fechaDesde = GetFechaDesdePorFechaAsync(infoAlquiler!, fecha);
            // Errors are cleared before recomputing, so the checks below see only this run's
            // errors.
            CleanErrors(doc);
            await TraerNombresItemsLiquidacion(doc.InfoReferencia!.DocumentoQueReferencia, infoAlquiler);

            foreach (var item in infoAlquiler!.Detalle!)
            {
                // While the header carries the one-settlement-per-day error, every item gets 0
                // periods. Otherwise the item itself receives any date errors from the period
                // calculation.
                item.PeriodosAlquilerLiquidar = doc.Header.HasError(Errors.RENTAACTIVOS_SoloUnaLiquidacionPorFechaEnElMismoDia) ? 0 : 
                                                                      await item.CalcularCantidadAlquiler(
                                                                              item.ItemAlquiler,
                                                                              fechaDesde,
                                                                              fecha,
                                                                              dpCx
                                                                       );

                // Each item is validated right after its periods are set.
                await VldLiquidarRentaActivosAsync(doc, item);
            }
        }
        

        /// <summary>
        /// Runs the period checks and the rented-versus-periods checks first. The async settlement
        /// checks run only when those left no inconsistency on the item.
        /// </summary>
        public static async Task VldLiquidarRentaActivosAsync(EngineDocument document, InfoLiquidarAlquiler infoLiquida)
        {
            VldPeriodosLiquidar(document, infoLiquida);
            VldAlquiladoVSPeriLiquidar(document, infoLiquida);
            if (!infoLiquida.TieneInconsistencias)
            {
                await VldLiquidarAlquilerAsync(document, infoLiquida);
                await ValidarPermitirLiquidarMasQueAlquiladoAsync(document, infoLiquida);
            }
        }

      

      

        /// <summary>
        /// After a document is saved, checks whether the order it references is now fully settled.
        /// This happens only when some document references this one, and InfoReferencia must be
        /// set.
        /// </summary>
        public static async Task RevisarLiquidacionCompleta(EngineDocument doc)
        {
            using var dpCx = Cx.Clone(doc.Context);
            var docsQuereferencian = await GetDocsQueReferencianAsync(doc.Header.StrIdDocumento, dpCx);
            if (docsQuereferencian.Count == 0) return;

            await RevisarLiquidacionCompleta(doc.InfoReferencia.DocumentoQueReferencia, doc.Context);
        }


        /// <summary>
        /// Reloads the totals and treats the order as settled when, for every rental item, the
        /// quantity rented does not exceed the quantity already settled. For example, 3 rented and
        /// 2 settled keeps it open. Non-rental lines are ignored, so an order with no rental items
        /// counts as settled.
        /// </summary>
        public static async Task RevisarLiquidacionCompleta(string idPedido, DapperContext context)
        {

            using var dpCx = Cx.Clone(context);

            InfoLiquidarAlquilerHeader estadoAlquiler = await GetInfoLiquidarAsync(idPedido, dpCx);
            var liquidado = true;
            // ItemAlquiler is dereferenced, so each detail must carry its item.
            foreach (var item in estadoAlquiler.Detalle!.Where(x => x.ItemAlquiler!.Bit_AF_Alquiler == true))
            {
                if (item.CantidadAlquilada > item.CantidadLiquidadaAnterior)
                {
                    liquidado = false;
                    break;
                }
            }

            // The RentarActivoFijo demand action runs on the order header, using the same
            // connection clone.
            if (liquidado)
            {
                var pedidoHeader = await GetDoumentHeaderPedidoAuxAsync(idPedido, dpCx);
                await Demanda.DemandaFuncs.EjecutarAccionAsync(EvvaRex.Modelos.Shared.Enums.Acciones.RentarActivoFijo, pedidoHeader, null, dpCx);
            }
           
        }
    }
}

/*
 * Loads order headers for demand management, works out totals over them, and moves each order
 * through the states of a configurable workflow. GetDemandaInfoAsync builds SQL from a
 * DemandaFilter (usually created by GetNewFilter) and maps each row into the order, its billing
 * header, customer, agency and current state with one Dapper multi-mapping query. Each state row
 * carries comma-separated action ids: GetCommands turns them into UI commands and
 * RunIncomingActions runs them after a move forward. Both go through SelectorAcciones, which maps
 * an id to an ActionInfo that holds the action delegate and its command factory, and each command
 * calls back into EjecutarAccionAsync when executed. State changes write only IdFlujoDetalle, swap
 * the in-memory state object and send a GestionDemanda message with the document id and the new
 * state.
 */
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.BussinessObjects.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Demanda;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using EngineFuncs = EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs;

namespace EvvaRex.BussinessObjects.Demanda
{
    /// <summary>
    /// Static, so the action metadata in accionDemandaInfo is shared by every caller in the
    /// process; it is the only state the class keeps.
    /// </summary>
    public static class DemandaFuncs
    {
        /// <summary>
        /// Returns every order that matches the filter, or an empty list when the query fails. When
        /// IdDocumento is set, only the document filter is applied and the customer, date and
        /// workflow options are ignored.
        /// </summary>
        public static async Task<List<Merlin_MovimientoDocumentos_Pedidos_Enc>> GetDemandaInfoAsync(this DemandaFilter filter, DapperContext context)
        {
            // Works on a clone of the caller's context that is disposed when the using block ends,
            // as most methods here do.
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                // Collects filter segments, each wrapped in parentheses and joined with "and". For
                // example, customer 15 with selected states 3 and 7 gives "( enc.NumIdContrato =
                // 15) and ( ped.IdFlujoDetalle in (3,7) )".
                string where = string.Empty;

                void AgregarFiltros()
                {
                    // A document id overrides the other filters, so a single-order lookup is not
                    // narrowed by the default state selection that GetNewFilter sets up.
                    if (!filter.IdDocumento.IsNullOrEmptyOrWhiteSpace()) AgregarSegmento(FiltroDocumento()); else
                    {
                        AgregarSegmento(FiltroTercero());
                        AgregarSegmento(FiltroFechas());
                        AgregarSegmento(FiltroFlujos());
                    }
                }
                // Blank segments are skipped, so a filter that yields nothing adds no empty "()"
                // and no dangling "and".
                void AgregarSegmento(string nextSegment)
                {
                    if (nextSegment.IsNullOrEmptyOrWhiteSpace()) return;
                    if (where.IsNullOrEmptyOrWhiteSpace()) where = "(" + nextSegment + ")"; else
                        where += " and (" + nextSegment + ")";
                }

                // Zero or null means no customer filter. The id is written into the SQL as a
                // number and compared on the billing header, so orders with no billing header
                // never match while this filter is active.
                string FiltroTercero()
                {
                    return filter.Idtercero.IsZeroOrNull() ?
                    string.Empty :
                    $" enc.NumIdContrato = {filter.Idtercero}";
                }

                // FechaInicial goes through TruncTime and FechaFinal through JustBeforeNextDay
                // before both are formatted as ANSI text. BETWEEN includes both ends, so the whole
                // of the final day falls inside the range.
                string FiltroFechas()
                {
                    var tmpFi = filter.FechaInicial.TruncTime().ToAnsiPlain(DatePart.Both);
                    var tmpFf = filter.FechaFinal.JustBeforeNextDay().ToAnsiPlain(DatePart.Both);

                    // The option picks which order date the range applies to. None, or any value
                    // without a case, adds no date filter.
                    switch (filter.OpcionesDeFecha)
                    {
                        case OpcionesFechaPedido.None:
                            return string.Empty;
                        case OpcionesFechaPedido.Pedido:
                            return $" ped.DatFechaPedido between '{tmpFi}' and '{tmpFf}' ";
                        case OpcionesFechaPedido.Entrega:
                            return $" ped.DatFechaEntrega between '{tmpFi}' and '{tmpFf}' ";
                        case OpcionesFechaPedido.Recogida:
                            return $" ped.DatFehaRecogida between '{tmpFi}' and '{tmpFf}' ";
                    }
                    return string.Empty;
                }

                // Gathers the ids of the selected states across all flows into one IN list. When
                // nothing is selected, no state filter is applied at all, so orders in every state
                // are returned rather than none.
                string FiltroFlujos()
                {
                    if (filter.Flujos == null) return string.Empty;

                    string idsFlujosDetalle = string.Empty;
                    foreach (var flujo in filter.Flujos)
                    {
                        foreach (var estado in flujo.EvvaRex_DemandaFlujoDealle)
                        {
                            if (estado.IsSelected)
                            {
                                // The first id is written without a comma, so selected ids 3, 7
                                // and 9 give "3,7,9".
                                if (idsFlujosDetalle.IsNullOrEmptyOrWhiteSpace())
                                    idsFlujosDetalle = estado.Id.ToString();
                                else
                                    idsFlujosDetalle += $",{estado.Id}";
                            }
                        }
                    }

                    return idsFlujosDetalle.IsNullOrEmptyOrWhiteSpace() ? string.Empty : $" ped.IdFlujoDetalle in ({idsFlujosDetalle}) ";
                }

                // Only reached when IdDocumento is non-blank. The value is bound as the
                // @IdDocumento parameter from the anonymous object passed to QueryAsync, not
                // written into the SQL text.
                string FiltroDocumento()
                {
                    return filter.IdDocumento.IsNullOrEmptyOrWhiteSpace() ? string.Empty : " enc.StrIdDocumento = @IdDocumento";
                }

                // The five column groups are separated by literal '_SplitPoint_' columns. This
                // name is also the splitOn argument, so Dapper cuts each row at those columns into
                // the five types listed below, in order. Merlin_Contratos is joined twice: as ter
                // for the billing header's customer and as age for the order's agency.
                string cmd = @"select 
    ped.* , 'enc' as _SplitPoint_, 
    enc.* , 'ter' as _SplitPoint_, 
    ter.* , 'age' as _SplitPoint_, 
    age.* , 'flj' as _SplitPoint_, 
    flj.* 
from Merlin_MovimientoDocumentos_Pedidos_Enc as ped 
    left outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc on ped.StrIdDocumento = enc.StrIdDocumento 
    left outer join Merlin_Contratos as ter on enc.NumIdContrato = ter.NumIdContrato 
    left outer join Merlin_Contratos as age on ped.NumIdTerceroAgencia = age.NumIdContrato 
    left outer join EvvaRex_DemandaFlujoDealle as flj on flj.Id = ped.IdFlujoDetalle 
";

                // Must run before the WHERE clause is appended, because the local functions fill
                // in where.
                AgregarFiltros();
                // The SQL literal ends in a newline, so "Where" needs no leading space. With no
                // segments the query returns every order.
                cmd += where.IsNullOrEmptyOrWhiteSpace() ? string.Empty : $"Where {where}";

                try
                {
                    // The order must match the select groups. obs[2] and obs[3] are both
                    // Merlin_Contratos, and only their position tells the customer apart from the
                    // agency.
                    var types = new Type[]
                    {
                        typeof(Merlin_MovimientoDocumentos_Pedidos_Enc),
                        typeof(Merlin_MovimientoDocumentosFacturacion_Enc),
                        typeof(Merlin_Contratos),
                        typeof(Merlin_Contratos),
                        typeof(EvvaRex_DemandaFlujoDealle)
                    };

                    // All joins are left outer. Each group starts with a non-null '_SplitPoint_'
                    // literal, so Dapper always builds obs[1]; an order with no billing header gets
                    // one whose fields are empty.
                    var info = (await dpCx.QueryAsync<Merlin_MovimientoDocumentos_Pedidos_Enc>(cmd, types, (obs) =>
                    {
                        // Wires the mapped objects into one graph for each row, so callers reach
                        // the customer through the billing header and the state through
                        // EvvaRex_DemandaFlujoDealle.
                        var ped = (Merlin_MovimientoDocumentos_Pedidos_Enc)obs[0];
                        ped.Merlin_MovimientoDocumentosFacturacion_Enc = (Merlin_MovimientoDocumentosFacturacion_Enc)obs[1];
                        // The customer belongs to the billing header, not to the order. The agency
                        // on the next line belongs to the order itself.
                        ped.Merlin_MovimientoDocumentosFacturacion_Enc.Merlin_Contratos = (Merlin_Contratos)obs[2];
                        ped.Merlin_Contratos_Agencia = (Merlin_Contratos)obs[3];
                        ped.EvvaRex_DemandaFlujoDealle = (EvvaRex_DemandaFlujoDealle)obs[4];

                        return ped;
                    }, new { filter.IdDocumento }, null, true, "_SplitPoint_")).ToList();
                    return info;
                }
                catch (Exception ex)
                {
                    // Records the exception as an inconsistency on the filter's validation state
                    // instead of rethrowing it.
                    filter.EstadoValidar.AddInconsistencia(ex);
                }
                // Any query or mapping failure ends here, recorded on the filter, so callers can
                // tell an error apart from "no matching orders".
                return new List<Merlin_MovimientoDocumentos_Pedidos_Enc>();
            }
        }

        public static List<Total> CalcularTotales(List<Merlin_MovimientoDocumentos_Pedidos_Enc> pedidos)
        {
            var tmpTotales = new List<Modelos.Shared.Demanda.Total>();
            tmpTotales.Add(new Total("Todos"));
            tmpTotales.Add(new Total("Seleccionados"));

            // Looks up the entries by label right after adding them, so the labels here must match
            // the ones passed to the Total constructors.
            var tmpctn = tmpTotales.Where(x => x.Etiqueta == "Seleccionados").FirstOrDefault();
            // Empty input gives zero counts and zero sums, since Count and Sum over no items
            // return 0.
            tmpctn.Contador = pedidos.Where(x => x.IsSelected).Count();
            tmpctn.Valor = pedidos.Where(x => x.IsSelected).Sum(x => x.Merlin_Movimientos_Pedidos.Sum(y => y.NumValor));
            tmpctn.Cantidad = pedidos.Where(x => x.IsSelected).Sum(x => x.Merlin_Movimientos_Pedidos.Sum(y => y.NumCantidad));

            var tmpctn0 = tmpTotales.Where(x => x.Etiqueta == "Todos").FirstOrDefault();
            tmpctn0.Contador = pedidos.Count();
            tmpctn0.Valor = pedidos.Sum(x => x.Merlin_Movimientos_Pedidos.Sum(y => y.NumValor));
            tmpctn0.Cantidad = pedidos.Sum(x => x.Merlin_Movimientos_Pedidos.Sum(y => y.NumCantidad));

            return tmpTotales;
        }

        /// <summary>
        /// Builds the default filter: only flows that own at least one state used by some order,
        /// each with all of its states sorted by IdEstado. Every state is also added to the flat
        /// Estados list.
        /// </summary>
        public static async Task<DemandaFilter> GetNewFilter(DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var filter = new DemandaFilter();

                filter.Estados = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_DemandaFlujoDealle>();

                // The IN subquery limits the result to flows with a state that some order points
                // at, which makes the left join act like an inner join. The nolock hints read
                // without taking shared locks.
                string cmd = $@"select distinct enc.* 
    from EvvaRex_DemandaFlujo as enc with (nolock) 
        left outer join EvvaRex_DemandaFlujoDealle as det with (nolock) on det.IdFlujo = enc.Id 
    where det.Id in ( 
        select distinct IdFlujoDetalle 
            from Merlin_MovimientoDocumentos_Pedidos_Enc) 
";
                var tmpFlujos = (await dpCx.QueryAsync<EvvaRex_DemandaFlujo>(cmd)).ToList();
                // Runs one extra query per flow to load its states, sorted by IdEstado so they
                // appear in workflow order.
                foreach (var flujo in tmpFlujos)
                {
                    var estadosFlujo = (await dpCx.Select<EvvaRex_DemandaFlujoDealle>().WithNoLock().Where<EvvaRex_DemandaFlujoDealle>(x => x.IdFlujo == flujo.Id).ToListAsync());
                    flujo.EvvaRex_DemandaFlujoDealle = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_DemandaFlujoDealle>(estadosFlujo.OrderBy(o => o.IdEstado).ToList());
                }

                filter.Flujos = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_DemandaFlujo>(tmpFlujos);

                foreach (var item in filter.Flujos)
                {
                    foreach (var item2 in item.EvvaRex_DemandaFlujoDealle)
                    {
                        // Preselects every state that is not closed. The default search through
                        // FiltroFlujos therefore leaves out orders in closed states, as long as at
                        // least one open state exists.
                        if (!item2.Cerrado) item2.IsSelected = true;

                        filter.Estados.Add(item2);
                    }
                }

                return filter;
            }
        }

        /// <summary>
        /// Looks up one order by document id. It still builds a full default filter, which runs the
        /// flow queries, and then relies on IdDocumento overriding the other filters. Returns null
        /// when no row matches or when the query fails.
        /// </summary>
        public static async Task<Merlin_MovimientoDocumentos_Pedidos_Enc> GetDemandaInfoAsync(string id, DapperContext context)
        {
            var filter = await GetNewFilter(context);
            filter.IdDocumento = id;

            var infoDoc = await GetDemandaInfoAsync(filter, context);
            return infoDoc.FirstOrDefault();
        }

        /// <summary>
        /// Works out the workflow for a document in the engine from its module and from whether its
        /// customer counts as foreign.
        /// </summary>
        public static async Task<int> GetIdFlujoAsync(EngineDocument doc)
        {
            using (var dpCx = Cx.Clone.Invoke(doc.Context))
            {
                var modulo = (Modules)doc.Header.IntIdModulo;
                var exportacion = await EsExportacion(doc.Header.NumIdContrato, dpCx);

                return await GetIdFlujoAsync(modulo, exportacion, dpCx);
            }
        }

        /// <summary>
        /// Uses the billing header already attached to the order if there is one. Otherwise it
        /// loads the header by StrIdDocumento, so orders mapped by GetDemandaInfoAsync avoid the
        /// extra query.
        /// </summary>
        public static async Task<int> GetIdFlujoAsync(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {

                var enc = pedido.Merlin_MovimientoDocumentosFacturacion_Enc ?? await DocEngine.Validations.EngineFuncs.GetDocHeaderByIdAsync(pedido.StrIdDocumento, dpCx);
                var modulo = (Modules)enc.IntIdModulo;
                var exportacion = await EsExportacion(enc.NumIdContrato, dpCx);

                return await GetIdFlujoAsync(modulo, exportacion, dpCx);
            }
        }

        /// <summary>
        /// Counts a customer as foreign when the level-1 code of its location differs from the
        /// company's. The customer's row is the geo view row whose level-3 code equals the
        /// contract's StrCodigoGeo. The company's row is found through the InfoEmpresa cached under
        /// key 0. The contract's code must match a row, or geoDoc is null and the comparison
        /// throws.
        /// </summary>
        private static async Task<bool> EsExportacion(decimal idTercero, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var geoDoc = await dpCx.Select<Merlin_vw_GeoUbicaciones_tres_Niveles>().Where($" StrCodigoGeoNivel3 in (select StrCodigoGeo from Merlin_Contratos where NumIdContrato = {idTercero})").FirstOrDefaultAsync();

                var codGeoEmp = (await CacheInfo.Cache.GetAsync<InfoEmpresa>(0, dpCx)).StrCodigoGeo.Trim();
                var geoEmp = await CacheInfo.Cache.GetAsync<Merlin_vw_GeoUbicaciones_tres_Niveles>(codGeoEmp, dpCx);

                // Both codes are trimmed, so padding in the char columns does not count as a
                // difference.
                return geoDoc.StrCodigoGeoNivel1.Trim() != geoEmp.StrCodigoGeoNivel1.Trim();
            }
        }

        /// <summary>
        /// Picks the workflow id for a module. PedidosAlquiler reads the parameter
        /// RentaActivosIdFlujoPedidos, TiquetesEgresosPos uses 5, OrdenesDeServicio uses 6, and
        /// EgresosVentas reads ExportacionesIdFlujoPedidos only for a foreign customer. Every other
        /// case, including a domestic EgresosVentas, falls back to IdFlujoPedidosEstandar.
        /// </summary>
        private static async Task<int> GetIdFlujoAsync(Modules modulo, bool exportacion, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                int? idFlujo = null;
                switch (modulo)
                {
                    case Modules.PedidosAlquiler:
                        idFlujo = await CacheInfo.Cache.GetParmAsync<int>("RentaActivosIdFlujoPedidos", dpCx);
                        break;
                    case Modules.TiquetesEgresosPos:
                        idFlujo = 5;
                        break;
                    case Modules.OrdenesDeServicio:
                        idFlujo = 6;
                        break;
                    case Modules.EgresosVentas:
                        if (exportacion) idFlujo = await CacheInfo.Cache.GetParmAsync<int>("ExportacionesIdFlujoPedidos", dpCx);
                        break;
                }
                // GetParmAsync<int> returns a plain int, so once a case has assigned idFlujo it
                // keeps that value. The fallback applies only when no case set one.
                if (!idFlujo.HasValue) idFlujo = await CacheInfo.Cache.GetParmAsync<int>("IdFlujoPedidosEstandar", dpCx);

                return idFlujo.Value;
            }
        }

        /// <summary>
        /// The initial state is the row with IdEstado 1 in the cached flow. The flow must have one,
        /// or estado is null and reading Id throws.
        /// </summary>
        public static async Task<int> GetIdEstadoInicialPorFlujoAsync(int idFlujo, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var flujo = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujo>(idFlujo, dpCx);
                var estado = flujo.EvvaRex_DemandaFlujoDealle.Where(x => x.IdEstado == 1).FirstOrDefault();

                return estado.Id;
            }
        }

        /// <summary>
        /// Returns the FlujosDemanda value for the flow that owns a state. Returns null when the
        /// state is not found in the cache, or when the flow id has no matching enum member.
        /// </summary>
        public static async Task<FlujosDemanda?> GetFlujoDemandaByDetalleIdAsync(int idFlujoDetalle, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var detalle = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujoDealle>(idFlujoDetalle, dpCx);
                if (detalle == null) return null;
                
                int idflujo = detalle.IdFlujo;
                if (Enum.IsDefined(typeof(FlujosDemanda), idflujo))
                {
                    return (FlujosDemanda)idflujo;
                }
                return null;
            }
        }

        /// <summary>
        /// Pairs the metadata of one action with its delegates: Method and/or AsyncMethod do the
        /// work, and Command or AsyncCommand build its UI command. SelectorAcciones never sets
        /// Method, but the executors still call it when it is present.
        /// </summary>
        public class ActionInfo
        {
            public ActionInfo(AccionDemandaInfo info)
            {
                AccionInfo = info;
            }

            public Func<Merlin_MovimientoDocumentos_Pedidos_Enc, ProgresoTarea, DapperContext, Task> AsyncMethod { get; set; }

            public Action<Merlin_MovimientoDocumentos_Pedidos_Enc, ProgresoTarea, DapperContext> Method { get; set; }

            public Func<Merlin_MovimientoDocumentos_Pedidos_Enc, ProgresoTarea, DapperContext, DelegateCommandBase> Command { get; set; }

            public Func<Merlin_MovimientoDocumentos_Pedidos_Enc, ProgresoTarea, DapperContext, Task<DelegateCommandBase>> AsyncCommand { get; set; }

            /// <summary>
            /// The entry from the embedded JSON whose Id matches the action. It is null when the
            /// JSON has no such entry.
            /// </summary>
            public AccionDemandaInfo AccionInfo { get; set; }
        }

        /// <summary>
        /// Loads the action metadata once, before any member of the class is used. If loading
        /// throws, the type fails to initialize and every later call into DemandaFuncs throws
        /// TypeInitializationException.
        /// </summary>
        static DemandaFuncs()
        {
            GetAccionesInfo();
        }

        /// <summary>
        /// Runs an action's synchronous delegate and then its async one. An unmapped action makes
        /// SelectorAcciones throw NotSupportedException, which reaches the caller because nothing
        /// here catches it.
        /// </summary>
        public static async Task EjecutarAccionAsync(Acciones accion, Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            var methodInfo = SelectorAcciones(accion);

            if (methodInfo != null)
            {
                methodInfo.Method?.Invoke(pedido, progreso, context);

                if (methodInfo.AsyncMethod != null) await methodInfo.AsyncMethod.Invoke(pedido, progreso, context);
            }
        }

        /// <summary>
        /// Builds the UI command for an action, or returns null when its metadata says it is not a
        /// command. The synchronous factory wins over the async one. An action marked EsComando
        /// must have one of the two, or command stays null and RaiseCanExecuteChanged throws.
        /// </summary>
        public static async Task<DelegateCommandBase> GetCommand(this ActionInfo info, Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                if (info.AccionInfo.EsComando)
                {
                    DelegateCommandBase command = null;

                    if (info.Command != null) command = info.Command(pedido, progreso, context);
                    else
                    if (info.AsyncCommand != null) command = await info.AsyncCommand(pedido, progreso, context);

                    // Raised once after building, so bound controls ask for canExecute straight
                    // away using the values the factory captured.
                    command.RaiseCanExecuteChanged();
                    return command;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns a new ActionInfo on each call, holding the metadata for the id and the delegates
        /// for the action. Transporte and GuiaTransporte share the same delegates. Anticipo,
        /// ArmarLios and ConLiquidacionesParciales have no command factory.
        /// </summary>
        private static ActionInfo SelectorAcciones(Acciones accion)
        {
            var info = accionDemandaInfo.Where(x => x.Id == (int)accion).FirstOrDefault();
            switch (accion)
            {
                case Acciones.Facturar:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = Facturar,
                        AsyncCommand = GetFacturarCommand                      
                    };

                case Acciones.FacturarExportacion:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = FacturarExportacion,
                        AsyncCommand = GetFacturarExportacionCommand                        
                    };

                case Acciones.Remisionar:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = Remisionar,
                        AsyncCommand = GetRemisionarCommand
                    };

                case Acciones.RemisionarExportacion:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = RemisionarExportacion,
                        AsyncCommand = GetRemisionarExportacionCommand
                    };
                case Acciones.LiquidarAlquilerFactura:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = LiquidarAlquilerFactura,
                        Command = GetLiquidarAlquilerFacturaCommand
                    };
                case Acciones.LiquidarAlquilerRemision:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = LiquidarAlquilerRemision,
                        Command = GetLiquidarAlquilerRemisionCommand
                    };
                // Has no delegates and falls through to the NotSupportedException below.
                case Acciones.CustodiaGanadoProductos:
                    break;
                case Acciones.Transporte:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = Transporte,
                        Command = GetTransporteCommand
                    };
                case Acciones.Imprimir:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = ImprimirPedido,
                        AsyncCommand = GetImprimirPedidoCommand
                    };
                case Acciones.Anticipo:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = GenerarAnticipo                                                
                    };
                case Acciones.Avanzar:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = ProximoEstado,
                        AsyncCommand = GetEstadoSiguienteCommand
                    };

                case Acciones.Retroceder:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = EstadoAnterior,
                        AsyncCommand = GetEstadoAnteriorCommand
                    };

                case Acciones.ArmarLios:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = ArmarLiosAction                        
                    };

                case Acciones.Causar:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = ImprimirCausacion,
                        AsyncCommand = GetImprimirCausacionCommand
                    };
                
                case Acciones.Editar:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = Editar,
                        Command = GetEditarPedidoCommand
                    };

                case Acciones.Cerrar:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = Cerrar,
                        Command = GetEstadoCerradoCommand
                    };

                case Acciones.Establecerestadoinicial:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = EstablecerEstadoinicial,
                        AsyncCommand = GetEstadoInicialCommand
                    };

                case Acciones.Duplicar:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = Clonar,
                        Command = GetClonarCommand
                    };

                case Acciones.GuiaTransporte:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = Transporte,
                        Command = GetTransporteCommand
                    };

                case Acciones.Devolucion:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = Rechazos,
                        Command = GetRechazosCommand
                    };

                case Acciones.RevisarLiquidado:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = RevisarLiquidado,
                        Command = GetRevisarLiquidadoCommand
                    };
                case Acciones.ImprimirContratoAlquiler:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = ImprimirContratoAlquiler,                        
                        Command = GetImprimirContratoAlquilerCommand
                    };

                case Acciones.GenerarEtiquetasDespacho:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = GenerarEtiquetasDespacho,
                        Command = GetGenerarEtiquetasDespacho
                    };

                case Acciones.LiquidarParcialAlquilerFactura:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = LiquidarParcialAlquilerFactura,
                        Command = GetLiquidarAlquilerParcialFacturaCommand
                    };
                case Acciones.LiquidarParcialAlquilerRemision:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = LiquidarParcialAlquilerRemision,
                        Command = GetLiquidarAlquilerParcialRemisionCommand
                    };
                case Acciones.ConLiquidacionesParciales:
                    return new ActionInfo(info)
                    {
                        AsyncMethod = ConLiquidacionesParcialesAsync
                    };
            }

            // Reached by CustodiaGanadoProductos and by any Acciones value without a case. The
            // exception message is the enum name.
            throw new NotSupportedException(accion.ToString());
        }

        /// <summary>
        /// Queues a REPORTSPrintDocByDocId task that prints the generic rental contract report,
        /// filtered to this order through the IdDocWhere parameter. The handler of that task does
        /// the printing.
        /// </summary>
        private static async Task ImprimirContratoAlquiler(Merlin_MovimientoDocumentos_Pedidos_Enc enc, ProgresoTarea tarea, DapperContext context)
        {
            var holder = new ReportHolder("Imprimir", PrintProccessMode.Dinamico)
            {
                Reports = new AsyncObservableCollection<PrintInfo>()
            };

            var info = await ReportFuncs.AddGenericReport(holder, ReportesEmpresa.ReporteGenerico__ContratoRentaActivos, 0, context);
            ReportFuncs.AddParameter(info, ParmsAllowed.IdDocWhere, enc.StrIdDocumento);

            await TaskFuncs.PutTaskAsync("REPORTSPrintDocByDocId", holder, context, DifundirAOtrasSessiones.Si);
        }

        /// <summary>
        /// Recalculates the transport packaging of the order, casting its Liar value to the Liar
        /// enum.
        /// </summary>
        private static async Task ArmarLiosAction(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            await DocEngine.Validations.EngineFuncs.Empaques.CalcularEmpaqueTransporteAsync(pedido, (Liar)pedido.Liar, true, context);
        }

        /// <summary>
        /// Creates a down-payment preventa document for the order, worth PorcentajeAnticipoAlquiler
        /// percent of the consolidated total. A cash box must be registered for this machine. It
        /// runs only if no Anticipo reference exists yet, so each order gets at most one, and a
        /// repeat call does nothing.
        /// </summary>
        private static async Task GenerarAnticipo(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            var senderCaja = await EngineFuncs.GetCajaByMachineNameAsync(context.MachineName, context);
            if(senderCaja != null) 
            { 
                if (!await EngineFuncs.ExisteDocReferenciadoAsync(pedido.StrIdDocumento, TipoReferenciaDocumento.Anticipo, context))
                {
                    var totals = await EngineFuncs.GetTotalConsolidadoDocumentos(new List<string> { pedido.StrIdDocumento }, progreso, context);
                    var pocentaje = await CacheInfo.Cache.GetParmAsync<decimal>("PorcentajeAnticipoAlquiler", context);
                    var def = EngineFuncs.GetDocDefinition(Modules.DocumentosDePreventa, DocCustomizations.Default);
                    // Programado mode builds the document in code, without a user editing it. The
                    // customer comes from the billing header, which must be loaded on the order.
                    def.Config.ModoProcesamiento = ModoProcesamiento.Programado;
                    def.Config.IdTercero = pedido.Merlin_MovimientoDocumentosFacturacion_Enc.NumIdContrato;
                    using (var dpCx = Cx.Clone.Invoke(context))
                    {
                        var fact = await DocEngine.Validations.EngineFuncs.CreateDummieDocument(def.Config, dpCx);
                        var idconepto = await CacheInfo.Cache.GetParmAsync<decimal>("NumIdConceptoAnticiposPedidos", dpCx);
                        var tmpfact = fact;
                        // The order's final document number is written into
                        // StrDocReferenciaCompras on the new header, which links the down payment
                        // back to the order.
                        var pdfDocFinal = await Funcs.GetDocFinalByDocKeyAsync(pedido.StrIdDocumento, dpCx);
                        await DocEngine.Validations.EngineFuncs.SetHeaderValue(tmpfact, "StrDocReferenciaCompras", pdfDocFinal);

                        // Adds one line with the configured down-payment concept and quantity 1,
                        // then sets its unit price to the computed amount.
                        var itm = await DocEngine.Validations.EngineFuncs.AddItem(tmpfact, idconepto, 1);

                        // For example, ValorTotal 1,234,567 at 30 percent gives 370,370.1, which
                        // rounds to 370,370. Math.Round on a decimal defaults to
                        // round-half-to-even, so 12.5 rounds to 12.
                        await DocEngine.Validations.EngineFuncs.ModificarValorUnitario(tmpfact, itm, Math.Round(totals.ValorTotal * (pocentaje / 100), 0));

                        await DocEngine.Validations.EngineFuncs.AsegurarMovimientoCaja(tmpfact);

                        var strIdDocFinal = await DocEngine.Validations.EngineFuncs.SaveProgramaticDocument(tmpfact, false);

                        // Only a valid saved document is referenced back to the order and opened.
                        // Otherwise the header, line and cash-movement errors are copied onto the
                        // order so the caller can see them.
                        if (tmpfact.IsValid)
                        {
                            await DocEngine.Validations.EngineFuncs.ReferenciarDocumentoAsync(pedido.StrIdDocumento, tmpfact.Header.StrIdDocumento, TipoReferenciaDocumento.Anticipo, context);
                            await Funcs.AbrirDocumento(tmpfact.Header.StrIdDocumento, def.MyGuid, tmpfact.Context);
                        }
                        else
                        {
                            pedido.EstadoValidar.JoinSimple(tmpfact.Header);
                            pedido.EstadoValidar.JoinSimple(itm);
                            pedido.EstadoValidar.JoinSimple(tmpfact.MovimientoCaja.FirstOrDefault()?.EstadoValidar);
                        }
                        tmpfact = null;
                        itm = null;
                        strIdDocFinal = null;
                    }
                }
            }
            else pedido.HandleError(true, Errors.TESORERIA_CajaBancoRequerida);
            // Runs on every path, so any inconsistency on the order, including a missing cash box,
            // also adds DEMANDA_NoPudeGenerarAnticipo.
            pedido.HandleError(pedido.TieneInconsistencias, Errors.DEMANDA_NoPudeGenerarAnticipo);
        }

        /// <summary>
        /// Builds the remission for the order. Old validation results are cleared first, so only
        /// this attempt's errors stay. The header's validation is copied onto both the progress
        /// task and the order.
        /// </summary>
        private static async Task Remisionar(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            pedido.EstadoValidar.Clean();
            var fact = await DocEngine.Validations.EngineFuncs.RemisionarPedido(pedido.StrIdDocumento, context, progreso);

            progreso.EstadoValidar.JoinSimple(fact.Header.EstadoValidar);
            pedido.EstadoValidar.JoinSimple(fact.Header.EstadoValidar);

            // Post-processing and printing run only when the remission has no functional errors.
            // The code waits 100 ms before printing.
            if (!fact.TieneErroresFuncionales())
            {
                await DocEngine.Validations.EngineFuncs.PostProcesoPedido(pedido, fact, context);

                await Task.Delay(100);
                await EngineFuncs.PrintDocument(fact);
            }
        }

        /// <summary>
        /// Same flow as Remisionar, but without the delay and without printing.
        /// </summary>
        private static async Task RemisionarExportacion(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            pedido.EstadoValidar.Clean();
            var fact = await DocEngine.Validations.EngineFuncs.RemisionarPedido(pedido.StrIdDocumento, context, progreso);

            progreso.EstadoValidar.JoinSimple(fact.Header.EstadoValidar);
            pedido.EstadoValidar.JoinSimple(fact.Header.EstadoValidar);

            if (!fact.TieneErroresFuncionales())
            {
                await DocEngine.Validations.EngineFuncs.PostProcesoPedido(pedido, fact, context);
            }
        }

        /// <summary>
        /// Runs EngineFuncs.RevisarLiquidacionCompleta on the order's document id, using a cloned
        /// context.
        /// </summary>
        private static async Task RevisarLiquidado(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            using(var dpCx = Cx.Clone.Invoke(context))
            {
                await EngineFuncs.RevisarLiquidacionCompleta(pedido.StrIdDocumento, dpCx);
            }
        }

        /// <summary>
        /// Invoices the order. Unlike Remisionar, it copies errors onto the order only, not onto
        /// the progress task. With no functional errors, the steps run in order: post-process the
        /// order, then SendFaceDocument, then PrintDocument.
        /// </summary>
        private static async Task Facturar(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            pedido.EstadoValidar.Clean();
            var fact = await DocEngine.Validations.EngineFuncs.FacturarPedido(pedido.StrIdDocumento, context, progreso);

            pedido.EstadoValidar.JoinSimple(fact.Header.EstadoValidar);

            if (!fact.TieneErroresFuncionales())
            {
                await DocEngine.Validations.EngineFuncs.PostProcesoPedido(pedido, fact, context);
                
                await EngineFuncs.SendFaceDocument(fact);

                await EngineFuncs.PrintDocument(fact);
            }
        }

        /// <summary>
        /// Same as Facturar without the final print.
        /// </summary>
        private static async Task FacturarExportacion(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            pedido.EstadoValidar.Clean();
            var fact = await DocEngine.Validations.EngineFuncs.FacturarPedido(pedido.StrIdDocumento, context, progreso);

            pedido.EstadoValidar.JoinSimple(fact.Header.EstadoValidar);

            if (!fact.TieneErroresFuncionales())
            {
                await DocEngine.Validations.EngineFuncs.PostProcesoPedido(pedido, fact, context);
                
                await EngineFuncs.SendFaceDocument(fact);
            }
        }

        /// <summary>
        /// Moves the order to the first state flagged Cerrado in its current flow. If the flow has
        /// no such state, nothing is written and no message is sent. Incoming actions of the closed
        /// state are not run.
        /// </summary>
        private static async Task Cerrar(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var estado = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujoDealle>(pedido.IdFlujoDetalle, dpCx);
                var flujo = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujo>(estado.IdFlujo, dpCx);
                var nuevoEstado = flujo.EvvaRex_DemandaFlujoDealle.Where(x => x.Cerrado).FirstOrDefault();

                if (nuevoEstado != null)
                {
                    pedido.IdFlujoDetalle = nuevoEstado.Id;
                    // GetMemberNames limits the update to the IdFlujoDetalle column, so other
                    // pending edits on the object are not saved.
                    await dpCx.UpdateAsync(pedido, pedido.GetMemberNames(g => new { g.IdFlujoDetalle }));
                    pedido.EvvaRex_DemandaFlujoDealle = nuevoEstado;

                    Messenger.Default.Send(new GenericMessage(MessageType.GestionDemanda, string.Empty, pedido.StrIdDocumento, nuevoEstado), MessageType.GestionDemanda);
                }
            }
        }

        /// <summary>
        /// Moves the order to the non-special state with the lowest IdEstado above the current one.
        /// For example, with states 1, 2, 3 (special) and 4, an order at 2 moves to 4. At the last
        /// state GetNextState returns null and nothing changes.
        /// </summary>
        public static async Task ProximoEstado(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var estado = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujoDealle>(pedido.IdFlujoDetalle, dpCx);
                var flujo = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujo>(estado.IdFlujo, dpCx);
                var nuevoEstado = await GetNextState(estado, dpCx);

                if (nuevoEstado != null)
                {
                    pedido.IdFlujoDetalle = nuevoEstado.Id;
                    await dpCx.UpdateAsync(pedido, pedido.GetMemberNames(g => new { g.IdFlujoDetalle }));
                    // Must be set before RunIncomingActions, which reads the incoming actions from
                    // the state attached to the order.
                    pedido.EvvaRex_DemandaFlujoDealle = nuevoEstado;

                    await RunIncomingActions(pedido, progreso, dpCx);

                    Messenger.Default.Send(new GenericMessage(MessageType.GestionDemanda, string.Empty, pedido.StrIdDocumento, nuevoEstado), MessageType.GestionDemanda);
                }
            }
        }



        /// <summary>
        /// Prints the order document itself.
        /// </summary>
        public static async Task ImprimirPedido(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                await DocEngine.Validations.EngineFuncs.PrintDocumentByDocId(pedido.StrIdDocumento, dpCx);
            }
        }

        /// <summary>
        /// Registered for the Causar action, this prints the remission document
        /// (StrIdDocumentoRemision), not the order.
        /// </summary>
        public static async Task ImprimirCausacion(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                await DocEngine.Validations.EngineFuncs.PrintDocumentByDocId(pedido.StrIdDocumentoRemision, dpCx);
            }
        }

        /// <summary>
        /// Loads the remission header to get its customer, then queues a print task for the
        /// dispatch label report of that remission.
        /// </summary>
        public static async Task GenerarEtiquetasDespacho(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var doc = await DocEngine.Validations.EngineFuncs.GetDocHeaderByIdAsync(pedido.StrIdDocumentoRemision, dpCx);

                var holder = new ReportHolder("Imprimir", PrintProccessMode.Dinamico)
                {
                    Reports = new AsyncObservableCollection<PrintInfo>()
                };

                await DocEngine.Validations.EngineFuncs.AddLabelsReport(holder, doc.NumIdContrato, pedido.StrIdDocumentoRemision, dpCx);
                await TaskFuncs.PutTaskAsync("REPORTSPrintDocByDocId", holder, dpCx, DifundirAOtrasSessiones.Si);
            }
        }

        /// <summary>
        /// Moves the order to the non-special state with the highest IdEstado below the current
        /// one, or to the state with IdEstado 1 if there is none. With states 1, 2 (special) and 3,
        /// an order at 3 moves to 1. An order already at 1 gets state 1 written again and the
        /// message sent again.
        /// </summary>
        public static async Task EstadoAnterior(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var estado = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujoDealle>(pedido.IdFlujoDetalle, dpCx);
                var flujo = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujo>(estado.IdFlujo, dpCx);
                var nuevoEstado = (await GetPreviousState(estado, dpCx)) ?? flujo.EvvaRex_DemandaFlujoDealle.Where(x => x.IdEstado == 1).FirstOrDefault();

                if (nuevoEstado != null)
                {
                    pedido.IdFlujoDetalle = nuevoEstado.Id;
                    await dpCx.UpdateAsync(pedido, pedido.GetMemberNames(g => new { g.IdFlujoDetalle }));
                    pedido.EvvaRex_DemandaFlujoDealle = nuevoEstado;

                    Messenger.Default.Send(new GenericMessage(MessageType.GestionDemanda, string.Empty, pedido.StrIdDocumento, nuevoEstado), MessageType.GestionDemanda);
                }
            }
        }

        /// <summary>
        /// Reads the flow from the cache and skips states flagged EsCasoEspecial. Returns null when
        /// no higher state qualifies.
        /// </summary>
        public static async Task<EvvaRex_DemandaFlujoDealle> GetNextState(EvvaRex_DemandaFlujoDealle estadoActual, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var flujo = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujo>(estadoActual.IdFlujo, dpCx);
                var nuevoEstado = flujo.EvvaRex_DemandaFlujoDealle.Where(x => x.IdEstado > estadoActual.IdEstado && !x.EsCasoEspecial).OrderBy(x => x.IdEstado).FirstOrDefault();

                return nuevoEstado;
            }
        }

        /// <summary>
        /// The mirror of GetNextState, searching downward. Returns null when no lower non-special
        /// state exists.
        /// </summary>
        public static async Task<EvvaRex_DemandaFlujoDealle> GetPreviousState(EvvaRex_DemandaFlujoDealle estadoActual, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var flujo = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujo>(estadoActual.IdFlujo, dpCx);                
                var nuevoEstado = flujo.EvvaRex_DemandaFlujoDealle.Where(x => x.IdEstado < estadoActual.IdEstado && !x.EsCasoEspecial).OrderByDescending(x => x.IdEstado).FirstOrDefault();

                return nuevoEstado;
            }
        }

        /// <summary>
        /// Resets the order to IdEstado 1 of the flow that GetIdFlujoAsync works out from its
        /// module and customer, not of the flow it is in now. This can move the order into a
        /// different flow. A null order is ignored.
        /// </summary>
        private static async Task EstablecerEstadoinicial(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            if (pedido == null) return;
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var idFlujo = await GetIdFlujoAsync(pedido, dpCx);
                var flujo = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujo>(idFlujo, dpCx);
                var estado = flujo.EvvaRex_DemandaFlujoDealle.Where(x => x.IdEstado == 1).FirstOrDefault();

                pedido.IdFlujoDetalle = estado.Id;
                await dpCx.UpdateAsync(pedido, pedido.GetMemberNames(g => new { g.IdFlujoDetalle }));
                pedido.EvvaRex_DemandaFlujoDealle = estado;

                Messenger.Default.Send(new GenericMessage(MessageType.GestionDemanda, string.Empty, pedido.StrIdDocumento, estado), MessageType.GestionDemanda);
            }
        }

        /// <summary>
        /// Opens the order in its editor, but only when the billing header is loaded. Rental orders
        /// go to the RENTAACTIVOS_Pedido task and all others to the generic engine document task.
        /// Each task receives the definition guid and the document id.
        /// </summary>
        private static async Task Editar(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            if (pedido.Merlin_MovimientoDocumentosFacturacion_Enc != null)
            {
                if (pedido.Merlin_MovimientoDocumentosFacturacion_Enc.IntIdModulo == (int)Modules.PedidosAlquiler)
                {
                    var def = EngineFuncs.GetDocDefinitionPedidoDeAlquilerEstandar();
                    await TaskFuncs.PutTaskAsync("RENTAACTIVOS_Pedido", new string[] { def.MyGuid, pedido.StrIdDocumento }, context, DifundirAOtrasSessiones.Si);
                }
                else
                {
                    var def = EngineFuncs.GetDocDefinitionPedidoDeVenta();
                    await TaskFuncs.PutTaskAsync("ADMINISTRATIVO_NewEngineDocument", new string[] { def.MyGuid, pedido.StrIdDocumento }, context, DifundirAOtrasSessiones.Si);
                }
            }
        }

        /// <summary>
        /// Builds the commands listed in the current state's Commands text. Actions marked
        /// TransicionManual go to ComandosDeEstado and the rest to ComandosDeGestion. The order
        /// must have its state attached, or the first line throws outside the try.
        /// </summary>
        public static async Task<DemandaCommands> GetCommands(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            if (ped.EvvaRex_DemandaFlujoDealle.Commands.IsNullOrEmptyOrWhiteSpace()) return new DemandaCommands();

            var sCommands = ped.EvvaRex_DemandaFlujoDealle.Commands.ComaSepToListString(',');

            var demandaCommands = new DemandaCommands();
            foreach (var command in sCommands)
            {
                try
                {
                    // int.Parse accepts surrounding spaces, so " 7" parses. A non-numeric entry,
                    // an unsupported action or a failing factory lands in the catch, is recorded
                    // on the order and is skipped, and the loop moves on to the remaining ids.
                    var idCommand = (Acciones)int.Parse(command);
                    var accion = SelectorAcciones(idCommand);
                    if (accion.AccionInfo.TransicionManual) demandaCommands.ComandosDeEstado.Add(await accion.GetCommand(ped, progreso, context)); else
                        demandaCommands.ComandosDeGestion.Add(await accion.GetCommand(ped, progreso, context));
                }
                catch (Exception ex)
                {
                    ped.EstadoValidar.AddInconsistencia(ex);
                }
            }
            return demandaCommands;

        }

        /// <summary>
        /// Runs the actions listed in the new state's IncomingActions, in the order written. A
        /// failing action is recorded on the order and the rest still run.
        /// </summary>
        private static async Task RunIncomingActions(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            if (pedido.EvvaRex_DemandaFlujoDealle.IncomingActions.IsNullOrEmptyOrWhiteSpace()) return;

            var sActions = pedido.EvvaRex_DemandaFlujoDealle.IncomingActions.ComaSepToListString(',');
            foreach (var sAccion in sActions)
            {
                try
                {
                    var action = SelectorAcciones((Acciones)int.Parse(sAccion));
                    action.Method?.Invoke(pedido, progreso, context);
                    if (action.AsyncMethod != null) await action.AsyncMethod.Invoke(pedido, progreso, context);
                }
                catch (Exception ex)
                {
                    pedido.EstadoValidar.AddInconsistencia(ex);
                }
            }
        }

        /// <summary>
        /// Filled once from the embedded JSON by the static constructor and read by
        /// SelectorAcciones. The runtime runs a static constructor only once, so no lock is needed.
        /// </summary>
        private static List<AccionDemandaInfo> accionDemandaInfo { get; set; }

        /// <summary>
        /// Loads the list only while the field is null. The static constructor ignores the return
        /// value.
        /// </summary>
        private static List<AccionDemandaInfo> GetAccionesInfo()
        {
            if (accionDemandaInfo == null)
            {
                // The assembly and resource names must match exactly. GetManifestResourceStream
                // returns null for an unknown name, and the StreamReader constructor then throws
                // ArgumentNullException.
                var assembly = Assembly.Load($"EvvaRex.Modelos.Shared");

                using (Stream stream = assembly.GetManifestResourceStream($"EvvaRex.Modelos.Shared.Demanda.Acciones.json"))
                using (StreamReader reader = new(stream))
                {
                    string json = reader.ReadToEnd();
                    accionDemandaInfo = JsonConvert.DeserializeObject<List<AccionDemandaInfo>>(json);
                }
            }
            return accionDemandaInfo;
        }

        /// <summary>
        /// Queues the DDATransporte task with the order's document id. The task's handler does the
        /// transport work.
        /// </summary>
        private static async Task Transporte(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                await TaskFuncs.PutTaskAsync("DDATransporte", new string[] { ped.StrIdDocumento }, context, DifundirAOtrasSessiones.Si);
            }

        }

        /// <summary>
        /// Clones the order document and copies the clone's header and detail validation onto the
        /// order, so errors show up where the action was started.
        /// </summary>
        private static async Task Clonar(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var doc = await EngineFuncs.ClonarDocumentoAsync(ped.StrIdDocumento, dpCx);

                ped.EstadoValidar.Join(doc.Header.EstadoValidar);
                ped.EstadoValidar.Join(doc.Detail);
            }
        }




        /// <summary>
        /// Opens a new return document based on the remission of the order, not on the order
        /// itself.
        /// </summary>
        private static async Task Rechazos(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea tarea, DapperContext context)
        {
            if (ped != null)
            {
                var def = EngineFuncs.GetDocDefinitionRechazoRemisionVentas();
                await TaskFuncs.PutTaskAsync("ADMINISTRATIVO_NewEngineDocument", new string[] { def.MyGuid, ped.StrIdDocumentoRemision }, context, DifundirAOtrasSessiones.Si);
            }
        }

        /// <summary>
        /// Full rental settlement through a remission (EgresosAlquiler). progreso must not be null
        /// here, unlike in ConLiquidacionesParcialesAsync.
        /// </summary>
        private static async Task LiquidarAlquilerRemision(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            progreso.IniciarProgreso("Liquidar Alquiler");            
            await Liquidar(Modules.EgresosAlquiler, pedido, TipoReferenciaDocumento.DocRelacionadoLiquidarCompleta, context);
            progreso.FinalizarProgreso();
        }

        /// <summary>
        /// Partial settlement through a remission, recorded with reference type
        /// DocRelacionadoLiquidarParcial.
        /// </summary>
        private static async Task LiquidarParcialAlquilerRemision(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            progreso.IniciarProgreso("Liquidar Alquiler");
            await Liquidar(Modules.EgresosAlquiler, pedido, TipoReferenciaDocumento.DocRelacionadoLiquidarParcial, context);
            progreso.FinalizarProgreso();
        }

        /// <summary>
        /// Full settlement through an invoice (VentasBienes).
        /// </summary>
        private static async Task LiquidarAlquilerFactura(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            progreso.IniciarProgreso("Liquidar Alquiler");
            await Liquidar(Modules.VentasBienes, pedido, TipoReferenciaDocumento.DocRelacionadoLiquidarCompleta, context);
            progreso.FinalizarProgreso();
        }

        /// <summary>
        /// Partial settlement through an invoice.
        /// </summary>
        private static async Task LiquidarParcialAlquilerFactura(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            progreso.IniciarProgreso("Liquidar Alquiler");
            await Liquidar(Modules.VentasBienes, pedido, TipoReferenciaDocumento.DocRelacionadoLiquidarParcial, context);
            progreso.FinalizarProgreso();
        }

        /// <summary>
        /// Moves an open order into the state whose id equals
        /// GrupoFlujoDetalle.ConLiquidacionesParciales once it has at least one partial-liquidation
        /// reference. If the order is already there, closed, or has no partial references, it only
        /// ends the progress. A missing state object counts as not closed.
        /// </summary>
        private static async Task ConLiquidacionesParcialesAsync(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            progreso?.IniciarProgreso("Con Liquidaciones Parciales");
            var referencias = await EngineFuncs.GetDocReferenciadosAsync(pedido.StrIdDocumento, context);
            var liquidacionesPorTiempo = referencias.Count(x => x.IdTipoReferencia == (int)TipoReferenciaDocumento.DocRelacionadoLiquidarParcial);
            // IdFlujoDetalle is a state row id, so this cast compares the enum value directly
            // against row ids.
            var flujoDetalleActual = (GrupoFlujoDetalle)pedido.IdFlujoDetalle;
            var estadoActual = pedido.EvvaRex_DemandaFlujoDealle;
            bool estaCerrado = estadoActual?.Cerrado ?? false;

            if (liquidacionesPorTiempo > 0 && !estaCerrado)
            {
                if (flujoDetalleActual == GrupoFlujoDetalle.ConLiquidacionesParciales)
                {
                    progreso?.FinalizarProgreso();
                    return;
                }

                // Set before the cache lookup below, which loads the state row for the new id.
                pedido.IdFlujoDetalle = (int)GrupoFlujoDetalle.ConLiquidacionesParciales;
                using (var dpCx = Cx.Clone.Invoke(context))
                {
                    var flujoDetalle = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujoDealle>(pedido.IdFlujoDetalle, dpCx);
                    await dpCx.UpdateAsync(pedido, pedido.GetMemberNames(g => new { g.IdFlujoDetalle }));
                    pedido.EvvaRex_DemandaFlujoDealle = flujoDetalle;
                    Messenger.Default.Send(new GenericMessage(MessageType.GestionDemanda, string.Empty, pedido.StrIdDocumento, flujoDetalle), MessageType.GestionDemanda);
                }
                progreso?.FinalizarProgreso();
            }
            else
            {
                progreso?.FinalizarProgreso();
            }
        }

        /// <summary>
        /// Voids any full or partial liquidation documents still in dummy form that are referenced
        /// by the order. It then creates a new dummy liquidation document, links it with the given
        /// reference type and queues Demanda_LiquidarAlquiler to open it. The definition is the
        /// invoice one by default and the remission one for EgresosAlquiler.
        /// </summary>
        private static async Task Liquidar(Modules modulo, Merlin_MovimientoDocumentos_Pedidos_Enc pedido, TipoReferenciaDocumento tipo, DapperContext context)
        {
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var referenciados = await EngineFuncs.GetDocReferenciadosAsync(pedido.StrIdDocumento, dpCx);
                foreach (var referenciado in referenciados.Where(x => x.IdTipoReferencia == (int)TipoReferenciaDocumento.DocRelacionadoLiquidarCompleta || x.IdTipoReferencia == (int)TipoReferenciaDocumento.DocRelacionadoLiquidarParcial))
                {
                    if (await EngineFuncs.DocEsDummieByIdAsync(referenciado.DocumentoReferenciado, dpCx))
                    {
                        await EngineFuncs.AnularDocumentoAsync(referenciado.DocumentoReferenciado, "No se admiten documentos DUMMIE liquidar alquiler", dpCx);
                    }
                }

                var tmpDef = EngineFuncs.GetDocDefinitionliquidarRentaActivoConFacturaEstandar();
                if (modulo == Modules.EgresosAlquiler) tmpDef = EngineFuncs.GetDocDefinitionliquidarRentaActivoConRemision();

                tmpDef.Config.ModoProcesamiento = ModoProcesamiento.Parametrizacion;
                tmpDef.Config.IdTercero = pedido.Merlin_MovimientoDocumentosFacturacion_Enc.NumIdContrato;
                var doctmpDocliquida = await EngineFuncs.CreateDummieDocument(tmpDef.Config, dpCx);
                // Takes the salesperson from the billing header, and uses the customer's own
                // salesperson when the left side is null.
                var vendedor = pedido.Merlin_MovimientoDocumentosFacturacion_Enc?.NumIdTerceroVendedor ?? (await Tercero.TerceroFuncs.GetByIdAsync(pedido.Merlin_MovimientoDocumentosFacturacion_Enc.NumIdContrato, dpCx)).NumIdTerceroVendedor;
                // Credit-portfolio conditions become warnings and existing portfolio errors are
                // removed, so they do not block the validity check below.
                doctmpDocliquida.CondicionesCarteraComoAdvertencia = true;
                EngineFuncs.RemoverErroresCartera(doctmpDocliquida);
                await EngineFuncs.SetHeaderValue(doctmpDocliquida, nameof(doctmpDocliquida.Header.NumIdTerceroVendedor), vendedor);
                // An invalid document stops here: its errors are copied onto the order, and no
                // reference or task is created.
                if (!doctmpDocliquida.IsValid)
                {
                    pedido.EstadoValidar.JoinSimple(doctmpDocliquida.EstadoValidar);
                    pedido.EstadoValidar.JoinSimple(doctmpDocliquida.Header.EstadoValidar);
                    return;
                }

                await EngineFuncs.ReferenciarDocumentoAsync(pedido.StrIdDocumento, doctmpDocliquida.Header.StrIdDocumento, tipo, dpCx);
                var guidModulo = tmpDef.MyGuid;
                pedido.EstadoValidar.JoinSimple(doctmpDocliquida.Header.EstadoValidar);
                var docLiquida = doctmpDocliquida.Header.StrIdDocumento;
                if (!docLiquida.IsNullOrEmptyOrWhiteSpace())
                {
                    // The caption is "Liquidar Alquiler " followed by the prefixed final number of
                    // the billing header.
                    var header = $"Liquidar Alquiler {Funcs.GetDocNumberWithPrefix(pedido.Merlin_MovimientoDocumentosFacturacion_Enc.StrIdDocumentoFinal)}";
                    await TaskFuncs.PutTaskAsync("Demanda_LiquidarAlquiler", new string[] { guidModulo, pedido.StrIdDocumento, docLiquida, header }, context, DifundirAOtrasSessiones.Si);
                }
            }
        }

        /// <summary>
        /// Returns NoAplica for a dummy order. Otherwise it returns the module of the document in
        /// StrIdDocumentoRemision, which the Facturar and Remisionar commands use to decide whether
        /// they are enabled.
        /// </summary>
        private static async Task<Modules> ModuloCausacion(Merlin_MovimientoDocumentos_Pedidos_Enc ped, DapperContext context)
        {
            Modules modulo = Modules.NoAplica;
            bool esDummie = await EngineFuncs.DocEsDummieByIdAsync(ped.StrIdDocumento, context);

            if (esDummie) modulo = Modules.NoAplica;
            else modulo = await EngineFuncs.GetModuleIdByDocAsync(ped.StrIdDocumentoRemision, context);

            return modulo;
        }

        /// <summary>
        /// Works out the module and dummy flag once, when the command is built. canExecute uses
        /// these captured values, so later changes only show after the commands are rebuilt.
        /// </summary>
        private static async Task<DelegateCommandBase> GetFacturarCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            Modules modulo = await ModuloCausacion(ped, context);
            bool esDummie = await EngineFuncs.DocEsDummieByIdAsync(ped.StrIdDocumento, context);

            // Starts with no-op placeholder delegates. The real ones are assigned afterwards
            // because they refer to facturarCommand, which C# does not allow inside its own
            // initializer.
            var facturarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Facturar", "/EvvaRex.Recursos.Imagenes;component/Resources/Settled credit record.png", 2);
            facturarCommand.executeAction = async (obj) =>
            {
                facturarCommand.Bussy();

                if (ped != null)
                {
                    facturarCommand.IsBussy = true;
                    await EjecutarAccionAsync(Acciones.Facturar, ped, progreso, context);
                    facturarCommand.IsBussy = false;
                }
                facturarCommand.NotBussy();
            };
            // Enabled for orders that are not dummy whose causation module is NoAplica or
            // VentasBienes. An order whose remission is in EgresosAlquiler gets Facturar disabled
            // and Remisionar enabled.
            facturarCommand.canExecute = (arg) =>
            {
                return !esDummie &&
                (modulo == Modules.NoAplica || modulo == Modules.VentasBienes);
            };
            return facturarCommand;
        }

        /// <summary>
        /// Same rules as the Facturar command, but executes FacturarExportacion.
        /// </summary>
        private static async Task<DelegateCommandBase> GetFacturarExportacionCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            Modules modulo = await ModuloCausacion(ped, context);
            bool esDummie = await EngineFuncs.DocEsDummieByIdAsync(ped.StrIdDocumento, context);

            var facturarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Facturar", "/EvvaRex.Recursos.Imagenes;component/Resources/Settled credit record.png", 2);
            facturarCommand.executeAction = async (obj) =>
            {
                facturarCommand.Bussy();

                if (ped != null)
                {
                    facturarCommand.IsBussy = true;

                    await EjecutarAccionAsync(Acciones.FacturarExportacion, ped, progreso, context);

                    facturarCommand.IsBussy = false;
                }
                facturarCommand.NotBussy();
            };
            facturarCommand.canExecute = (arg) =>
            {
                return !esDummie && (modulo == Modules.NoAplica || modulo == Modules.VentasBienes);
            };
            return facturarCommand;
        }

        /// <summary>
        /// Enabled for orders that are not dummy whose causation module is NoAplica or
        /// EgresosAlquiler. Like the invoice command, it captures both values when it is built.
        /// </summary>
        public static async Task<DelegateCommandBase> GetRemisionarCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            Modules modulo = await ModuloCausacion(ped, context);
            bool esDummie = await EngineFuncs.DocEsDummieByIdAsync(ped.StrIdDocumento, context);

            var remisionarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Remisionar", "/EvvaRex.Recursos.Imagenes;component/Resources/Bill.png", 3);
            remisionarCommand.executeAction = async (obj) =>
            {
                remisionarCommand.Bussy();

                if (ped != null)
                {
                    remisionarCommand.IsBussy = true;
                    await EjecutarAccionAsync(Acciones.Remisionar, ped, progreso, context);
                    remisionarCommand.IsBussy = false;
                }
                remisionarCommand.NotBussy();
            };
            remisionarCommand.canExecute = (arg) =>
            {
                return !esDummie && (modulo == Modules.NoAplica || modulo == Modules.EgresosAlquiler);
            };
            return remisionarCommand;
        }

        /// <summary>
        /// Same enabling rule as the Remisionar command, but executes RemisionarExportacion, which
        /// does not print.
        /// </summary>
        public static async Task<DelegateCommandBase> GetRemisionarExportacionCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            Modules modulo = await ModuloCausacion(ped, context);
            bool esDummie = await EngineFuncs.DocEsDummieByIdAsync(ped.StrIdDocumento, context);

            var remisionarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Remisionar", "/EvvaRex.Recursos.Imagenes;component/Resources/Bill.png", 3);
            remisionarCommand.executeAction = async (obj) =>
            {
                remisionarCommand.Bussy();

                if (ped != null)
                {
                    remisionarCommand.IsBussy = true;
                    await EjecutarAccionAsync(Acciones.RemisionarExportacion, ped, progreso, context);
                    remisionarCommand.IsBussy = false;
                }
                remisionarCommand.NotBussy();
            };
            remisionarCommand.canExecute = (arg) =>
            {
                return !esDummie && (modulo == Modules.NoAplica || modulo == Modules.EgresosAlquiler);
            };
            return remisionarCommand;
        }

        /// <summary>
        /// Enabled unless the order is a dummy. It passes a null progress task, which
        /// ImprimirPedido does not use.
        /// </summary>
        private static async Task<DelegateCommandBase> GetImprimirPedidoCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            bool esDummie = await EngineFuncs.DocEsDummieByIdAsync(ped.StrIdDocumento, context);

            var imprimirCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Imprimir", "/EvvaRex.Recursos.Imagenes;component/Resources/Printer.png", 5);
            imprimirCommand.executeAction = async (obj) =>
            {
                imprimirCommand.IsBussy = true;
                await EjecutarAccionAsync(Acciones.Imprimir, ped, null, context);
                imprimirCommand.RaiseCanExecuteChanged();
                imprimirCommand.IsBussy = false;
            };
            imprimirCommand.canExecute = (arg) =>
            {
                return !esDummie;
            };
            return imprimirCommand;
        }

        /// <summary>
        /// Prints the causation document through the Causar action. Enabled unless the order is a
        /// dummy.
        /// </summary>
        private static async Task<DelegateCommandBase> GetImprimirCausacionCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            bool esDummie = await EngineFuncs.DocEsDummieByIdAsync(ped.StrIdDocumento, context);

            var imprimirCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Imprimir", "/EvvaRex.Recursos.Imagenes;component/Resources/Printer.png", 5);
            imprimirCommand.executeAction = async (obj) =>
            {
                imprimirCommand.Bussy();
                await EjecutarAccionAsync(Acciones.Causar, ped, null, context);
                imprimirCommand.RaiseCanExecuteChanged();
                imprimirCommand.NotBussy();
            };
            imprimirCommand.canExecute = (arg) =>
            {
                return !esDummie;
            };
            return imprimirCommand;
        }

        /// <summary>
        /// Always enabled. It skips a null order and otherwise runs Duplicar.
        /// </summary>
        private static DelegateCommandBase GetClonarCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            var clonarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Clonar Doc", "/EvvaRex.Recursos.Imagenes;component/Resources/Forms03.png", 6);
            clonarCommand.executeAction = async (obj) =>
            {
                clonarCommand.Bussy();

                if (ped != null)
                {
                    using (var dpCx = Cx.Clone.Invoke(context))
                    {
                        await EjecutarAccionAsync(Acciones.Duplicar, ped, progreso, context);
                    }
                }
                clonarCommand.NotBussy();
            };
            clonarCommand.canExecute = (arg) =>
            {
                return true;
            };
            return clonarCommand;
        }

        /// <summary>
        /// Built in one expression because its delegates do not refer to the command itself.
        /// </summary>
        public static DelegateCommandBase GetEditarPedidoCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            return new DelegateCommandBase(async (p) =>
            {
                await EjecutarAccionAsync(Acciones.Editar, ped, progreso, context);
            },
            (p) =>
            {
                return true;
            }, null, "Editar ", "/EvvaRex.Recursos.Imagenes;component/Resources/Edit.png", 1);
        }

        /// <summary>
        /// The caption names the next state, worked out when the command is built. On the last
        /// state of a flow, nuevoEstado is null and this throws, which GetCommands records instead
        /// of adding the command.
        /// </summary>
        private static async Task<DelegateCommandBase> GetEstadoSiguienteCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            var estado = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujoDealle>(ped.IdFlujoDetalle, context);
            var flujo = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujo>(estado.IdFlujo, context);
            var nuevoEstado = await GetNextState(estado, context);
            var estadoSiguienteCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Mover a " + nuevoEstado.NombreEstado.Trim(), "/EvvaRex.Recursos.Imagenes;component/Resources/Next.png", 903);
            estadoSiguienteCommand.executeAction = async (obj) =>
            {
                if (ped != null)
                {
                    await EjecutarAccionAsync(Acciones.Avanzar, ped, progreso, context);
                }
            };
            estadoSiguienteCommand.canExecute = (arg) =>
            {
                return true;
            };
            return estadoSiguienteCommand;
        }

        /// <summary>
        /// The caption names the previous non-special state. When there is none, this throws, and
        /// GetCommands records the error.
        /// </summary>
        private static async Task<DelegateCommandBase> GetEstadoAnteriorCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            var estado = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujoDealle>(ped.IdFlujoDetalle, context);
            var flujo = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujo>(estado.IdFlujo, context);
            var nuevoEstado = await GetPreviousState(estado, context);

            var estadoAnterioCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Mover a " + nuevoEstado.NombreEstado.Trim(), "/EvvaRex.Recursos.Imagenes;component/Resources/Previous.png", 902);
            estadoAnterioCommand.executeAction = async (obj) =>
            {
                if (ped != null)
                {
                    await EjecutarAccionAsync(Acciones.Retroceder, ped, progreso, context);
                }
            };
            estadoAnterioCommand.canExecute = (arg) =>
            {
                return true;
            };
            return estadoAnterioCommand;
        }

        /// <summary>
        /// Closes the order through Cerrar, passing a null progress task, which Cerrar does not
        /// use.
        /// </summary>
        private static DelegateCommandBase GetEstadoCerradoCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            var clonarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Cerrar Pedido", "/EvvaRex.Recursos.Imagenes;component/Resources/Shop-Closed.png", 904);
            clonarCommand.executeAction = async (obj) =>
            {
                if (ped != null)
                {
                    await EjecutarAccionAsync(Acciones.Cerrar, ped, null, context);
                }
            };
            clonarCommand.canExecute = (arg) =>
            {
                return true;
            };
            return clonarCommand;
        }

        /// <summary>
        /// The caption names the state with IdEstado 1 in the order's current flow.
        /// </summary>
        private static async Task<DelegateCommandBase> GetEstadoInicialCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            var estado = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujoDealle>(ped.IdFlujoDetalle, context);
            var flujo = await CacheInfo.Cache.GetAsync<EvvaRex_DemandaFlujo>(estado.IdFlujo, context);
            var nuevoEstado = flujo.EvvaRex_DemandaFlujoDealle.Where(x => x.IdEstado == 1).FirstOrDefault();
            var estadoInicialCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Mover a " + nuevoEstado.NombreEstado.Trim(), "/EvvaRex.Recursos.Imagenes;component/Resources/Media-Back.png", 901);
            estadoInicialCommand.executeAction = async (obj) =>
            {
                if (ped != null)
                {
                    await EjecutarAccionAsync(Acciones.Establecerestadoinicial, ped, progreso, context);
                }
            };
            estadoInicialCommand.canExecute = (arg) =>
            {
                return true;
            };
            return estadoInicialCommand;
        }

        /// <summary>
        /// Runs GuiaTransporte, which shares the delegates of Transporte, and refreshes canExecute
        /// after it finishes.
        /// </summary>
        private static DelegateCommandBase GetTransporteCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            var transportarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Guia tpte", "/EvvaRex.Recursos.Imagenes;component/Resources/Transport-Van.png", 4);
            transportarCommand.executeAction = async (obj) =>
            {
                transportarCommand.Bussy();

                await EjecutarAccionAsync(Acciones.GuiaTransporte, ped, progreso, context);

                transportarCommand.RaiseCanExecuteChanged();
                transportarCommand.NotBussy();
            };
            transportarCommand.canExecute = (arg) =>
            {
                return true;
            };
            return transportarCommand;
        }

        /// <summary>
        /// Starts the return document for the order's remission through the Devolucion action.
        /// </summary>
        private static DelegateCommandBase GetRechazosCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            var remisionarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Rechazar", "/EvvaRex.Recursos.Imagenes;component/Resources/Forms03.png", 6);
            remisionarCommand.executeAction = async (obj) =>
            {
                await EjecutarAccionAsync(Acciones.Devolucion, ped, progreso, context);
            };
            remisionarCommand.canExecute = (arg) =>
            {
                return true;
            };
            return remisionarCommand;
        }

        /// <summary>
        /// Full settlement through a remission. It marks the command busy with Bussy/NotBussy while
        /// it runs.
        /// </summary>
        private static DelegateCommandBase GetLiquidarAlquilerRemisionCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            var clonarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Liquidar alquiler rem", "/EvvaRex.Recursos.Imagenes;component/Resources/Settled credit record.png", 6);
            clonarCommand.executeAction = async (obj) =>
            {
                clonarCommand.Bussy();
                await EjecutarAccionAsync(Acciones.LiquidarAlquilerRemision, ped, progreso, context);
                clonarCommand.NotBussy();
            };
            clonarCommand.canExecute = (arg) =>
            {
                return true;
            };
            return clonarCommand;
        }

        /// <summary>
        /// Full settlement through an invoice. It sets IsBussy directly while it runs.
        /// </summary>
        private static DelegateCommandBase GetLiquidarAlquilerFacturaCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            var clonarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Liquidar alquiler fact", "/EvvaRex.Recursos.Imagenes;component/Resources/Bill.png", 6);
            clonarCommand.executeAction = async (obj) =>
            {
                clonarCommand.IsBussy = true;
                await EjecutarAccionAsync(Acciones.LiquidarAlquilerFactura, ped, progreso, context);
                clonarCommand.IsBussy = false;
            };
            clonarCommand.canExecute = (arg) =>
            {
                return true;
            };
            return clonarCommand;
        }

        /// <summary>
        /// Partial settlement through a remission.
        /// </summary>
        private static DelegateCommandBase GetLiquidarAlquilerParcialRemisionCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            var clonarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Liq.Parcial rem", "/EvvaRex.Recursos.Imagenes;component/Resources/Settled credit record.png", 6);
            clonarCommand.executeAction = async (obj) =>
            {
                clonarCommand.Bussy();
                await EjecutarAccionAsync(Acciones.LiquidarParcialAlquilerRemision, ped, progreso, context);
                clonarCommand.NotBussy();
            };
            clonarCommand.canExecute = (arg) =>
            {
                return true;
            };
            return clonarCommand;
        }

        /// <summary>
        /// Partial settlement through an invoice.
        /// </summary>
        private static DelegateCommandBase GetLiquidarAlquilerParcialFacturaCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            var clonarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Liq.Parcial fact", "/EvvaRex.Recursos.Imagenes;component/Resources/Bill.png", 6);
            clonarCommand.executeAction = async (obj) =>
            {
                clonarCommand.IsBussy = true;
                await EjecutarAccionAsync(Acciones.LiquidarParcialAlquilerFactura, ped, progreso, context);
                clonarCommand.IsBussy = false;
            };
            clonarCommand.canExecute = (arg) =>
            {
                return true;
            };
            return clonarCommand;
        }

        /// <summary>
        /// Runs the RevisarLiquidado action, which calls EngineFuncs.RevisarLiquidacionCompleta for
        /// the order.
        /// </summary>
        private static DelegateCommandBase GetRevisarLiquidadoCommand(Merlin_MovimientoDocumentos_Pedidos_Enc ped, ProgresoTarea progreso, DapperContext context)
        {
            var clonarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Revisar Liquidar", "/EvvaRex.Recursos.Imagenes;component/Resources/Check-04-WF.png", 6);
            clonarCommand.executeAction = async (obj) =>
            {
                clonarCommand.IsBussy = true;
                await EjecutarAccionAsync(Acciones.RevisarLiquidado, ped, progreso, context);
                clonarCommand.IsBussy = false;
            };
            clonarCommand.canExecute = (arg) =>
            {
                return true;
            };
            return clonarCommand;
        }

        /// <summary>
        /// Queues the dispatch labels for the order's remission.
        /// </summary>
        private static DelegateCommandBase GetGenerarEtiquetasDespacho(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            var clonarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Etiquetas ", "/EvvaRex.Recursos.Imagenes;component/Resources/Tag-03.png", 6);
            clonarCommand.executeAction = async (obj) =>
            {
                clonarCommand.IsBussy = true;
                await EjecutarAccionAsync(Acciones.GenerarEtiquetasDespacho, pedido, progreso, context);
                clonarCommand.IsBussy = false;
            };
            clonarCommand.canExecute = (arg) =>
            {
                return true;
            };
            return clonarCommand;
        }

        /// <summary>
        /// Runs ImprimirContratoAlquiler for the order.
        /// </summary>
        private static DelegateCommandBase GetImprimirContratoAlquilerCommand(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, ProgresoTarea progreso, DapperContext context)
        {
            var clonarCommand = new DelegateCommandBase(ExecuteDummie, CanExecuteDummie, null, "Revisar Liquidar", "/EvvaRex.Recursos.Imagenes;component/Resources/Check-04-WF.png", 6);
            clonarCommand.executeAction = async (obj) =>
            {
                clonarCommand.IsBussy = true;
                await EjecutarAccionAsync(Acciones.ImprimirContratoAlquiler, pedido, progreso, context);
                clonarCommand.IsBussy = false;
            };
            clonarCommand.canExecute = (arg) =>
            {
                return true;
            };
            return clonarCommand;
        }

        /// <summary>
        /// Placeholder execute delegate, replaced after construction by each command that assigns
        /// executeAction.
        /// </summary>
        private static void ExecuteDummie(object obj)
        {
        }

        /// <summary>
        /// Placeholder canExecute that always allows, used until the real one is assigned.
        /// </summary>
        private static bool CanExecuteDummie(object arg)
        {
            return true;
        }

    }
}

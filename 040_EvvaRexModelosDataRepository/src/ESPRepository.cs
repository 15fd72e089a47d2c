/*
 * Reads public-service billing data for other layers through an Entity Framework 6 context and,
 * where a query needs hand-written SQL, through Dapper. It covers service events, billing cycles,
 * associate types, charge configuration, confirmation views, contract lookups and a merged
 * contract history. Most public methods come in pairs: one opens a context from Credentials and
 * disposes it when its using block ends, and it delegates to an overload that takes a caller's
 * context so several queries can share one. When the option to reprint overdue invoices is on, the
 * confirmation queries switch from LINQ to grouped SQL run on a Dapper connection built from that
 * context. No method here saves changes, and the report query records failures in the static
 * EstadoUltimaOperacion instead of throwing.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dapper;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.ESP;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Enums;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.DataRepository
{
    /// <summary>
    /// Stateless apart from EstadoUltimaOperacion, so any caller on any thread may call these
    /// members without creating an instance.
    /// </summary>
    public static class ESPRepository
    {
        /// <summary>
        /// Shared by every caller of the class. In the shown code only the catch block of
        /// GetInformeAntvInfoAsync assigns it, and a successful call does not reset it. A caller
        /// that wants to know whether the report failed should read it right after that call.
        /// </summary>
        public static EstadoProceso EstadoUltimaOperacion { get; set; }

        #region ESPRepository-Eventos
        /// <summary>
        /// Obtener servicios efectuados sin efectuar
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Merlin_ServiciosEfectuados>> GetSuspensionesFinalizacionesSinEfectuarAsync()
        {
            // The context is disposed when this block ends, so the overload is awaited inside it.
            // The list is fully loaded before disposal.
            using (var context = Credentials.Db)
            {
                return await GetSuspensionesFinalizacionesSinEfectuarAsync(context);
            }
        }

        public static async Task<List<Merlin_ServiciosEfectuados>> GetSuspensionesFinalizacionesSinEfectuarAsync(EvvaRexEntities context)
        {
            // Keeps events that are not yet carried out (BitEstadoServicio false) and not
            // annulled, and whose type is a disconnection or a termination. The contract is loaded
            // with each event so callers can reach it without lazy loading on a disposed context.
            // AsNoTracking keeps the entities out of the change tracker because they are only
            // read.
            var eventos = await context.Merlin_ServiciosEfectuados
                .AsNoTracking()
                .Where(x => x.BitEstadoServicio == false
                       && (x.Merlin_ServiciosEfectuados_Tipos.BitDesconexion == true || x.Merlin_ServiciosEfectuados_Tipos.BitEsTerminado == true)
                       && x.BitAnulado == false)
                .Include(i => i.Merlin_Contratos)
                .ToListAsync();

            return eventos;
        }
        #endregion

        #region ESPRepository-Ciclos
        public static async Task<Merlin_Ciclos> GetCicloByIDAsync(decimal claveCiclo)
        {
            using (var context = Credentials.Db)
            {
                return await GetCicloByIDAsync(claveCiclo, context);
            }
        }

        public static async Task<Merlin_Ciclos> GetCicloByIDAsync(decimal claveCiclo, EvvaRexEntities context)
        {
            // Returns null when no cycle has that key.
            var ciclo = await context.Merlin_Ciclos.FirstOrDefaultAsync(x => x.NumClaveCiclo == claveCiclo);

            return ciclo;
        }

        public static decimal GetClaveCicloByFecha(DateTime fecha)
        {
            // Uses the context variant without change detection because this query only reads.
            using (var db = Credentials.DbNoDetectChanges)
            {
                // Both ends of the range are inclusive, so a date equal to DatFechaDesde or
                // DatFechaHasta matches that cycle. There is no ordering, so if two cycles overlap
                // the database decides which key comes first. When no cycle contains the date,
                // FirstOrDefault on a decimal projection yields 0, so callers get 0 rather than
                // null.
                var claveCalc = db.Merlin_Ciclos
                    .Where(x => fecha >= x.DatFechaDesde && fecha <= x.DatFechaHasta)
                    .Select(s => s.NumClaveCiclo)
                    .FirstOrDefault();

                return claveCalc;
            }
        }
        #endregion

        #region ESPRepository-TiposAsociados
        /// <summary>
        /// -1 is the sentinel for "all types". Any other value returns at most the rows whose
        /// IntTipoAsociado equals it.
        /// </summary>
        public static async Task<List<Merlin_TipoAsociado>> GetTipoAsociadoAsync(int tipoAsociado = -1)
        {
            using (var context = Credentials.Db)
            {
                return await GetTipoAsociadoAsync(context, tipoAsociado);
            }
        }

        public static async Task<List<Merlin_TipoAsociado>> GetTipoAsociadoAsync(EvvaRexEntities context, int tipoAsociado = -1, bool sync = false)
        {
            var query = context.Merlin_TipoAsociado.AsQueryable();

            // Example: tipoAsociado 3 adds WHERE IntTipoAsociado = 3, while the default -1 leaves
            // the query unfiltered and returns every row.
            if (tipoAsociado != -1)
                query = query.Where(x => x.IntTipoAsociado == tipoAsociado);

            return await query.ToListAsync();
        }

        /// <summary>
        /// Synchronous twin of GetTipoAsociadoAsync with the same -1 rule, for callers that cannot
        /// await.
        /// </summary>
        public static List<Merlin_TipoAsociado> GetTipoAsociado(EvvaRexEntities context, int tipoAsociado = -1)
        {
            var query = context.Merlin_TipoAsociado.AsQueryable();

            if (tipoAsociado != -1)
                query = query.Where(x => x.IntTipoAsociado == tipoAsociado);

            return query.ToList();
        }
        #endregion

        #region ESPRepository-TiposEventos

        public static async Task<List<Merlin_ServiciosEfectuados_Tipos>> GetEventosAllAsync()
        {
            using (var context = Credentials.Db)
            {
                return await GetEventosAllAsync(context);
            }
        }

        /// <summary>
        /// Returns the pending task without awaiting it. The public overload awaits it inside its
        /// using block, so the context stays alive until the query finishes. Calling this from code
        /// that disposes the context before awaiting would break the query.
        /// </summary>
        private static Task<List<Merlin_ServiciosEfectuados_Tipos>> GetEventosAllAsync(EvvaRexEntities context)
        {
            var tipoEventos = context.Merlin_ServiciosEfectuados_Tipos.ToListAsync();

            return tipoEventos;
        }

        /// <summary>
        /// Finds the type flagged as default for the requested kind of event, using a context of
        /// its own.
        /// </summary>
        public static async Task<Merlin_ServiciosEfectuados_Tipos> GetTipoEventPorDefectoAsync(TiposEventosESP tiposEventos)
        {
            using (var context = Credentials.Db)
            {
                return await GetTipoEventPorDefectoAsync(tiposEventos, context);
            }
        }

        public static async Task<Merlin_ServiciosEfectuados_Tipos> GetTipoEventPorDefectoAsync(TiposEventosESP tiposEventos, EvvaRexEntities context)
        {
            var query = context.Merlin_ServiciosEfectuados_Tipos.AsQueryable();

            // Each case requires BitPorDefecto plus the flag for that kind. For example,
            // Suspension keeps types with BitDesconexion set. An enum value without a case leaves
            // the query unfiltered, so FirstOrDefaultAsync then returns whichever type the
            // database yields first.
            switch (tiposEventos)
            {
                case TiposEventosESP.Conexion:
                    query = query.Where(x => x.BitPorDefecto == true && x.BitConexion);
                    break;
                case TiposEventosESP.Terminacion:
                    query = query.Where(x => x.BitPorDefecto == true && x.BitEsTerminado);
                    break;
                case TiposEventosESP.Suspension:
                    query = query.Where(x => x.BitPorDefecto == true && x.BitDesconexion);
                    break;
                case TiposEventosESP.Reconexion:
                    query = query.Where(x => x.BitPorDefecto == true && x.BitReconexion);
                    break;
            }

            // Null when no type matches. If several types are flagged as default for the same
            // kind, the first one the database returns wins, because there is no ordering.
            return await query.FirstOrDefaultAsync();
        }

        public static async Task<Merlin_ServiciosEfectuados_Tipos> GetTipoEventPorIdAsync(int tipoEvento)
        {
            using (var context = Credentials.Db)
            {
                return await GetTipoEventPorIdAsync(tipoEvento, context);
            }
        }

        public static async Task<Merlin_ServiciosEfectuados_Tipos> GetTipoEventPorIdAsync(int tipoEvento, EvvaRexEntities context)
        {
            // IntIdServicio identifies the event type. Returns null when the id does not exist.
            return await context
                .Merlin_ServiciosEfectuados_Tipos.Where(x => x.IntIdServicio == tipoEvento)
                .FirstOrDefaultAsync();
        }
        #endregion

        #region ESPRepository-CxC
        public static async Task<List<Merlin_CBC_Contrato>> GetCbcByTerceroAsync(decimal idTercero)
        {
            using (var context = Credentials.Db)
            {
                return await GetCbcByTerceroAsync(idTercero, context);
            }
        }

        public static async Task<List<Merlin_CBC_Contrato>> GetCbcByTerceroAsync(decimal idTercero, EvvaRexEntities context)
        {
            // Filters on NumIdContrato using the id passed as idTercero, so the id of the third
            // party and the contract share the same value here. The billing concept of each charge
            // is loaded eagerly.
            var cbc = await context
                .Merlin_CBC_Contrato.Include(i => i.Merlin_ConceptosFacturacion)
                .Where(x => x.NumIdContrato == idTercero).ToListAsync();

            return cbc;
        }
        #endregion

        #region ESPRepository-ConfiguracionCBC
        public static async Task<List<Merlin_Configuracion_CBC>> GetConfiguracionCBCAsync(int tipoAsociado)
        {
            using (var context = Credentials.Db)
            {
                return await GetConfiguracionCBCAsync(tipoAsociado, context);
            }
        }

        /// <summary>
        /// Not async: it returns the EF task directly, and the wrapping overload awaits it before
        /// disposing the context.
        /// </summary>
        public static Task<List<Merlin_Configuracion_CBC>> GetConfiguracionCBCAsync(int tipoAsociado, EvvaRexEntities context)
        {
            // -1 returns every configuration without loading billing concepts. Any other value
            // returns only that associate type's rows with their concepts included, so callers
            // must not expect concepts on the unfiltered result.
            if (tipoAsociado == -1)
            {
                return context.Merlin_Configuracion_CBC.ToListAsync();
            }
            else
            {
                return context
                        .Merlin_Configuracion_CBC
                        .Include(i => i.Merlin_ConceptosFacturacion)
                        .Where(x => x.IntTipoAsociado == tipoAsociado).ToListAsync();
            }
        }

        #endregion

        #region ESPRepository-FacturacionAutom
        /// <summary>
        /// Dataset de los resulatdos despues de Preprocesar los ciclos
        /// </summary>
        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Preproceso_Resumen>> GetResumenPreprocesoAsync()
        {
            using (var context = Credentials.Db)
            {
                // Read-only summary taken from the preprocessing view, untracked and with no
                // filter.
                var data = await context.Merlin_vw_IOKernel_FacturacionAutom_Preproceso_Resumen.AsNoTracking().ToListAsync();
                return data;
            }
        }

        /// <summary>
        /// Obtiene un resume de los grupos de direcciones que pertenecen a un ciclo
        /// </summary>
        /// <param name="idCiclo">Id del ciclo que se quiere consultar</param>
        /// <param name="incluirFacturasMororosSuspendidos">Incluir las facturas de los mororos Suspendidos</param>
        /// <param name="idCicloReimprimirVencidosDesde">Id del ciclo desde el que se deben incluir los vencidos</param>
        /// <returns></returns>
        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>> GetGruposDireccionesCicloAsync(
            decimal idCiclo, bool incluirFacturasMororosSuspendidos, decimal idCicloReimprimirVencidosDesde)
        {
            using (var context = Credentials.Db)
            {
                return await GetGruposDireccionesCicloAsync(idCiclo, incluirFacturasMororosSuspendidos, idCicloReimprimirVencidosDesde, context);
            }
        }
        /// <summary>
        /// Obtiene un resume de los grupos de direcciones que pertenecen a un ciclo
        /// </summary>
        /// <param name="idCiclo">Id del ciclo que se quiere consultar</param>
        /// <param name="incluirFacturasMororosSuspendidos">Incluir las facturas de los mororos Suspendidos</param>
        /// <param name="idCicloReimprimirVencidosDesde">Id del ciclo desde el que se deben incluir los vencidos</param>
        /// <param name="context">El contexto de Entity FW</param>
        /// <returns></returns>
        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>> GetGruposDireccionesCicloAsync(
            decimal idCiclo, bool incluirFacturasMororosSuspendidos, decimal idCicloReimprimirVencidosDesde, EvvaRexEntities context)
        {
            // The Dapper connection is derived from the EF context and disposed at the end of this
            // block. It is created even when the LINQ branch is used.
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion> data;

                // Without the overdue option, only rows of the requested cycle marked
                // BitCicloActual are returned, one per view row, with no aggregation.
                if (!incluirFacturasMororosSuspendidos)
                    data = await context.Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion
                                .Where(x => x.NumIdCiclo == idCiclo && x.BitCicloActual == true)
                                .ToListAsync();
                else
                {
                    // With the option, BitCicloActual is dropped and rows generated from
                    // idCicloReimprimirVencidosDesde onwards are summed per address group.
                    // Example: idCiclo 12 and desde 10 sum the Impresos, PorImprimir and
                    // CantidadDocumentos rows generated in cycles 10, 11 and 12 into one row per
                    // group. Properties of the result type that are not in the select list keep
                    // their default values.
                    var query = "  select\tIdGrupoDireccion , NombreGrupo ,NumIdCiclo ,sum(Impresos) as Impresos " +
                        "           ,sum(PorImprimir) as PorImprimir ,sum(CantidadDocumentos) as CantidadDocumentos" +
                        "      from Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion" +
                        "      where NumIdCiclo = @IdCiclo and NumIdCicloGenera >= @IdCicloDesde" +
                        "      Group by  IdGrupoDireccion , NombreGrupo , NumIdCiclo" +
                         "      Order by NombreGrupo";

                    // Parameters are bound by name, so @IdCiclo and @IdCicloDesde must match the
                    // property names of this anonymous object.
                    var aa = await dpCx.QueryAsync<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>(query,
                        new { IdCiclo = idCiclo, IdCicloDesde = idCicloReimprimirVencidosDesde });

                    data = aa.ToList();
                }

                return data;
            }
        }

        /// <summary>
        /// Data para busqueda de los sectores para modificar las facturas en la pantalla de Impresión Recibos Sectores
        /// </summary>
        /// <param name="claveCiclo">The id of the period as Cliclo</param>
        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores>> GetSectoresConfirmarAsync(
            decimal claveCiclo, bool incluirFacturasMororosSuspendidos, decimal idCicloReimprimirVencidosDesde)
        {
            // Uses the context without change detection because the view is only read.
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await GetSectoresConfirmarAsync(claveCiclo, incluirFacturasMororosSuspendidos, idCicloReimprimirVencidosDesde, context);
            }
        }

        /// <summary>
        /// Data para busqueda de los sectores para modificar las facturas en la pantalla de Impresión Recibos Sectores
        /// </summary>
        /// <param name="idCiclo">The id of the period as Cliclo</param>
        /// <param name="incluirFacturasMororosSuspendidos">Si se incluyen las facturas de los mororos suspendidos</param>
        /// <param name="idCicloReimprimirVencidosDesde">El ciclo a partir del cual se deben reimprimir las facturas Vencidas</param>
        /// <param name="context">El contexto de DB a utilizar</param>       
        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores>> GetSectoresConfirmarAsync(
            decimal idCiclo, bool incluirFacturasMororosSuspendidos, decimal idCicloReimprimirVencidosDesde, 
            EvvaRexEntities context)
        {
            List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores> data;

            // Current-cycle rows ordered by sector name. This branch needs no Dapper connection.
            if (!incluirFacturasMororosSuspendidos)
                data = await context.Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores
                            .Where(x => x.NumIdCiclo == idCiclo && x.BitCicloActual == true).OrderBy(o => o.StrNombreSector).ToListAsync();
            else
            {
                // The connection exists only for the grouped query below and is released before
                // the method returns.
                using (var dapCx = Credentials.DapperCxFromEfFactory(context))
                {
                    // Groups by sector and address group and sums documents and printed counts
                    // across every generating cycle from idCicloReimprimirVencidosDesde on.
                    // Columns not selected, such as any pending-to-print count, keep their
                    // defaults in the mapped objects.
                    var query = "  select  NumIdCiclo , NumIdSector , StrNombreSector ,IdGrupoDireccion , sum(CantidadDocumentos) as CantidadDocumentos, sum(Impresos) as Impresos \n" +
                                "      from Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores \n" +
                                "      where NumIdCiclo = @IdCiclo and NumIdCicloGenera >= @IdCicloDesde \n" +
                                "      group by NumIdCiclo , NumIdSector , StrNombreSector ,IdGrupoDireccion \n" +
                                "      order by StrNombreSector \n";

                    // Dapper maps columns to properties by name, so the aliases in the SQL must
                    // match the property names of the result type.
                    var vv = await dapCx.QueryAsync<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores>(query,
                        new { IdCiclo = idCiclo, IdCicloDesde = idCicloReimprimirVencidosDesde });

                    data = vv.ToList();
                }
            }

            return data;
        }

        public static async Task<List<Merlin_ContratosGruposDirecciones>> GetGruposDireccionesAllAsync()
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await GetGruposDireccionesAllAsync(context);
            }
        }

        public static async Task<List<Merlin_ContratosGruposDirecciones>> GetGruposDireccionesAllAsync(EvvaRexEntities context)
        {
            // Every address group, sorted by name for display.
            return await context.Merlin_ContratosGruposDirecciones.OrderBy(o => o.NombreGrupo).ToListAsync();
        }

        /// <summary>
        /// Obtiene un resumen de los Sectores con sus grupos de direcciones
        /// </summary>
        /// <param name="claveCiclo"></param>
        /// <returns></returns>
        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>> GetSectoresConfirmarByGrupoDireccionAsync(
            decimal claveCiclo)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await GetSectoresConfirmarByGrupoDireccionAsync(claveCiclo, context);
            }
        }

        /// <summary>
        /// Obtiene un resumen de los Sectores con sus grupos de direcciones
        /// </summary>
        /// <param name="claveCiclo"></param>
        /// <returns></returns>
        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>> GetSectoresConfirmarByGrupoDireccionAsync(
            decimal claveCiclo, EvvaRexEntities context)
        {
            // Unlike GetGruposDireccionesCicloAsync, this keeps all view rows of the cycle,
            // whatever BitCicloActual holds, and does not aggregate them.
            var data = await context.Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion
                                    .Where(q => q.NumIdCiclo == claveCiclo)
                                    .OrderBy(q => q.NombreGrupo)
                                    .ToListAsync();
            return data;
        }
        #endregion

        #region ESPRepository-FacturacionConfirmacion
        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>> GetConfirmacionFacturaClicloAsync(decimal claveCiclo)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await GetConfirmacionFacturaClicloAsync(claveCiclo, context);
            }
        }

        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>> GetConfirmacionFacturaClicloAsync(decimal claveCiclo, EvvaRexEntities context)
        {
            // Filters on IdCicloFacturaESP and sorts by sector name, then contract number, so the
            // contracts of one sector appear together.
            var query = await context.Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen
                                      .Where(x => x.IdCicloFacturaESP == claveCiclo)
                                      .OrderBy(o => o.StrNombreSector).ThenBy(o => o.NumContratoNumero).ToListAsync();

            return query;
        }

        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>> GetConfirmacionFacturaClicloBySectorAsync(
            decimal claveCiclo, decimal idSector, bool incluirFacturasMororosSuspendidos, decimal idCicloReimprimirVencidosDesde)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await GetConfirmacionFacturaClicloBySectorAsync(claveCiclo, idSector, incluirFacturasMororosSuspendidos, idCicloReimprimirVencidosDesde, context);
            }
        }

        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>> GetConfirmacionFacturaClicloBySectorAsync(
            decimal claveCiclo, decimal idSector, bool incluirFacturasMororosSuspendidos, decimal idCicloReimprimirVencidosDesde, EvvaRexEntities context)
        {
            // Both branches run on this Dapper connection, and each returns from inside the using
            // block, so the connection is disposed after the rows are materialized.
            using (var dappCOntext = Credentials.DapperCxFromEfFactory(context))
            {
                // Filters on NumClaveCiclo and the sector. Without the overdue option only
                // BitCicloActual = 1 rows are returned.
                if (!incluirFacturasMororosSuspendidos)
                {
                    var query = "  select * \n" +
                                "      from Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen \n" +
                                "      where NumClaveCiclo = @ClaveCiclo \n" +
                                "          and NumIdSector = @IdSector " +
                                "          and BitCicloActual = 1 \n" +
                                "      order by NumContratoNumero \n";

                    var ab = await dappCOntext.QueryAsync<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>(query,
                        new { ClaveCiclo = claveCiclo, IdSector = idSector });

                    return ab.ToList();
                }
                else
                {
                    // With the option, BitCicloActual is replaced by NumIdCicloGenera >=
                    // @IdCicloDesde, so invoices generated in earlier cycles since that key also
                    // appear. Example: desde 10 for cycle 12 includes those generated in 10, 11
                    // and 12.
                    var query = "  select * \n" +
                                "      from Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen \n" +
                                "      where NumClaveCiclo = @ClaveCiclo \n" +
                                "          and NumIdCicloGenera >= @IdCicloDesde \n" +
                                "          and NumIdSector = @IdSector \n" +
                                "      order by NumContratoNumero \n";

                    var ab = await dappCOntext.QueryAsync<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>(query,
                        new { ClaveCiclo = claveCiclo, IdCicloDesde = idCicloReimprimirVencidosDesde, IdSector = idSector });

                    var data = ab.ToList();

                    return data;
                }
            }
        }

        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>> GetConfirmacionFacturaClicloByGrupoDireccionAsync(
            decimal claveCiclo, int idGrupoDireccion)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await GetConfirmacionFacturaClicloByGrupoDireccionAsync(claveCiclo, idGrupoDireccion, context);
            }
        }

        public static async Task<List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>> GetConfirmacionFacturaClicloByGrupoDireccionAsync(
            decimal claveCiclo, int idGrupoDireccion, EvvaRexEntities context)
        {
            // Returns the confirmation rows of one address group within a cycle, matched on
            // IdCicloFacturaESP.
            var data = await context.Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen
                                    .Where(x => x.IdCicloFacturaESP == claveCiclo && x.IdGrupoDireccion == idGrupoDireccion)
                                    .OrderBy(o => o.IdGrupoDireccion).ToListAsync();

            return data;
        }

        public static async Task<List<InfoContratosBasica>> GetInfoBasicaContratosByIdentification(string identificacion)
        {
            using (var context = Credentials.Db)
            {
                // Exact match on StrNitUsuario. The Select runs in the database, so only the
                // listed columns are fetched. The result is ordered by service address.
                var Con = await context.Merlin_Contratos.Where(x => x.StrNitUsuario == identificacion)
                                              .Select(s => new InfoContratosBasica
                                              {
                                                  NumIdContrato = s.NumIdContrato,
                                                  AnchoDeBanda = s.AnchoDeBanda,
                                                  BitEsContrato = s.BitEsContrato,
                                                  BitEstadoAnulado = s.BitEstadoAnulado,
                                                  BitEstadoContrato = s.BitEstadoContrato,
                                                  BitEstadoInstalacion = s.BitEstadoInstalacion,
                                                  BitEstadoSuspendido = s.BitEstadoSuspendido,
                                                  BitEstadoTerminado = s.BitEstadoTerminado,
                                                  DatFechaInstalacion = s.DatFechaInstalacion,
                                                  EstadoContrato = s.EstadoContrato,
                                                  Estrato = s.Estrato,
                                                  IdContratoRelacionado = s.IdContratoRelacionado,
                                                  IpAddress = s.IpAddress,
                                                  MacAddress = s.MacAddress,
                                                  Merlin_TipoAsociado = s.Merlin_TipoAsociado,
                                                  NumContratoNumero = s.NumContratoNumero,
                                                  StrDireccion = s.StrDireccion,
                                                  StrFechaCrea = s.StrFechaCrea,
                                                  StrFechaModifica = s.StrFechaModifica,
                                                  StrNombreUsuario = s.StrNombreUsuario,
                                                  StrTelefono = s.StrTelefono,
                                                  StrTeleFonoMoviltercero = s.StrTeleFonoMoviltercero,
                                                  StrUsuarioCrea = s.StrUsuarioCrea,
                                                  StrUsuariomodifica = s.StrUsuariomodifica,
                                                  StrDireccionFacturacion = s.StrDireccionFacturacion,
                                                  StrDireccionEstructurada = s.StrDireccionEstructurada
                                              })
                                               .OrderBy(o => o.StrDireccion)
                                               .ToListAsync();
                return Con;
            }

        }

        public static async Task<List<InfoContratosBasica>> GetInfoBasicaContratosByAddress(string address)
        {
            using (var context = Credentials.Db)
            {
                // Prefix search on the structured address after trimming the input, translated to
                // a LIKE pattern anchored at the start. An empty string after trimming matches
                // every contract.
                var Con = await context.Merlin_Contratos.Where(x => x.StrDireccionEstructurada.StartsWith(address.Trim()))
                                              .Select(s => new InfoContratosBasica
                                              {
                                                  NumIdContrato = s.NumIdContrato,
                                                  AnchoDeBanda = s.AnchoDeBanda,
                                                  BitEsContrato = s.BitEsContrato,
                                                  BitEstadoAnulado = s.BitEstadoAnulado,
                                                  BitEstadoContrato = s.BitEstadoContrato,
                                                  BitEstadoInstalacion = s.BitEstadoInstalacion,
                                                  BitEstadoSuspendido = s.BitEstadoSuspendido,
                                                  BitEstadoTerminado = s.BitEstadoTerminado,
                                                  DatFechaInstalacion = s.DatFechaInstalacion,
                                                  EstadoContrato = s.EstadoContrato,
                                                  Estrato = s.Estrato,
                                                  IdContratoRelacionado = s.IdContratoRelacionado,
                                                  IpAddress = s.IpAddress,
                                                  MacAddress = s.MacAddress,
                                                  Merlin_TipoAsociado = s.Merlin_TipoAsociado,
                                                  NumContratoNumero = s.NumContratoNumero,
                                                  StrDireccion = s.StrDireccion,
                                                  StrFechaCrea = s.StrFechaCrea,
                                                  StrFechaModifica = s.StrFechaModifica,
                                                  StrNombreUsuario = s.StrNombreUsuario,
                                                  StrTelefono = s.StrTelefono,
                                                  StrTeleFonoMoviltercero = s.StrTeleFonoMoviltercero,
                                                  StrUsuarioCrea = s.StrUsuarioCrea,
                                                  StrUsuariomodifica = s.StrUsuariomodifica,
                                                  StrDireccionFacturacion = s.StrDireccionFacturacion,
                                                  StrDireccionEstructurada = s.StrDireccionEstructurada
                                              })
                                               .OrderBy(o => o.StrDireccion)
                                               .ToListAsync();
                return Con;
            }
        }

        public static async Task<List<EvvaRex_vw_InfoContratoEventos>> GetEventosByIdterceroAsync(decimal idTercero)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                // Events come from the contract-events view, filtered by the same id used for the
                // third party.
                var Eventos = await context.EvvaRex_vw_InfoContratoEventos.Where(x => x.NumIdContrato == idTercero)
                                                           .ToListAsync();
                return Eventos;
            }
        }

        /// <summary>
        /// Builds a single timeline from three sources: financial movements, non-annulled service
        /// events and a closing balance row. The calls run one after another, each opening its own
        /// context.
        /// </summary>
        public static async Task<List<HistorialContratos>> GetHistorialContratosByIdTerceroAsync(decimal idTercero)
        {
            var Mov = await TercerosRepository.GetMovByTercAsync(idTercero);

            var Evt = await GetEventosByIdterceroAsync(idTercero);

            using (var context = Credentials.Db)
            {
                // The balance feeds the final row, which sorts after every dated entry.
                var saldo = await CarteraRepository.GetEstadoCarteraMerlinByTerceroAsync(idTercero);
                var hist = new List<HistorialContratos>();

                // Movements keep their own amount. DatFechaDocumento and NumValor are read with
                // .Value, so a movement missing either throws InvalidOperationException.
                // Observations join the document name with the trimmed observation text.
                hist.AddRange(Mov.Select(s => new HistorialContratos()
                {
                    Origen = OrigenHistorialContratos.Movimiento,
                    DescripcionOrigen = s.StrDescripcion,
                    StrIdDocumento = s.StrIdDocumento,
                    FechaDocumento = s.DatFechaDocumento.Value,
                    FechaTransaccion = s.DatFechaGenera,
                    NumValor = s.NumValor.Value,
                    Observaciones = $"{s.StrNombreDocumento}, {s.StrObservacionDocumento.Trim()}",
                    Usuario = s.StrUsuarioGenera
                }).ToList());

                // Annulled events are skipped. Events carry a zero amount because they only record
                // service changes.
                foreach (var s in Evt.Where(x => !x.BitAnulado))
                {
                    // Completed events show name and observations. Pending ones are prefixed with
                    // the "not carried out" label so they stand out in the history.
                    var observ = s.BitEstadoServicio
                        ? s.StrNombreDocumento.Trim() + ", " + s.ObservacionesProgramado.Trim()
                        : Labels.SERVICIOSPUBLICOS_SinEfectuar + " " + s.StrNombreDocumento.Trim() + ", " + s.ObservacionesProgramado.Trim();

                    var hst = new HistorialContratos()
                    {
                        Origen = OrigenHistorialContratos.Eventos,
                        DescripcionOrigen = Labels.SERVICIOSPUBLICOS_Eventos,
                        StrIdDocumento = s.StrIdDocumento,
                        FechaDocumento = s.BitEstadoServicio ? s.DatFechaEfectuado : s.DatFechaProgramado,
                        FechaTransaccion = s.FechaRealEfectuado,
                        NumValor = decimal.Zero,
                        Observaciones = observ,
                        Usuario = s.StrUsuarioEfectua
                    };

                    hist.Add(hst);
                }

                // The balance row uses a date at the end of the year 9999 so that ordering by
                // FechaDocumento places it last.
                hist.Add(new HistorialContratos()
                {
                    Origen = OrigenHistorialContratos.Movimiento,
                    DescripcionOrigen = string.Empty,
                    StrIdDocumento = string.Empty,
                    FechaDocumento = new DateTime(9999, 12, 31, 23, 59, 59).FinDelDia(999),
                    NumValor = saldo,
                    Observaciones = Labels.GENERAL_SaldoValor,
                    Usuario = string.Empty
                });

                // OrderBy is stable, so entries with the same date keep their insertion order:
                // movements first, then events, and the balance row last.
                return hist.OrderBy(o => o.FechaDocumento).ToList();
            }
        }
        #endregion

        #region ESPRepository-ESP

        /// <summary>
        /// Synchronous despite its name. It returns completed, non-annulled events joined with
        /// their type flags, ordered by contract and then by completion date, so each contract's
        /// events come in sequence.
        /// </summary>
        public static List<InfoEventoESP> GetEventosAsync(decimal idTercero, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                var query = "SELECT " +
                    "      i.IntIdServicio " +
                    "     , i.NumIdContrato " +
                    "     , s.BitConexion " +
                    "     , s.BitDesconexion " +
                    "     , s.BitReconexion " +
                    "     , i.DatFechaEfectuado " +
                    "     , i.BitEstadoServicio " +
                    "     , s.BitEsTerminado " +
                    "     , i.NumIdServicio " +
                    "     , i.BitBajoSolicitud " +
                    "     , i.BitAnulado " +
                    "     , s.BitCambioDireccion " +
                    "     , i.StrNuevaDireccionServicio " +
                    "     , i.StrNuevaDireccionFacturacion " +
                    "FROM Merlin_ServiciosEfectuados_Tipos AS s INNER JOIN " +
                    "    Merlin_ServiciosEfectuados AS i ON s.IntIdServicio = i.IntIdServicio " +
                    "WHERE BitEstadoServicio = 1 and i.BitAnulado = 0 ";

                // An id of zero or less returns the events of all contracts. A positive id adds
                // the contract filter.
                if (idTercero > decimal.Zero)
                    query += " and NumIdContrato = @NumIdContrato ";

                query += " order by NumIdContrato , DatFechaEfectuado ";

                // The parameter object is always passed, but @NumIdContrato appears in the SQL
                // only when the filter was appended.
                var eventos = dpCx.Query<InfoEventoESP>(query, new { NumIdContrato = idTercero }).ToList();

                return eventos;
            }
        }

        /// <summary>
        /// Reads the state fields of every row flagged BitEsContrato = 1, or of one contract when
        /// idTercero is positive. Despite its name it runs synchronously.
        /// </summary>
        public static List<ContratosInfoEstado> GetInfoContratoRevisarEstadosAsync(decimal idTercero, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                string query = "select " +
                                    "NumIdContrato , " +
                                    "NumContratoNumero , " +
                                    "StrNombreUsuario , " +
                                    "BitEstadoInstalacion , " +
                                    "BitEstadoContrato , " +
                                    "IntTipoAsociado , " +
                                    "BitEstadoTerminado , " +
                                    "BitEstadoSuspendido , " +
                                    "FechaRetiro , " +
                                    "DatFechaInstalacion , " +
                                    "TerceroInactivo , " +
                                    "StrDireccionFacturacion , " +
                                    "StrDireccion " +
                                "from Merlin_Contratos " +
                                "where BitEsContrato = 1 ";

                if (idTercero > decimal.Zero)
                    query += " and NumIdContrato = @NumIdContrato ";

                var infoCont = dpCx.Query<ContratosInfoEstado>(query, new { NumIdContrato = idTercero }).ToList();

                return infoCont;
            }
        }

        /// <summary>
        /// Builds a state report of contracts as of a date from the state history, optionally
        /// narrowed by active, suspended or terminated flags. On failure it returns an empty list
        /// instead of throwing.
        /// </summary>
        public static async Task<List<InformeAntvStruct>> GetInformeAntvInfoAsync(DateTime date, ParametrosConsultaEstadoContrato parms, EvvaRexEntities context)
        {
            var ret = new List<InformeAntvStruct>();

            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                try
                {
                    // For each third party the subquery takes the history row with the highest id
                    // whose Fecha is on or before the report date, treating the highest id as the
                    // latest state. ROW_NUMBER numbers the rows by contract number so the final
                    // ORDER BY Row sorts by contract.
                    var cmd = "SELECT C.NumContratoNumero, C.StrNitUsuario, C.StrNombreUsuario, C.StrDireccion, dbo.Merlin_Sectores.StrNombreSector, \n" +
                              "     C.StrTelefono, H.Fecha, H.BitEstadoContrato,H.BitEstadoInstalado,H.BitEstadoTerminado,H.BitEstadoSuspendido, \n" +
                              "     H.FechaInstalacion, H.FechaSuspension, H.FechaTerminado, H.BitSuspensionVoluntaria, \n" +
                              "     ROW_NUMBER() OVER(ORDER BY C.NumContratoNumero) AS Row \n" +
                              "FROM dbo.EvvaRex_HistorialEstadosContratos as H INNER JOIN \n" +
                              "     dbo.Merlin_Contratos as C ON H.NumIdTercero = C.NumIdContrato INNER JOIN \n" +
                              "     dbo.Merlin_Sectores ON C.NumIdSector = dbo.Merlin_Sectores.NumIdSector \n" +
                              "WHERE C.BitEsContrato = 1 \n" +
                              "     and Id in (select max(id) as Id \n" +
                              "                 from EvvaRex_HistorialEstadosContratos as Hd \n" +
                              "                 where Fecha <= @FechaInforme \n" +
                              "                 group by NumidTercero \n" +
                              "               ) \n";

                    // Each nullable flag adds its condition only when it holds a value. Example:
                    // Activo true with the other two null appends only H.BitEstadoContrato =
                    // @BitEstadoContrato, so suspended and terminated states are not constrained.
                    string filtroActivo = parms.Activo == null ? string.Empty : " and H.BitEstadoContrato = @BitEstadoContrato \n";

                    string filtroSuspendido = parms.Suspendido == null ? string.Empty : " and H.BitEstadoSuspendido = @BitEstadoSuspendido \n";

                    string filtroTerminado = parms.Terminado == null ? string.Empty : " and H.BitEstadoTerminado = @BitEstadoTerminado \n";

                    // Empty filters leave only spaces between the parts, which SQL ignores.
                    string filtroEstados = filtroActivo + " " + filtroSuspendido + " " + filtroTerminado;

                    cmd = cmd + " " + filtroEstados + " ORDER BY Row ";

                    ret = (await dpCx.QueryAsync<InformeAntvStruct>(cmd,
                        new
                        {
                            FechaInforme = date.FinDelDia(999),
                            BitEstadoContrato = parms.Activo,
                            BitEstadoSuspendido = parms.Suspendido,
                            BitEstadoTerminado = parms.Terminado
                        })).ToList();

                }
                catch (Exception ex)
                {
                    // The exception is recorded and not rethrown, so ret stays the empty list
                    // created at the top. Callers must check EstadoUltimaOperacion to tell a
                    // failure from a report with no rows.
                    SetEstadoUltimaOperacion(ex);
                }
            }

            return ret;
        }
        /// <summary>
        /// Replaces EstadoUltimaOperacion with a new state holding this exception as an internal
        /// error. Only the latest failure is kept, and because the property is static a concurrent
        /// caller can overwrite it.
        /// </summary>
        private static void SetEstadoUltimaOperacion(Exception ex)
        {
            EstadoUltimaOperacion = new EstadoProceso();
            EstadoUltimaOperacion.AddInconsistencia(string.Empty, string.Empty, ex, TipoInconsistencia.Error, GrupoInconsistencias.Interno);
        }
        #endregion
    }
}

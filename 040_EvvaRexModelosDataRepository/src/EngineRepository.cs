/*
 * Runs Dapper queries for the billing engine: customer lookup by document, the initial order
 * state, the warehouse and movement type used in a document, billing resolutions, currencies and
 * exchange rates, module behavior flags, and document headers. Each method clones a connection
 * from the DapperContext it receives, runs one query, and disposes the clone in a using block.
 * Most lookups return the first row or null. Table names that must be spliced into SQL pass
 * through ValidarNombreTabla first. A static EstadoUltimaOperacion holds process state shared by
 * every caller in the process.
 */
using Dapper;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.DataRepository
{
    public static class EngineRepository
    {
        /// <summary>
        /// Static and settable, so one value is shared by all threads and callers rather than per
        /// operation.
        /// </summary>
        public static EstadoProceso EstadoUltimaOperacion { get; set; }

        /// <summary>
        /// Unlike the other methods, this one clones with CloneCx rather than CloneOrDefault. The
        /// subquery finds the contracts referenced by the billing document header, and the first
        /// matching contract, or null, is returned.
        /// </summary>
        public static async Task<Merlin_Contratos> GetTerceroByDocument(string idDoc, DapperContext context)
        {
            using (var dpcx = context.CloneCx())
            {
                var cmd = @"select *
                    from Merlin_Contratos
                    where NumIdContrato in
                        (select NumIdContrato
                            from Merlin_MovimientoDocumentosFacturacion_Enc
                            where StrIdDocumento = @StrIdDocumento) ";

                var tercero = (await dpcx.Cx.QueryAsync<Merlin_Contratos>(cmd,
                    new { StrIdDocumento = idDoc }))
                    .FirstOrDefault();

                return tercero;
            }
        }

        /// <summary>
        /// Replaces the state with a fresh EstadoProceso holding only this exception, so any
        /// inconsistencies recorded before are dropped.
        /// </summary>
        private static void SetEstadoUltimaOperacion(Exception ex)
        {
            EstadoUltimaOperacion = new EstadoProceso();
            EstadoUltimaOperacion.AddInconsistencia("", "", ex, default, default);
        }

        /// <summary>
        /// Table names cannot be bound as parameters, so this check keeps them to letters, digits,
        /// underscore, dot and brackets. "dbo.[Ventas_Det]" passes, while "Ventas; drop" fails on
        /// the space and semicolon. A null name also throws ArgumentException.
        /// </summary>
        private static string ValidarNombreTabla(string tabla)
        {
            if (tabla == null || !Regex.IsMatch(tabla, @"^[A-Za-z0-9_\.\[\]]+$"))
                throw new ArgumentException("Nombre de tabla no válido", nameof(tabla));

            return tabla;
        }

        /// <summary>
        /// With several rows flagged BitEstadoInicial = 1, the returned one depends on the
        /// database's row order, since the query has no ORDER BY.
        /// </summary>
        public static async Task<Merlin_PedidosEstados> GetEstadoInicialPedido(DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var cmd = @"select *
                    from Merlin_PedidosEstados
	                where BitEstadoInicial = 1 ";

                var estadoIni = (await dpCx.Cx.QueryAsync<Merlin_PedidosEstados>(cmd))
                    .FirstOrDefault();

                return estadoIni;
            }
        }

        /// <summary>
        /// A null idDoc returns before any connection is cloned. An invalid table name throws while
        /// the command is built, inside the using.
        /// </summary>
        public static async Task<int?> GetUltimaBodegaUsadaEnDocumento(string idDoc, string tabla, DapperContext context)
        {
            if (idDoc == null) return null;
            using (var dpCx = context.CloneOrDefault())
            {
                var cmd = @$"select distinct IntIdBodega
                    from {ValidarNombreTabla(tabla)}
                    where StrIdDocumento = @StrIdDocumento ";

                var bodegas = (await dpCx.QueryAsync<int?>(cmd, new { StrIdDocumento = idDoc })).ToList();

                // An empty result gives null. Otherwise the first non-null id wins, so rows {null,
                // 3} give 3 and rows that are all null give null. With several distinct ids the
                // pick depends on database order, since the query has no ORDER BY.
                var bodega = bodegas.Count == 0 ? default(int?) : bodegas.Where(x => x.HasValue).FirstOrDefault();

                return bodega;
            }
        }

        /// <summary>
        /// Same flow as GetUltimaBodegaUsadaEnDocumento, but reads IntIdMovimientoInv, with the
        /// same handling of null idDoc, empty results and null rows.
        /// </summary>
        public static async Task<int?> GetUltimoTipoMovUsadoEnDocumento(string idDoc, string tabla, DapperContext context)
        {
            if (idDoc == null) return null;
            using (var dpCx = context.CloneOrDefault())
            {
                var cmd = @$"select distinct IntIdMovimientoInv
                    from {ValidarNombreTabla(tabla)}
                    where StrIdDocumento = @StrIdDocumento ";

                var tiposMov = (await dpCx.QueryAsync<int?>(cmd, new { StrIdDocumento = idDoc })).ToList();

                var tipoMov = tiposMov.Count == 0 ? default(int?) : tiposMov.Where(x => x.HasValue).FirstOrDefault();

                return tipoMov;
            }
        }

        /// <summary>
        /// Looks a resolution up directly by its id and returns null when none exists.
        /// </summary>
        public static async Task<Merlin_TiposDocumentos_Resoluciones> GetResolucionFacturacionByDocAsync(int intIdresolucion,
            DapperContext context)
        {
            Merlin_TiposDocumentos_Resoluciones idResolucion;
            using (var dpCx = context.CloneOrDefault())
            {
                var cmd = @"SELECT *
                    FROM Merlin_TiposDocumentos_Resoluciones 
                   WHERE IntIdResolucion = @IntIdResolucion ";

                idResolucion = (await dpCx.Cx.QueryAsync<Merlin_TiposDocumentos_Resoluciones>(cmd, new { IntIdResolucion = intIdresolucion }))
                    .FirstOrDefault();
            }
            return idResolucion;
        }

        /// <summary>
        /// Goes through the document-to-resolution link table and keeps only resolutions that are
        /// active and not obsolete. If several qualify for the document type, the first one
        /// returned is used, in no defined order.
        /// </summary>
        public static async Task<Merlin_TiposDocumentos_Resoluciones> GetResolucionFacturacionActivaByDocAsync(int tipoDoc,
            DapperContext context)
        {
            Merlin_TiposDocumentos_Resoluciones idResolucion;
            using (var dpCx = context.CloneOrDefault())
            {
                var cmd = @"SELECT R.*
                    FROM Merlin_TiposDocumentos_Resoluciones_x_Documento AS Rd INNER JOIN 
                       Merlin_TiposDocumentos_Resoluciones AS R ON Rd.IntIdResolucion = R.IntIdResolucion 
                   WHERE(R.BitActiva = 1) AND (R.BitObsoleta = 0) AND (Rd.IntIdDocumento = @IntIdDocumento) 
                ";

                idResolucion = (await dpCx.Cx.QueryAsync<Merlin_TiposDocumentos_Resoluciones>(cmd, new { IntIdDocumento = tipoDoc }))
                    .FirstOrDefault();
            }
            return idResolucion;
        }

        /// <summary>
        /// Returns every currency row with no filter; the list is empty when the table is empty.
        /// </summary>
        public static async Task<List<Merlin_Monedas>> GetMonedasDisponiblesAsync(DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var cmd = "select * from Merlin_Monedas ";

                return (await dpCx.Cx.QueryAsync<Merlin_Monedas>(cmd)).ToList();
            }
        }

        /// <summary>
        /// The date is converted with ToANSI before binding and must equal DatFechaTrm exactly. A
        /// missing rate and a stored zero both come back as 0m.
        /// </summary>
        public static async Task<decimal> GetTrmByDateAsync(DateTime fecha, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var cmd = "select *    from Merlin_Monedas_TRM    where DatFechaTrm = @DatFechaTrm ";

                var trm = (await dpCx.QueryAsync<Merlin_Monedas_TRM>(cmd,
                       new { DatFechaTrm = fecha.ToANSI() }))
                    .FirstOrDefault();

                return trm == null ? 0m : trm.NumValorTrm;
            }
        }

        private static string BuildCustomizationPartQuery(int customizationId, string table)
        {
            // Si se indica un Id de customización, se usa ese; de lo contrario, se usa la versión default

            var q = customizationId == 0 ? " and IsDefault = 1 " : " and IdCustomization = @IdCustomization ";

            var cmd = @$"select *
                    from {table}
                    where IdCustomization in 
                        (select IdCustomization
                            from Merlin_Modulos_BehaviorsCustomization
                            where IntIdModulo = @IntIdModulo {q})";

            return cmd;
        }

        /// <summary>
        /// IdCustomization is always bound, even when the built SQL does not reference it. Dapper
        /// sends the Modules enum as its underlying integer. The result is null when no
        /// customization matches.
        /// </summary>
        public static async Task<Merlin_Modulos_BehaviorsDetalle> GetDetailBehaviorFlags(Modules idModulo,
            int customizationId,
            DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var cmd = BuildCustomizationPartQuery(customizationId, "Merlin_Modulos_BehaviorsDetalle");
                var behaviorDetailFlags = (await dpCx.QueryAsync<Merlin_Modulos_BehaviorsDetalle>(cmd,
                    new
                    {
                        IntIdModulo = idModulo,
                        IdCustomization = customizationId
                    }))
                    .FirstOrDefault();

                return behaviorDetailFlags;
            }
        }

        /// <summary>
        /// Same pattern as GetDetailBehaviorFlags, applied to the header behavior table.
        /// </summary>
        public static async Task<Merlin_Modulos_BehaviorsEncabezado> GetHeaderBehaviorFlags(Modules idModulo,
            int customizationId, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var cmd = BuildCustomizationPartQuery(customizationId, "Merlin_Modulos_BehaviorsEncabezado");
                var behaviorHeaderFlags = (await dpCx.QueryAsync<Merlin_Modulos_BehaviorsEncabezado>(cmd,
                    new
                    {
                        IntIdModulo = idModulo,
                        IdCustomization = customizationId
                    }))
                    .FirstOrDefault();

                return behaviorHeaderFlags;
            }
        }

        /// <summary>
        /// Same pattern again, applied to the totals behavior table.
        /// </summary>
        public static async Task<Merlin_Modulos_BehaviorsTotales> GetTotalsBehaviorFlags(Modules idModulo, int customizationId,
            DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var cmd = BuildCustomizationPartQuery(customizationId, "Merlin_Modulos_BehaviorsTotales");
                var totalsBehaviorFlags = (await dpCx.QueryAsync<Merlin_Modulos_BehaviorsTotales>(cmd,
                    new
                    {
                        IntIdModulo = idModulo,
                        IdCustomization = customizationId
                    }))
                    .FirstOrDefault();

                return totalsBehaviorFlags;
            }
        }

        /// <summary>
        /// The nolock hint reads the header without waiting on locks, so it may return rows from
        /// transactions that are not yet committed.
        /// </summary>
        public static async Task<Merlin_MovimientoDocumentosFacturacion_Enc> GetDocHeaderAsync(string idDoc,
            DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var cmd = @$"select *
                    from Merlin_MovimientoDocumentosFacturacion_Enc with(nolock)
                    where StrIdDocumento = @StrIdDocumento ";

                var docHeader = (await dpCx.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc >(cmd,
                    new { StrIdDocumento = idDoc }))
                    .FirstOrDefault();

                return docHeader;
            }
        }

        /// <summary>
        /// Reads the order header table with the same document-id lookup, but without the nolock
        /// hint, so it waits on locks as usual.
        /// </summary>
        public static async Task<Merlin_MovimientoDocumentos_Pedidos_Enc> GetDocHeaderAuxDemandaAsync(string idDoc,
            DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var cmd = @$"select *
                    from Merlin_MovimientoDocumentos_Pedidos_Enc
                    where StrIdDocumento = @StrIdDocumento ";

                var docHeader = (await dpCx.QueryAsync<Merlin_MovimientoDocumentos_Pedidos_Enc>(cmd,
                    new { StrIdDocumento = idDoc }))
                    .FirstOrDefault();

                return docHeader;
            }
        }
    }
}

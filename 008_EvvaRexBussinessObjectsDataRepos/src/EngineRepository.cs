/*
 * Reads single records from the database with Dapper: the initial order state, the warehouse and
 * movement type used in a document, billing resolutions, a module's behavior-flag rows, and
 * document headers. Each method takes the optional context, gets a disposable object from
 * Cx.CloneOrDefault inside a using block, runs one parameterized query and returns the first
 * mapped row, or null when none matches. Table names that are joined into the SQL text go through
 * ValidarNombreTabla, or come from nameof of a model type. EstadoUltimaOperacion is static state
 * that is shared by every caller of the class.
 */
using Dapper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public static class EngineRepository
    {
        /// <summary>
        /// Static, so every caller and thread in the process sees one value, and each
        /// SetEstadoUltimaOperacion call replaces it.
        /// </summary>
        public static EstadoProceso EstadoUltimaOperacion { get; set; }

        static void SetEstadoUltimaOperacion(Exception ex)
        {
            // A new EstadoProceso is created, so inconsistencies from an earlier failure are
            // dropped before this exception is recorded with empty strings for the first two
            // arguments.
            EstadoUltimaOperacion = new EstadoProceso();
            EstadoUltimaOperacion.AddInconsistencia("", "", ex);
        }

        private static string ValidarNombreTabla(string tabla)
        {
            // Table names can't be sent as SQL parameters, so the name is checked here and then
            // joined into the query text. Only letters, digits, underscore, dot and square
            // brackets pass, so "dbo.[Tabla_1]" is accepted. A space, quote, semicolon, dash or a
            // null value throws ArgumentException.
            if (tabla == null || !Regex.IsMatch(tabla, @"^[A-Za-z0-9_\.\[\]]+$"))
                throw new ArgumentException("Nombre de tabla no válido.", nameof(tabla));
            return tabla;
        }

        #region "Maestros de Uso General de Módulo"

        /// <summary>
        /// Extrae el estado inicial de los pedidos
        /// </summary>
        public static async Task<Merlin_PedidosEstados> GetEstadoInicialPedido(DapperContext context = null)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {

                var cmd = @"select *
                           from Merlin_PedidosEstados
                           Where BitEstadoInicial = 1 ";

                // With no ORDER BY, if more than one row has BitEstadoInicial = 1, the row
                // returned is the one the database sends first. With no such row, the result is
                // null.
                var estadoIni = (await dpCx.Cx.QueryAsync<Merlin_PedidosEstados>(cmd)).FirstOrDefault();
                return estadoIni;
            }
        }
        #endregion

        /// <summary>
        /// Obtiene la última bodega usada en el documento.
        /// </summary>
        /// <param name="idDoc">Documento a consultar.</param>
        /// <param name="tabla">Tabla donde se consultará la información.</param>
        /// <param name="context">Conexión a la base de datos</param>
        public static async Task<int?> GetUltimaBodegaUsadaEnDocumento(string idDoc, string tabla, DapperContext context = null)
        {
            // A null id returns null without querying. An empty string still runs the query.
            if (idDoc == null) return null;

            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // DISTINCT collapses repeated lines of the same warehouse. There is no ORDER BY,
                // so when a document has several warehouses, the value returned follows the
                // database's row order.
                var cmd = @"select distinct IntIdBodega
                       from " + ValidarNombreTabla(tabla) + @"
                       where StrIdDocumento = @StrIdDocumento ";

                var bodegas = (await dpCx.QueryAsync<int?>(cmd, new { StrIdDocumento = idDoc })).ToList();
                // Null values are skipped: rows {null, 3} give 3, while rows {null} or no rows
                // give null. The Count check only short-cuts the empty case, because
                // FirstOrDefault over empty int? values also yields null.
                return bodegas.Count > 0 ? bodegas.Where(x => x.HasValue).FirstOrDefault() : null;
            }
        }

        /// <summary>
        /// Obtiene el último tipo de movimiento usado en el documento.
        /// </summary>
        /// <param name="idDoc">Documento a consultar.</param>
        /// <param name="tabla">Tabla donde se consultará la información.</param>
        /// <param name="context">Conexión a la base de datos</param>
        public static async Task<int?> GetUltimoTipoMovUsadoEnDocumento(string idDoc, string tabla, DapperContext context = null)
        {
            if (idDoc == null) return null;

            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // Same query shape as GetUltimaBodegaUsadaEnDocumento, reading IntIdMovimientoInv
                // instead. Rows {null, 7} give 7.
                var cmd = @"select distinct IntIdMovimientoInv
                       from " + ValidarNombreTabla(tabla) + @"
                       where StrIdDocumento = @StrIdDocumento ";

                var tiposMov = (await dpCx.QueryAsync<int?>(cmd, new { StrIdDocumento = idDoc })).ToList();
                return tiposMov.Count > 0 ? tiposMov.Where(x => x.HasValue).FirstOrDefault() : null;
            }
        }

        #region MaestroResoluciones Merlin_TiposDocumentos_Resoluciones
        public async static Task<Merlin_TiposDocumentos_Resoluciones?> GetResolucionFacturacionByDocAsync(int intIdresolucion, DapperContext context)
        {
            Merlin_TiposDocumentos_Resoluciones? idResolucion;
            using (var dpCx = Cx.CloneOrDefault(context))
            {

                var cmd = @"SELECT *
                           FROM Merlin_TiposDocumentos_Resoluciones 
                          WHERE IntIdResolucion = @IntIdResolucion ";

                // Looks up by the resolution's own key, so the result is that one row or null.
                idResolucion = (await dpCx.Cx.QueryAsync<Merlin_TiposDocumentos_Resoluciones>(cmd, new { IntIdResolucion = intIdresolucion })).FirstOrDefault();

            }
            return idResolucion;
        }
        public async static Task<Merlin_TiposDocumentos_Resoluciones?> GetResolucionFacturacionActivaByDocAsync(int tipoDoc, DapperContext context)
        {
            Merlin_TiposDocumentos_Resoluciones? idResolucion;
            using (var dpCx = Cx.CloneOrDefault(context))
            {

                // Follows the link table from the document type to its resolutions and keeps only
                // the active, non-obsolete ones. If several qualify, the first row returned is
                // used.
                var cmd = @"SELECT R.*
                           FROM Merlin_TiposDocumentos_Resoluciones_x_Documento AS Rd INNER JOIN 
                                Merlin_TiposDocumentos_Resoluciones AS R ON Rd.IntIdResolucion = R.IntIdResolucion 
                          WHERE(R.BitActiva = 1) AND (R.BitObsoleta = 0) AND (Rd.IntIdDocumento = @IntIdDocumento) 
";
                idResolucion = (await dpCx.Cx.QueryAsync<Merlin_TiposDocumentos_Resoluciones>(cmd, new { IntIdDocumento = tipoDoc })).FirstOrDefault();
            }
            return idResolucion;
        }
        #endregion
        #region BehaviorsFlags
        //Merlin_Modulos_BehaviorsDetalle
        private static string BuildCustomizationPartQuery(int customizationId, string table)
        {
            // An id of 0 selects the module's default customization (IsDefault = 1). Any other
            // value must match both the module and that id. For example, customizationId 5 yields
            // "IntIdModulo = @IntIdModulo and IdCustomization = @IdCustomization". The table
            // argument is joined in without ValidarNombreTabla, and the callers pass nameof of a
            // model class.
            var querySearchByDefault = customizationId == 0 ? " and IsDefault = 1 " : " and IdCustomization = @IdCustomization ";
            var cmd = @"select *
                           from " + table + @"
                           where IdCustomization in (
                                        select IdCustomization 
                                            from Merlin_Modulos_BehaviorsCustomization 
                                            where IntIdModulo = @IntIdModulo " + querySearchByDefault + @"
                           )";
            return cmd;
        }
        public static async Task<Merlin_Modulos_BehaviorsDetalle?> GetDetailBehaviorFlags(Modules idModulo, int customizationId, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // nameof ties the queried table to the class name, so renaming
                // Merlin_Modulos_BehaviorsDetalle changes the SQL too.
                var cmd = BuildCustomizationPartQuery(customizationId, nameof(Merlin_Modulos_BehaviorsDetalle));
                // The Modules enum is sent as its underlying numeric value to match IntIdModulo.
                // IdCustomization is passed even when it is 0 and the SQL does not reference it.
                var behaviorDetailFlags = (await dpCx.QueryAsync<Merlin_Modulos_BehaviorsDetalle>(cmd, new { IntIdModulo = idModulo, IdCustomization = customizationId })).FirstOrDefault();

                return behaviorDetailFlags;
            }
        }

        //Merlin_Modulos_BehaviorsEncabezado
        public static async Task<Merlin_Modulos_BehaviorsEncabezado?> GetHeaderBehaviorFlags(Modules idModulo, int customizationId, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var cmd = BuildCustomizationPartQuery(customizationId, nameof(Merlin_Modulos_BehaviorsEncabezado));
                // Same pattern as GetDetailBehaviorFlags, reading the header flag table.
                var behaviorHeaderFlags = (await dpCx.QueryAsync<Merlin_Modulos_BehaviorsEncabezado?>(cmd, new { IntIdModulo = idModulo, IdCustomization = customizationId })).FirstOrDefault();
                return behaviorHeaderFlags;
            }
        }

        //Merlin_Modulos_BehaviorsTotales
        public static async Task<Merlin_Modulos_BehaviorsTotales?> GetTotalsBehaviorFlags(Modules idModulo, int customizationId, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var cmd = BuildCustomizationPartQuery(customizationId, nameof(Merlin_Modulos_BehaviorsTotales));
                // Same pattern, reading the totals flag table. It returns null when the module has
                // no matching customization row.
                var totalsBehaviorFlags = (await dpCx.QueryAsync<Merlin_Modulos_BehaviorsTotales>(cmd, new { IntIdModulo = idModulo, IdCustomization = customizationId })).FirstOrDefault();
                return totalsBehaviorFlags;
            }
        }
        #endregion
        #region Documents for data transfer
        public static async Task<Merlin_MovimientoDocumentosFacturacion_Enc?> GetDocHeaderAsync(string idDoc, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // WITH(NOLOCK) reads without shared locks, so the header can reflect uncommitted
                // changes from other transactions. The order header query below has no such hint.
                var cmd = @"select *
                           from Merlin_MovimientoDocumentosFacturacion_Enc with(nolock)
                           where StrIdDocumento = @StrIdDocumento ";

                return (await dpCx.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(cmd, new { StrIdDocumento = idDoc })).FirstOrDefault();
            }
        }

        public static async Task<Merlin_MovimientoDocumentos_Pedidos_Enc?> GetDocHeaderAuxDemandaAsync(string idDoc, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var cmd = @"select *
                           from Merlin_MovimientoDocumentos_Pedidos_Enc
                           where StrIdDocumento = @StrIdDocumento ";

                // A null or unknown idDoc matches no row, so the result is null.
                return (await dpCx.QueryAsync<Merlin_MovimientoDocumentos_Pedidos_Enc>(cmd, new { StrIdDocumento = idDoc })).FirstOrDefault();
            }
        }

        #endregion


    }
}

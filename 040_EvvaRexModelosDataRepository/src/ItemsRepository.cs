/*
 * Static data-access helpers for billing items (conceptos): the item itself, its product lines and
 * groups, its tax-retention flag, tooltip text and price-list headers. Most queries come in two
 * overloads. One opens a context from Credentials and disposes it after the awaited call. The
 * other runs on a caller-supplied EvvaRexEntities context so several reads can share it. Reads go
 * through Entity Framework LINQ or through Dapper over a connection built from that context by
 * Credentials.DapperCxFromEfFactory. A failed price-list read is recorded in the static
 * EstadoUltimaOperacion property rather than thrown.
 */
using System;
using EvvaRex.Modelos.Shared.Enums;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using Dapper;

namespace EvvaRex.Modelos.DataRepository
{
    public static class ItemsRepository
    {
        #region Items

        public static async Task<Merlin_ConceptosFacturacion> GetItemByIdAsync(decimal itemId)
        {
            // The context is disposed as soon as the awaited overload returns, so that overload
            // must fully materialize the item before returning.
            using (var tmpContext = Credentials.Db)
            {
                return await GetItemByIdAsync(itemId, tmpContext);
            }
        }

        public static async Task<Merlin_ConceptosFacturacion> GetItemByIdAsync(decimal itemId, EvvaRexEntities context)
        {
            try
            {

                // AsNoTracking returns a detached entity, and Include loads the unit of measure in
                // the same query, so that navigation is usable after the context is gone.
                // FirstOrDefaultAsync yields null when no item has this id.
                var item = await context.Merlin_ConceptosFacturacion.Include(i => i.Merlin_UnidadesDeMedidaConsumo)
                                                             .AsNoTracking()
                                                             .Where(x => x.NumIdConcepto == itemId)
                                                             .FirstOrDefaultAsync();
                return item;
            }
            catch (Exception ex)
            {
                // Any exception ends in null, the same result as a missing item, so callers cannot
                // tell a failure from "not found".
                string s = ex.Message;
                return null;
            }

        }




        #endregion


        #region Lineas

        public static async Task<List<T>> GetLineasAsync<T>(ItemsRequeridos itemsRequeridos)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await GetLineasAsync<T>(itemsRequeridos, context);
            }
        }

        /// <summary>
        /// Dapper maps the view's columns onto T by name, so T's property names must match the
        /// columns of the view. Any enum value other than the two handled cases adds no WHERE
        /// clause and returns every line. For example, BaresRestaurantes produces "select * from
        /// Merlin_vw_BR_ConceptosFacturacion_Lineas  Where BitIncluir_BR = 1".
        /// </summary>
        public static async Task<List<T>> GetLineasAsync<T>(ItemsRequeridos itemsRequeridos, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                string cmd = "select * from Merlin_vw_BR_ConceptosFacturacion_Lineas ";
                switch (itemsRequeridos)
                {
                    case ItemsRequeridos.BaresRestaurantes:
                        cmd += " Where BitIncluir_BR = 1 ";
                        break;
                    case ItemsRequeridos.NoBaresRestaurantes:
                        cmd += " Where BitIncluir_BR = 0 ";
                        break;
                }

                var lst = (await dpCx.QueryAsync<T>(cmd)).ToList();


                return lst;
            }
        }
        #endregion


        #region Grupos

        public static async Task<List<Merlin_vw_BR_ConceptosFacturacion_Grupos>> GetGruposBR_ByLineaAsync(decimal idLinea)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await GetGruposBR_ByLineaAsync(idLinea, context);
            }
        }

        /// <summary>
        /// Returns only groups that belong to the given line and are flagged for bars/restaurants.
        /// The result is an empty list when none match.
        /// </summary>
        public static async Task<List<Merlin_vw_BR_ConceptosFacturacion_Grupos>> GetGruposBR_ByLineaAsync(decimal idLinea, EvvaRexEntities context)
        {
            var lst = await context.Merlin_vw_BR_ConceptosFacturacion_Grupos
                                    .Where(x => x.BitIncluir_BR == true && x.NumIdLineaProducto == idLinea)
                                     .ToListAsync();
            return lst;
        }

        public static async Task<List<T>> GetGruposAsync<T>(ItemsRequeridos itemsRequeridos)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await GetGruposAsync<T>(itemsRequeridos, context);
            }
        }

        public static async Task<List<T>> GetGruposAsync<T>(ItemsRequeridos itemsRequeridos, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                string cmd = "select * from Merlin_vw_BR_ConceptosFacturacion_Grupos ";
                switch (itemsRequeridos)
                {
                    case ItemsRequeridos.BaresRestaurantes:
                        // Unlike the lines query, this filter also admits any group that has an
                        // IntIdCEN. Such a group appears here even when its BitIncluir_BR is 0.
                        cmd += " Where BitIncluir_BR = 1 or IntIdCEN is not null ";
                        break;
                    case ItemsRequeridos.NoBaresRestaurantes:
                        cmd += " Where BitIncluir_BR = 0 ";
                        break;
                }

                var lst = (await dpCx.QueryAsync<T>(cmd)).ToList();


                return lst;
            }
        }

        #endregion

        #region Impuestos

        public async static Task<bool> ItemEsRetencionAsync(decimal idItem)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                // BitEsretencion is nullable. FirstOrDefaultAsync gives null both for an unknown
                // item and for a null flag, and the ?? turns both cases into false.
                return (await context.Merlin_ConceptosFacturacion.Where(x => x.NumIdConcepto == idItem).Select(s => s.BitEsretencion).FirstOrDefaultAsync()) ?? false;
            }
        }

        /// <summary>
        /// Synchronous counterpart of ItemEsRetencionAsync, with the same null-to-false rule.
        /// </summary>
        public static bool ItemEsRetencion(decimal idItem)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return (context.Merlin_ConceptosFacturacion.Where(x => x.NumIdConcepto == idItem).Select(s => s.BitEsretencion).FirstOrDefault()) ?? false;
            }
        }

        #endregion Impuestos

        #region Tool Tips de Item

        /// <summary>
        /// Runs one T-SQL batch that collects tooltip rows in a temp table and then selects them.
        /// The rows are stock per warehouse, the location, a separator, the prices from active
        /// non-system price lists, another separator, and the last cost. Whether the cost figure is
        /// shown or replaced by a confidential notice depends on the dbo.gep setting. The caller
        /// must supply the context.
        /// </summary>
        public static async Task<List<string>> GetToolTipItemAsync(decimal idItem, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                // The last cost is raised by the item's highest tax rate, which counts as 0 when
                // the item has no tax rows. For example, a last cost of 100 with a maximum rate of
                // 19 gives 100 * (1 + 19/100) = 119.00. Style 103 formats the date as dd/mm/yyyy.
                string cmd = "create table #tmp_ItemTooltip (texto varchar(4000))" +
                    "    declare @m_NumTasaMaxima numeric(18, 3)" +
                    "    declare @m_NumCostoImpIncluidos numeric(18, 3)" +
                    "    declare @m_DatFechaCosto datetime" +
                    "    declare @m_Simbolo char(5)" +
                    "    select @m_NumTasaMaxima = MAX(NumTasaImpuesto)" +
                    "        from Merlin_vw_ImpuestosTasaTotalPorModulo" +
                    "        where NumIdConcepto = @NumIdConcepto" +
                    "    if @m_NumTasaMaxima is null set @m_NumTasaMaxima = 0" +
                    "        select top 1 @m_NumCostoImpIncluidos = NumCostoUltimo * (1 + (@m_NumTasaMaxima / 100)), @m_DatFechaCosto = DatFechaCosto" +
                    "            from Merlin_ConceptosFacturacion_Costos" +
                    "            where NumIdConcepto = @NumIdConcepto" +
                    "            order by DatFechaCosto desc" +
                    "    insert into #tmp_ItemTooltip" +
                    "        select '¨' + STR(NumCantidad, 12, 2) + ' ' + strcodigoum + ' en ' + strnombrebodega as Texto" +
                    "            from Merlin_vw_Inv_ExistenciaBodega" +
                    "            where NumIdConcepto = @NumIdConcepto" +
                    "            order by StrNombreBodega" +
                    "    insert into #tmp_ItemTooltip" +
                    "        select 'Ubicacion :' + COALESCE(Ubicacion, '') as Texto" +
                    "        from Merlin_ConceptosFacturacion" +
                    "        where NumIdConcepto = @NumIdConcepto" +
                    "    insert into #tmp_ItemTooltip" +
                    "        SELECT '------------------------------------------------------' as Texto" +
                    "    insert into #tmp_ItemTooltip" +
                    "        select StrSimbolo+str(NumValorFacturacion, 10, 2) + ',' + RTRIM(StrNombreLista) as Texto" +
                    "            from merlin_vw_ListaPreciosActiva_valorUnitario as v" +
                    "            where NumIdConcepto = @NumIdConcepto" +
                    "                and BitListaSistema = 0" +
                    "            order by v.IntIdLista" +
                    "    insert into #tmp_ItemTooltip" +
                    "        SELECT '------------------------------------------------------' as Texto" +
                    "    if cast(dbo.gep('OcultarCostoEnConsultaItems') as bit) = 0 begin" +
                    "        insert into #tmp_ItemTooltip" +
                    "        select ' Ultimo costo + Imp : ' + str(@m_NumCostoImpIncluidos, 10, 2) + ' el ' + CONVERT(char(10), @m_DatFechaCosto, 103)" +
                    "    end else begin" +
                    "        insert into #tmp_ItemTooltip" +
                    "        select ' Ultimo costo + Imp : !Confidencial! el ' + CONVERT(char(10), @m_DatFechaCosto, 103)" +
                    "   end" +
                    "    select* from  #tmp_ItemTooltip" +
                    "    drop table #tmp_ItemTooltip ";

                // The single anonymous parameter supplies every @NumIdConcepto in the batch. Each
                // row of the final select becomes one string.
                var data = (await dpCx.QueryAsync<string>(cmd, new { NumIdConcepto = idItem })).ToList();

                return data;
            }
        }


        #endregion



        #region Listas de precios

        /// <summary>
        /// FirstOrDefault replaces the preset empty instance with null when no list has this id,
        /// and also when idLista is null, because "= NULL" matches no rows. The empty instance
        /// comes back only when the query throws, and in that case the error is recorded first.
        /// </summary>
        public static async Task<Merlin_ListasPrecios> GetListaPreciosEncAsync(int? idLista, EvvaRexEntities context)
        {
            Merlin_ListasPrecios ret = new Merlin_ListasPrecios();

            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                try
                {
                    string cmd = "select * from Merlin_ListasPrecios where IntIdLista = @IntIdLista";

                    ret = (await dpCx.QueryAsync<Merlin_ListasPrecios>(cmd, new { IntIdLista = idLista })).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    SetEstadoUltimaOperacion(ex);
                }
                return ret;
            }
        }

        #endregion


        #region Operaciones


        /// <summary>
        /// Static, so a single value is shared by every caller and thread. Each recorded failure
        /// overwrites it, and a successful call leaves the previous state in place.
        /// </summary>
        public static EstadoProceso EstadoUltimaOperacion { get; set; }

        /// <summary>
        /// Replaces the shared state with a fresh EstadoProceso holding just this exception as an
        /// Error inconsistency, with empty code and description fields.
        /// </summary>
        private static void SetEstadoUltimaOperacion(Exception ex)
        {
            EstadoUltimaOperacion = new EstadoProceso();
            EstadoUltimaOperacion.AddInconsistencia("", "", ex, TipoInconsistencia.Error);
        }

        #endregion


    }
}

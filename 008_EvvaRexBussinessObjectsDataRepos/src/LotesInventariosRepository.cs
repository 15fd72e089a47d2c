/*
 * Reads and maintains lot-tracked inventory: per-warehouse lot balances
 * (EvvaRex_inv_MaestroInventarioLotes), lot masters (EvvaRex_inv_MaestroLotes) and lot movements
 * (EvvaRex_inv_MovimientoLote). Several readers come in pairs, where one overload opens a
 * connection with Cx.Default and passes it to the overload that takes a DapperContext. Most
 * context overloads work on a Cx.Clone of the given context inside a using block. Joined reads use
 * Dapper multi-mapping split on constant _SplitPoint_ columns, and the mapping lambda hangs the
 * joined rows on the first object as navigation properties. The delete methods load rows through
 * the readers here and then delete them one by one, and ReprocesarLoteInventario rebuilds balances
 * from summed movements.
 */
using AutoMapper;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public static class LotesInventariosRepository
    {
        /// <summary>
        /// The connection is disposed only after the awaited call finishes, because the await sits
        /// inside the using statement.
        /// </summary>
        public static async Task<AsyncObservableCollection<EvvaRex_inv_MaestroInventarioLotes>> GetEvvaRex_inv_MaestroInventarioLotesByItemStoreAsync(decimal IdItem, int IdStore, bool ShowZero = false)
        {
            using (var db = Cx.Default()) return await GetEvvaRex_inv_MaestroInventarioLotesByItemStoreAsync(IdItem, IdStore, db, ShowZero); 
        }

        /// <summary>
        /// Returns the balances of one item (NumIdConcepto) in one warehouse (Bodega), each with
        /// its lot master and that lot's contract row attached. The INNER JOINs drop any balance
        /// whose lot or contract row has no match. With ShowZero false (the default), balances of
        /// 5, 0 and -2 return only the 5.
        /// </summary>
        public static async Task<AsyncObservableCollection<EvvaRex_inv_MaestroInventarioLotes>> GetEvvaRex_inv_MaestroInventarioLotesByItemStoreAsync(decimal IdItem, int IdStore, DapperContext context, bool ShowZero = false)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Each constant _SplitPoint_ column opens the next mapped object: the batch
                // columns follow the stock columns, then the contract columns.
                var cmd = @"select 
    inv.*, 'inv' as _SplitPoint_, 
    lot.*, 'lot' as _SplitPoint_, 
    ter.* 
from EvvaRex_inv_MaestroInventarioLotes AS inv 
    INNER JOIN EvvaRex_inv_MaestroLotes AS lot ON inv.IdLote = lot.IdLote 
    INNER JOIN Merlin_Contratos AS ter ON lot.Tercero = ter.NumIdContrato 
where NumIdConcepto = @NumIdConcepto and Bodega = @Bodega 
";

                // The filter is appended as an extra "and" after the where clause, so it narrows
                // the same item and warehouse condition.
                if (!ShowZero)
                    cmd += @"    and Saldo > 0 
";

                // The generic arguments follow the select order (balance, lot, contract, result),
                // and both _SplitPoint_ columns are used as split boundaries.
                var inv = (await dpCx
                    .QueryAsync<EvvaRex_inv_MaestroInventarioLotes, EvvaRex_inv_MaestroLotes, Merlin_Contratos, EvvaRex_inv_MaestroInventarioLotes>(
                    cmd,
                    (mov, lot, ter) =>
                    {
                        // The lot is assigned first because the next line sets the contract
                        // through it.
                        mov.EvvaRex_inv_MaestroLotes = lot;
                        mov.EvvaRex_inv_MaestroLotes.Merlin_Contratos = ter;
                        return mov;
                    },

                    new { NumIdConcepto = IdItem, Bodega = IdStore }, splitOn: "_SplitPoint_")).ToList();

                return new AsyncObservableCollection<EvvaRex_inv_MaestroInventarioLotes>(inv);
            }
        }

        public static async Task<List<EvvaRex_inv_MaestroLotes>> GetEvvaRex_inv_MaestroLotesByCodeAsync(string LotCode, decimal Prov)
        {
            using (var dpCx = Cx.Default()) return await GetEvvaRex_inv_MaestroLotesByCodeAsync(LotCode, Prov, dpCx);
        }

        /// <summary>
        /// A Prov of 0 means no provider filter: every lot with that code is returned, whatever its
        /// Tercero. Otherwise both the code and the Tercero must match. Either branch returns an
        /// empty list when nothing matches. This overload queries the given context directly,
        /// without cloning it.
        /// </summary>
        public static async Task<List<EvvaRex_inv_MaestroLotes>> GetEvvaRex_inv_MaestroLotesByCodeAsync(string LotCode, decimal Prov, DapperContext Context)
        {
            var inv = new List<EvvaRex_inv_MaestroLotes>();

            if (Prov == 0) 
            {
                inv = (await Context.Select<EvvaRex_inv_MaestroLotes>().Where(x => x.CodigoLote == LotCode).ToListAsync());
                return inv;
            } 

            inv = (await Context.Select<EvvaRex_inv_MaestroLotes>().Where(x => x.CodigoLote == LotCode && x.Tercero == Prov).ToListAsync());
            return inv;
        }

        public static EvvaRex_inv_MaestroInventarioLotes GetEvvaRex_inv_MaestroInventarioLotesById(decimal Id, int Bodega, decimal IdConcepto)
        {
            using (var db = Cx.Default()) return GetEvvaRex_inv_MaestroInventarioLotesById(Id, Bodega, IdConcepto, db);
        }
        /// <summary>
        /// Looks up the single balance row for one lot, warehouse and item, and returns null when
        /// none exists. The three keys together identify the row.
        /// </summary>
        public static EvvaRex_inv_MaestroInventarioLotes GetEvvaRex_inv_MaestroInventarioLotesById(decimal Id, int Bodega, decimal IdConcepto, DapperContext context)
        {
            var inv = context
                .Select<EvvaRex_inv_MaestroInventarioLotes>()
                .Where(x =>
                    x.IdLote == Id &&
                    x.Bodega == Bodega &&
                    x.NumIdConcepto == IdConcepto
                ).FirstOrDefault();

            return inv;
        }

        public async static Task<EvvaRex_inv_MaestroInventarioLotes> GetEvvaRex_inv_MaestroInventarioLotesByIdAsync(decimal Id, int Bodega, decimal IdConcepto)
        {
            using (var dpCx = Cx.Default()) return await GetEvvaRex_inv_MaestroInventarioLotesByIdAsync(Id, Bodega, IdConcepto, dpCx);
        }
        /// <summary>
        /// Async counterpart of the lookup above, with the same keys and the same null result when
        /// no row matches.
        /// </summary>
        public async static Task<EvvaRex_inv_MaestroInventarioLotes> GetEvvaRex_inv_MaestroInventarioLotesByIdAsync(decimal Id, int Bodega, decimal IdConcepto, DapperContext context)
        {
            var inv = await context
                .Select<EvvaRex_inv_MaestroInventarioLotes>()
                .Where(x =>
                    x.IdLote == Id &&
                    x.Bodega == Bodega &&
                    x.NumIdConcepto == IdConcepto
                ).FirstOrDefaultAsync();

            return inv;
        }

        /// <summary>
        /// Loads every lot movement with its billing document header and movement type attached.
        /// The LEFT OUTER JOINs keep movements that have no matching header or type. Rows are
        /// ordered by lot and then by document date, so each lot's history reads in chronological
        /// order.
        /// </summary>
        public static async Task<List<EvvaRex_inv_MovimientoLote>> GetEvvaRex_inv_MovimientoLoteAllAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"select 
    inv.*, 'inv' as _SplitPoint_, 
    enc.*, 'enc' as _SplitPoint_, 
    tin.* 
from EvvaRex_inv_MovimientoLote as inv 
    left outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc on inv.StrIdDocumento = enc.StrIdDocumento 
    left outer join Merlin_INV_TipoMovimiento as tin on inv.IntIdMovimientoInv = tin.IntIdMovimientoInv 
order by IdLote,DatFechaDocumento 
";

                // No parameter object is passed because the query has no parameters, so splitOn is
                // given by name.
                var tmpMov = await dpCx
                    .QueryAsync<EvvaRex_inv_MovimientoLote, Merlin_MovimientoDocumentosFacturacion_Enc, Merlin_INV_TipoMovimiento, EvvaRex_inv_MovimientoLote>(
                        cmd,
                        (mov, enc,tip) => {
                            mov.Merlin_MovimientoDocumentosFacturacion_Enc = enc;
                            mov.Merlin_INV_TipoMovimiento = tip;
                            return mov;
                        },
                       
                        splitOn: "_SplitPoint_");

                return tmpMov.ToList();
            }
        }

        public static async Task<List<EvvaRex_inv_MovimientoLote>> GetEvvaRex_inv_MovimientoLoteByIdLoteAsync(decimal IdLote, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"select 
    inv.*, 'inv' as _SplitPoint_, 
    enc.*, 'enc' as _SplitPoint_, 
    tin.* 
from EvvaRex_inv_MovimientoLote as inv 
    left outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc on inv.StrIdDocumento = enc.StrIdDocumento 
    left outer join Merlin_INV_TipoMovimiento as tin on inv.IntIdMovimientoInv = tin.IntIdMovimientoInv 
where IdLote = @IdLote order by IdLote,DatFechaDocumento 
";

                var tmpMov = await dpCx.QueryAsync<
                    EvvaRex_inv_MovimientoLote,
                    Merlin_MovimientoDocumentosFacturacion_Enc,
                    Merlin_INV_TipoMovimiento,
                    EvvaRex_inv_MovimientoLote>
                    (
                        cmd,
                        (mov, enc, tip) =>
                        {
                            mov.Merlin_MovimientoDocumentosFacturacion_Enc = enc;
                            mov.Merlin_INV_TipoMovimiento = tip;
                            return mov;
                        },
                        new { IdLote = IdLote },
                        splitOn: "_SplitPoint_");

                return tmpMov.ToList();
            }
        }

        /// <summary>
        /// Returns the movement with this Id, or null when there is none.
        /// </summary>
        public static async Task<EvvaRex_inv_MovimientoLote> GetEvvaRex_inv_MovimientoLoteByIdAsync(decimal id, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var tmpMov = await dpCx.Select<EvvaRex_inv_MovimientoLote>().Where(x => x.Id == id).FirstOrDefaultAsync();

                return tmpMov;
            }
        }

        /// <summary>
        /// Synchronous read of the movements linked to a production Id, with no joined objects,
        /// wrapped in an observable collection. DeleteEvvaRex_inv_MovimientoLoteByIdProduccion uses
        /// this method to find what to delete.
        /// </summary>
        public static AsyncObservableCollection<EvvaRex_inv_MovimientoLote> GetEvvaRex_inv_MovimientoLoteByIdProduccion(string Id, DapperContext context)
        {
            using(var dpCx = Cx.Clone(context))
            {
                var tmpMov = dpCx
                    .Select<EvvaRex_inv_MovimientoLote>()
                    .Where(x => x.IdProduccion == Id)
                    .ToList();

                return new AsyncObservableCollection<EvvaRex_inv_MovimientoLote>(tmpMov);
            }
        }

        /// <summary>
        /// Async variant that also attaches each movement's lot master. A left join keeps movements
        /// whose lot has no master row.
        /// </summary>
        public static async Task<AsyncObservableCollection<EvvaRex_inv_MovimientoLote>> GetEvvaRex_inv_MovimientoLoteByIdProduccionAsync(string Id, DapperContext context)
        { 
            using(var dpCx = Cx.Clone(context))
            {
                var cmd = @"select 
    inv.*, 'inv' as _SplitPoint_, 
    mae.* 
from EvvaRex_inv_MovimientoLote as inv 
    left outer join EvvaRex_inv_MaestroLotes as mae on inv.IdLote = mae.IdLote 
where IdProduccion = @Id 
";

                var tmpMov = await dpCx.QueryAsync<
                    EvvaRex_inv_MovimientoLote,
                    EvvaRex_inv_MaestroLotes,
                    EvvaRex_inv_MovimientoLote>
                    (
                        cmd,
                        (mov, lot) =>
                        {
                            mov.EvvaRex_inv_MaestroLotes = lot;
                            return mov;
                        },
                        new { Id = Id },
                        splitOn: "_SplitPoint_");

                return new AsyncObservableCollection<EvvaRex_inv_MovimientoLote>(tmpMov.ToList());
            }
        }

        /// <summary>
        /// Returns the report view rows for one lot, ordered by document date.
        /// </summary>
        public static async Task<List<EvvaRex_vw_InvMovimientoLote_Mov>> GetMovLoteReportByIdAsync(decimal idLote, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context)) return (await context.Select<EvvaRex_vw_InvMovimientoLote_Mov>().Where(x => x.IdLote == idLote).OrderBy(o => o.DatFechaDocumento).ToListAsync());
        }

        /// <summary>
        /// Returns an EstadoProceso built with false. When the lookup or the delete throws, the
        /// exception is caught and recorded as an inconsistency under the lots label instead of
        /// being rethrown. On success the status object comes back unchanged.
        /// </summary>
        public static async Task<EstadoProceso> DeleteEvvaRex_inv_MovimientoLoteByIdAsync(decimal id, DapperContext context)
        {
            var deleted = false;
            var result = new EstadoProceso(deleted);

            try
            {
                using (var dpCx = Cx.Clone(context))
                {
                    // The lookup runs on the caller's context, while the delete runs on the clone.
                    var tmpMov = ( await GetEvvaRex_inv_MovimientoLoteByIdAsync(id, context));
                    await dpCx.DeleteAsync(tmpMov);
                }
            }
            catch (Exception e)
            {
                result.AddInconsistencia(Labels.INVENTARIOS_Lotes, Errores.INVENTARIOS_NoSePudoEliminarMovimientoLote, e);
            }

            return result;
        }

        /// <summary>
        /// Deletes every movement of a production Id one row at a time. It returns true whenever no
        /// exception is thrown, including when nothing matched. An exception from a delete
        /// propagates, and rows already deleted stay deleted unless the context's transaction
        /// handling undoes them.
        /// </summary>
        public static async Task<Boolean> DeleteEvvaRex_inv_MovimientoLoteByIdProduccion(string Id, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var tmpMov = GetEvvaRex_inv_MovimientoLoteByIdProduccion(Id, context);

                // Loops over a list copy of the loaded collection while each row is deleted.
                foreach (var item in tmpMov.ToList())
                {
                    await dpCx.DeleteAsync(item);
                }

                return true;
            }
        }

        /// <summary>
        /// Same pattern keyed by document Id: it loads through GetMovLotesByDocIdAsync on the
        /// clone, deletes each row and returns true.
        /// </summary>
        public static async Task<Boolean> DeleteEvvaRex_inv_MovimientoLoteByDocAsync(string IdDocumento, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var tmpMov = await GetMovLotesByDocIdAsync(IdDocumento, dpCx);

                foreach (var item in tmpMov.ToList())
                {
                    await dpCx.DeleteAsync(item);
                }

                return true;
            }
        }

        /// <summary>
        /// Returns the balances of an item whose lot belongs to the given provider (Tercero). with
        /// (nolock) reads without taking shared locks. Because the where clause tests inv.Tercero,
        /// rows with no matching lot master are filtered out even though the join is an outer join.
        /// The result maps only to the balance type.
        /// </summary>
        public static async Task<List<EvvaRex_inv_MaestroInventarioLotes>> GetLotesByProviderItemAsync(decimal Provider, decimal Item, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                string cmd = @"select * 
from EvvaRex_inv_MaestroInventarioLotes as mae with (nolock) 
    left outer join EvvaRex_inv_MaestroLotes as inv with (nolock) on mae.IdLote = inv.IdLote 
where mae.NumIdConcepto = @IdItem and inv.Tercero = @IdTercero 
";

                return (await dpCx.QueryAsync<EvvaRex_inv_MaestroInventarioLotes>(cmd, new { IdTercero = Provider, IdItem = Item })).ToList();
            }
        }

        /// <summary>
        /// Returns the first lot master matching both provider and lot code, or null when none
        /// matches.
        /// </summary>
        public static async Task<EvvaRex_inv_MaestroLotes> GetEvvaRex_inv_MaestroLotesByCode(decimal Tercero, string CodigoLote, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context)) return (await dpCx.Select<EvvaRex_inv_MaestroLotes>().Where(x => x.Tercero == Tercero && x.CodigoLote == CodigoLote).FirstOrDefaultAsync());
        }

        /// <summary>
        /// Returns the lot master with this IdLote, or null when none exists.
        /// </summary>
        public static async Task<EvvaRex_inv_MaestroLotes> GetEvvaRex_inv_MaestroLotesByIdAsync(decimal idLote, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context)) return (await dpCx.Select<EvvaRex_inv_MaestroLotes>().Where(x => x.IdLote == idLote).FirstOrDefaultAsync());
        }

        /// <summary>
        /// Loads a document's lot movements, each with its billing concept attached. The concept is
        /// null when the left join finds no concept row. DeleteEvvaRex_inv_MovimientoLoteByDocAsync
        /// uses this method to find rows to delete.
        /// </summary>
        public static async Task<List<EvvaRex_inv_MovimientoLote>> GetMovLotesByDocIdAsync(String IdDocumento, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"select 
    inv.*, 'inv' as _SplitPoint_, 
    itm.* 
from EvvaRex_inv_MovimientoLote as inv 
    left outer join Merlin_ConceptosFacturacion as itm on inv.NumIdConcepto = itm.NumIdConcepto 
where StrIdDocumento = @IdDocumento 
";
                var Mov = (await dpCx.QueryAsync<EvvaRex_inv_MovimientoLote, Merlin_ConceptosFacturacion, EvvaRex_inv_MovimientoLote>(
                        cmd,
                        (mov, itm) =>
                        {
                            mov.Merlin_ConceptosFacturacion = itm;
                            return mov;
                        },
                        new { IdDocumento = IdDocumento },
                        splitOn: "_SplitPoint_")).ToList();

                return Mov;
            }
        }

        public static async Task<AsyncObservableCollection<EvvaRex_vw_inv_MaestroInventarioLotes>> AnalisisInventarioAsync(DateRange fechas, decimal Item, decimal grupo, decimal linea, decimal clase, Boolean SoloConBeneficioCI, DapperContext context)
        {
            var whereClause = string.Empty;
            if (SoloConBeneficioCI) whereClause += " and BienesAdquiridosBeneficioCI = 1";
            if (Item > 0) whereClause += " and NumIdConcepto = @Item";
            if (grupo > 0) whereClause += " and NumIdGrupoProducto = @Grupo";
            if (linea > 0) whereClause += " and NumIdLineaProducto = @Linea";
            if (clase > 0) whereClause += " and NumIdClaseProducto = @Clase";

            using (var dpCx = Cx.Clone(context))
            {
                // whereClause holds only fixed text with parameter placeholders, and values always
                // travel as parameters. All parameters are passed even when the clause does not
                // use them.
                var cmd = @"select *    from EvvaRex_vw_inv_MaestroInventarioLotes    where (Fecha >= @FechaInicial and Fecha <= @FechaFinal ) " + whereClause + @"    order by CodigoLote, DatFechaDocumento ";

                var q = (await dpCx.QueryAsync<EvvaRex_vw_inv_MaestroInventarioLotes>(cmd, new { FechaInicial = fechas.StartDate, FechaFinal = fechas.EndDate, Item = Item, Grupo = grupo, Linea = linea, Clase = clase }));

                return new AsyncObservableCollection<EvvaRex_vw_inv_MaestroInventarioLotes>(q);
            }
        }

        /// <summary>
        /// Row shape of the grouped balance query in ReprocesarLoteInventario. That query does not
        /// select CostoUnitario or CostoTotal, so both keep their default of 0.
        /// </summary>
        private class SaldoNuevo
        {
            public int Bodega { get; set; }
            public decimal IdLote { get; set; }
            public decimal NumIdConcepto { get; set; }
            public decimal Saldo { get; set; }
            public decimal SaldoUnidadOpcional { get; set; }
            public decimal CostoUnitario { get; set; }
            public decimal CostoTotal { get; set; }
        }

        /// <summary>
        /// Recomputes one lot's balances from its movements. For each warehouse and item pair in
        /// the movement sums, it updates the matching balance row or inserts a new one. Existing
        /// balance rows with no movements are left untouched. The returned list holds the loaded
        /// rows plus any inserted ones.
        /// </summary>
        public static async Task<List<EvvaRex_inv_MaestroInventarioLotes>> ReprocesarLoteInventario(decimal idLote, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var listMov = await dpCx.Select<EvvaRex_inv_MaestroInventarioLotes>().Where(x => x.IdLote == idLote).ToListAsync();

                var cmd = @"select 
    IntIdbodega as Bodega, 
    IdLote, 
    NumIdConcepto, 
    sum(Cantidad * Factor) as Saldo, 
    sum(coalesce(CantidadOpc,0) * Factor) as SaldoUnidadOpcional 
from EvvaRex_vw_inv_MovimientoLote 
where IdLote = @IdLote 
group by IntIdbodega,IdLote,NumIdConcepto 
";

                // Each Saldo is the sum of Cantidad times Factor. For example, movements of 10
                // with Factor 1 and 4 with Factor -1 give 6. A null CantidadOpc counts as 0 in
                // SaldoUnidadOpcional.
                var tmpCmd = (await dpCx.QueryAsync<SaldoNuevo>(cmd, new { IdLote = idLote })).ToList();

                foreach (var item in tmpCmd)
                {
                    // The match uses all three keys, so the same lot in another warehouse or for
                    // another item gets its own row.
                    var newItem = listMov.Where(x => x.IdLote == item.IdLote && x.Bodega == item.Bodega && x.NumIdConcepto == item.NumIdConcepto).FirstOrDefault();

                    if (newItem == null)
                    {
                        newItem = new EvvaRex_inv_MaestroInventarioLotes
                        {
                            Bodega = item.Bodega,
                            IdLote = item.IdLote,
                            NumIdConcepto = item.NumIdConcepto,
                            Saldo = item.Saldo,
                            SaldoUnidadOpcional = item.SaldoUnidadOpcional,
                            CostoUnitario = item.CostoUnitario,
                            CostoTotal = item.CostoTotal
                        };

                        // Adding the new row to listMov makes the returned list include it.
                        listMov.Add(newItem);

                        await dpCx.InsertAsync(newItem);

                    } else
                    {
                        newItem.Saldo = item.Saldo;
                        newItem.SaldoUnidadOpcional = item.SaldoUnidadOpcional;

                        // Only the two balance columns are written, so costs and other columns
                        // already stored on the row keep their values.
                        await dpCx.UpdateAsync(newItem, newItem.GetMemberNames(x => new { x.Saldo, x.SaldoUnidadOpcional }));
                    } 
                }

                return listMov;
            }
        }
    }
}

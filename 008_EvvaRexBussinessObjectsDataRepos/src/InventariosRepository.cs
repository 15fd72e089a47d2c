/*
 * Reads inventory data through Dapper: lot movements by id, movement-type records filtered by id,
 * direction or the BitPorDefectoDescorche flag, the inventory master row for one item in one
 * warehouse, and the warehouse list. Overloads without a context open Cx.Default() and pass it to
 * the context-taking version. Most context-taking methods query through Cx.Clone(context), while
 * GetInvMovementCodeType and GetMerlin_INV_TipoMovimientoByIdAsync use the given context directly.
 * ItemFacturacion pairs an item id with a quantity.
 */
using Dapper;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public static class InventariosRepository
    {

        /// <summary>
        /// Opens a default connection that is disposed as soon as the lookup returns.
        /// </summary>
        public static EvvaRex_inv_MovimientoLote GetEvvaRex_inv_MovimientoLoteById(decimal Id)
        {
            using (var db = Cx.Default())
            {
                return GetEvvaRex_inv_MovimientoLoteById(Id, db);
            }
        }

        /// <summary>
        /// Returns null when no lot movement has this Id.
        /// </summary>
        public static EvvaRex_inv_MovimientoLote GetEvvaRex_inv_MovimientoLoteById(decimal Id, DapperContext context)
        {
            using (var db = Cx.Clone(context))
            {
                return db.Select<EvvaRex_inv_MovimientoLote>()
                  .Where(x => x.Id == Id).FirstOrDefault();
            }
        }

        public static Merlin_INV_TipoMovimiento GetInvMovementCodeType(int Id, DapperContext dbContext)
        {
            return dbContext.Select<Merlin_INV_TipoMovimiento>().Where(x => x.IntIdMovimientoInv == Id).FirstOrDefault();
        }

        /// <summary>
        /// Awaiting inside the using block keeps the default connection open until the query has
        /// finished.
        /// </summary>
        public static async Task<List<int>> GetMerlin_INV_TipoMovimientoByMoveType(TipoMovimientoInventario MovType)
        {
            using (var db = Cx.Default())
            {
                return await GetMerlin_INV_TipoMovimientoByIdAsync(MovType, db);
            }
        }

        /// <summary>
        /// Maps the direction to its StrSentido code: Entrada to "I", Salida to "O", Traslado to
        /// "T". Any other value returns null, not an empty list, so callers must check for null.
        /// The list holds only IntIdMovimientoInv values.
        /// </summary>
        public static async Task<List<int>> GetMerlin_INV_TipoMovimientoByIdAsync(TipoMovimientoInventario MovType, DapperContext context)
        {
            string tipo = string.Empty;
            if (MovType == TipoMovimientoInventario.Entrada)
                tipo = "I";
            else if (MovType == TipoMovimientoInventario.Salida)
                tipo = "O";
            else if (MovType == TipoMovimientoInventario.Traslado)
                tipo = "T";
            else return null;
            var tmpMov = await context.Select<Merlin_INV_TipoMovimiento>(s => s.IntIdMovimientoInv).Where(x => x.StrSentido == tipo).ToListAsync<int>();
            return tmpMov;
        }

        /// <summary>
        /// Filters on both item and warehouse. If several rows match, the first one returned is
        /// used, and null is returned when none match.
        /// </summary>
        public static async Task<Merlin_INV_MaestroInventarios> GetInventoryByItemStore(decimal IdItem, int IdStore, DapperContext context)
        {
            Merlin_INV_MaestroInventarios inv;
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = "select *   " +
                  "from Merlin_INV_MaestroInventarios " +
                  " where NumIdConcepto = @NumIdConcepto and IntIdBodega = @IntIdBodega ";
                inv = (await dpCx.Cx.QueryAsync<Merlin_INV_MaestroInventarios>(cmd, new
                {
                    NumIdConcepto = IdItem,
                    IntIdBodega = IdStore
                })).FirstOrDefault();
            }
            return inv;
        }

        public static async Task<List<Merlin_INV_Bodegas>> GetStoresAllAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                return await dpCx.Select<Merlin_INV_Bodegas>().WithNoLock().ToListAsync();
            }

        }

        public static List<Merlin_INV_TipoMovimiento> GetTipoMovDescorche(DapperContext context)
        {
            using (var g = Cx.Clone(context))
            {
                // Returns every movement type whose BitPorDefectoDescorche flag is true, possibly
                // none.
                return g.Select<Merlin_INV_TipoMovimiento>().Where(x => x.BitPorDefectoDescorche == true).ToList();
            }
        }
    }

    public class ItemFacturacion
    {
        public decimal IdItem { get; set; }
        public decimal Cantidad { get; set; }
    }
}

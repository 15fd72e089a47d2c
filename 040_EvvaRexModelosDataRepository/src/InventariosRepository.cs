using Dapper;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using EvvaRex.Modelos.Shared.Enums;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.Modelos.DataRepository
{
    public static class InventariosRepository
    {
        #region "Repository"
        /// <summary>
        /// Obtener la informacion del lote exitente
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static EvvaRex_inv_MovimientoLote GetEvvaRex_inv_MovimientoLoteById(decimal Id)
        {
            EvvaRex_inv_MovimientoLote retorno;
            using (var db = Credentials.DbNoDetectChanges)
            {
                retorno = db.EvvaRex_inv_MovimientoLote.Where(x => x.Id == Id).FirstOrDefault();
            }
            return retorno;
        }
        /// <summary>
        /// Obtener la informacion del lote exitente
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static EvvaRex_inv_MovimientoLote GetEvvaRex_inv_MovimientoLoteById(decimal Id, EvvaRexEntities context)
        {
            EvvaRex_inv_MovimientoLote retorno;

            retorno = context.EvvaRex_inv_MovimientoLote.Where(x => x.Id == Id).FirstOrDefault();

            return retorno;
        }
        /// <summary>
        ///  Obtener la informacion del lote existente
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static async Task<EvvaRex_inv_MovimientoLote> GetEvvaRex_inv_MovimientoLoteByIdAsync(decimal Id)
        {
            EvvaRex_inv_MovimientoLote retorno;
            using (var db = Credentials.DbNoDetectChanges)
            {
                retorno = await GetEvvaRex_inv_MovimientoLoteByIdAsync(Id, db);
            }
            return retorno;
        }
        /// <summary>
        ///  Obtener la informacion del lote existente
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static async Task<EvvaRex_inv_MovimientoLote> GetEvvaRex_inv_MovimientoLoteByIdAsync(decimal Id, EvvaRexEntities context)
        {
            EvvaRex_inv_MovimientoLote retorno;
            retorno = await context.EvvaRex_inv_MovimientoLote.Where(x => x.Id == Id).FirstOrDefaultAsync();

            return retorno;
        }
        #endregion
        #region Get
        /// <summary>
        /// Obtiene el tipo de movimiento en el inventario
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static Merlin_INV_TipoMovimiento GetInvMovementCodeType(int Id)
        {
            // The entity is detached before the context is disposed, so the caller gets a
            // standalone object.
            using (var db = Credentials.DbNoDetectChanges)
            {
                var r = GetInvMovementCodeType(Id, db);
                if (r != null)
                    db.Entry(r).State = System.Data.Entity.EntityState.Detached;
                return r;
            }
        }
        /// <summary>
        /// Obtiene el tipo de movimiento en el inventario
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static Merlin_INV_TipoMovimiento GetInvMovementCodeType(int Id, EvvaRexEntities dbContext)
        {
            // Overloads that take a context leave its lifetime to the caller.
            var r = dbContext.Merlin_INV_TipoMovimiento.Where(x => x.IntIdMovimientoInv == Id).FirstOrDefault();
            return r;
        }
        /// <summary>
        /// Obtiene el codigo de movimiento segun tipo de movimientoen el inventario
        /// </summary>
        /// <param name="MovType"></param>
        /// <returns></returns>
        public static async Task<List<Int32>> GetMerlin_INV_TipoMovimientoByMoveType(TipoMovimientoInventario MovType)
        {
            using (var db = Credentials.DbNoDetectChanges)
            {
                return await GetMerlin_INV_TipoMovimientoByIdAsync(MovType, db);
            }
        }
        /// <summary>
        /// Obtiene el tipo de movimiento en el inventario  de forma asincrona
        /// </summary>
        /// <param name="MovType"></param>
        /// <returns></returns>
        public static async Task<List<Int32>> GetMerlin_INV_TipoMovimientoByIdAsync(TipoMovimientoInventario MovType, EvvaRexEntities context)
        {
            var tipo = String.Empty;
            // Maps the enum to the single-letter direction code stored in StrSentido: Entrada is
            // "I", Salida is "O", Transferencia is "T".
            switch (MovType)
            {
                case TipoMovimientoInventario.Entrada:
                    tipo = "I";
                    break;
                case TipoMovimientoInventario.Salida:
                    tipo = "O";
                    break;
                case TipoMovimientoInventario.Transferencia:
                    tipo = "T";
                    break;
                case TipoMovimientoInventario.NoAfecta:
                    // NoAfecta returns null rather than an empty list, so callers must check for
                    // null before iterating.
                    return null;
            }
            // When no listed case matches, tipo keeps its initial value and the query filters on
            // it as is.
            var tmpMov = await (from x in context.Merlin_INV_TipoMovimiento
                                where x.StrSentido == tipo
                                select x.IntIdMovimientoInv).ToListAsync();

            return tmpMov;
        }
        #endregion

        #region Save

        public async static Task<Merlin_INV_MaestroInventarios> GetInventoryByItemStore(decimal IdItem, int IdStore)
        {
            Merlin_INV_MaestroInventarios inv;
            // This reads the row through Dapper with raw SQL rather than through the Entity
            // Framework set.
            using (var dpCx = Cx.DapperContextFromEfFactory(Credentials.DbNoDetectChanges.Database.Connection.ConnectionString))
            {
                var cmd = @"select *    
                              from Merlin_INV_MaestroInventarios 
                             where NumIdConcepto = @NumIdConcepto and IntIdBodega = @IntIdBodega ";

                // When several rows match the item and warehouse, only the first one returned is
                // used. With no match, the result is null.
                inv = (await dpCx.Cx.QueryAsync<Merlin_INV_MaestroInventarios>(cmd, new { NumIdConcepto = IdItem, IntIdBodega = IdStore })).FirstOrDefault();                
            }
            return inv;
        }

        /// <summary>
        /// Obtener el inventario de un item en una bodega
        /// </summary>
        /// <param name="IdItem">Id del item</param>
        /// <param name="IdStore">Id de la bodega</param>
        /// <returns></returns>
        public static async Task<Merlin_INV_MaestroInventarios> GetInventoryByItemStoreAsync(decimal IdItem, int IdStore)
        {
            Merlin_INV_MaestroInventarios inv = null;
            using (var context = Credentials.DbNoDetectChanges)
            {
                inv = await context.Merlin_INV_MaestroInventarios.Where(x => x.NumIdConcepto == IdItem && x.IntIdBodega == IdStore)
                                                               .FirstOrDefaultAsync();
            }
            return inv;
        }
        #endregion

        #region Historico

        #region Get
        /// <summary>
        /// Obtener la información del historico del inventario basado en la fecha como parámetro de entrada
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="IdBodega"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public static Merlin_Inv_HistoricoInventario GetMerlin_Inv_HistoricoInventarioByItemBodegaFecha(decimal Id, int IdBodega, DateTime fecha)
        {
            using (var db = Credentials.DbNoDetectChanges)
            {
                return GetMerlin_Inv_HistoricoInventarioByItemBodegaFecha(Id, IdBodega, fecha, db);
            }
        }
        /// <summary>
        /// Obtener la información del historico del inventario basado en la fecha como parámetro de entrada
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="IdBodega"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public static Merlin_Inv_HistoricoInventario GetMerlin_Inv_HistoricoInventarioByItemBodegaFecha(decimal Id, int IdBodega, DateTime fecha, EvvaRexEntities context)
        {
            // The cut-off is the start of the day, so any time of day passed in gives the same
            // result.
            var fechaMovimiento = FechasHelper.IncioDelDia(fecha);
            // Only movements strictly before the start of the given day count, so movements on
            // that day are left out. The cast to decimal? makes Max return null on no rows instead
            // of throwing.
            var secuencia = context.Merlin_Inv_HistoricoInventario.Where(x => x.NumIdConcepto == Id && x.Bodega == IdBodega && x.FechaMovimiento < fechaMovimiento).Select(x => x.Secuencia).Cast<decimal?>().Max();
            // The second lookup filters on Secuencia alone, so it relies on Secuencia being unique
            // across all items and warehouses.
            if (secuencia != null)
                return context.Merlin_Inv_HistoricoInventario.Where(x => x.Secuencia == secuencia).FirstOrDefault();
            else
                return null;
        }
        /// <summary>
        /// Obtener la información del historico del inventario basado en la fecha como parámetro de entrada
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="IdBodega"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public static async Task<Merlin_Inv_HistoricoInventario> GetMerlin_Inv_HistoricoInventarioByItemBodegaFechaAsync(decimal Id, int IdBodega, DateTime fecha)
        {
            using (var db = Credentials.DbNoDetectChanges)
            {
                return await GetMerlin_Inv_HistoricoInventarioByItemBodegaFechaAsync(Id, IdBodega, fecha, db);
            }
        }
        /// <summary>
        /// Obtener la información del historico del inventario basado en la fecha como parámetro de entrada
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="IdBodega"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public static async Task<Merlin_Inv_HistoricoInventario> GetMerlin_Inv_HistoricoInventarioByItemBodegaFechaAsync(decimal Id, int IdBodega, DateTime fecha, EvvaRexEntities context)
        {
            var fechaMovimiento = FechasHelper.IncioDelDia(fecha);
            // Same rule as the sync version: only history before the start of the day, and null
            // when the item has none in that warehouse.
            var secuencia =(await context.Merlin_Inv_HistoricoInventario.Where(x => x.NumIdConcepto == Id && x.Bodega == IdBodega && x.FechaMovimiento < fechaMovimiento).Select(x => x.Secuencia).Cast<decimal?>().MaxAsync());
            if(secuencia != null)
                return await context.Merlin_Inv_HistoricoInventario.Where(x => x.Secuencia == secuencia).FirstOrDefaultAsync();
                // Reached only when no earlier history exists.
                return null;
        }
        #endregion Get
        #endregion Historico

        #region Costos

        #region Reprocessing

        /// <summary>
        /// Obtener los documendos del rango de fecuan
        /// </summary>
        /// <param name="fecha">Fecha inicial a obtener documentos</param>
        /// <param name="fechafin">Fecha final a optener documentos, si es nula toma la fecha inferior</param>
        /// <returns></returns>
        public static List<Merlin_MovimientoDocumentosFacturacion_Enc> GetInventoryInfoForReprocessingByDate(DateTime fecha, DateTime? fechafin = null)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return GetInventoryInfoForReprocessingByDate(context, fecha, fechafin);
            }
        }

        /// <summary>
        /// Obtener los documentos del rango de fechas
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fecha">Fecha inicial a obtener documentos</param>
        /// <param name="fechafin">Fecha final a optener documentos, si es nula toma la fecha inferior</param>
        /// <returns></returns>
        public static List<Merlin_MovimientoDocumentosFacturacion_Enc> GetInventoryInfoForReprocessingByDate(EvvaRexEntities context, DateTime fecha, DateTime? fechafin = null)
        {
            List<Merlin_MovimientoDocumentosFacturacion_Enc> fdm = new List<Merlin_MovimientoDocumentosFacturacion_Enc>();
            // With no end date, the element at index 1 from GetFirstAndLastDocumentDates is used
            // as the end.
            if (!fechafin.HasValue)
                fechafin = DocumentsRepository.GetFirstAndLastDocumentDates()[1];

            // Documents are loaded in windows of 31 calendar days to keep each query and its
            // includes bounded. Starting on day 1, the first window runs from day 1 at the start
            // of the day through day 31 at the end of the day; the next one starts on day 32.
            var diasProceso = 30;

            DateTime FechaMin = fechafin.Value;
            DateTime FechaTope = FechasHelper.FinDelDia(FechaMin);
            DateTime Fecha = FechasHelper.IncioDelDia(fecha);

            DateTime Hasta = FechasHelper.FinDelDia(Fecha.AddDays(diasProceso));
            // The loop checks only each window's start against the end date. The query also caps
            // every window at the end of the day of fechafin. If
            // fecha is after fechafin, the loop never runs and the list is empty.
            while (Fecha <= FechaMin)
            {
                var tmpMov = context.Merlin_MovimientoDocumentosFacturacion_Enc
               .Include(i => i.Merlin_Movimientos)
               .Include(i => i.Merlin_Movimientos.Select(k => k.Merlin_Movimientos_Kit_Componentes))
               .Include(i => i.Merlin_Movimientos_Novedades)
               .Include(i => i.Merlin_Movimientos_Novedades.Select(k => k.Merlin_Movimientos_Kit_Componentes_Novedades))
               .Include(i => i.Merlin_Movimientos_Produccion)
               .AsNoTracking()
               .Where(x => x.DatFechaDocumento >= Fecha && x.DatFechaDocumento <= Hasta && x.DatFechaDocumento <= FechaTope && x.Merlin_Modulos.BitAfectaInventario == true)
               .OrderBy(x => x.DatFechaDocumento)
               .ToList();

                // The next window starts the day after the previous end, so no date falls in two
                // windows.
                Fecha = FechasHelper.IncioDelDia(Hasta.AddDays(1));
                Hasta = FechasHelper.FinDelDia(Fecha.AddDays(diasProceso));

                if (tmpMov != null)
                    fdm.AddRange(tmpMov);
            }
            return fdm;
        }

        /// <summary>
        ///  Obtener los documentos del rango de fechas
        /// </summary>
        /// <param name="fecha">Fecha inicial a obtener documentos</param>
        /// <param name="fechafin">Fecha final a optener documentos, si es nula toma la fecha inferior</param>
        /// <returns></returns>
        public static async Task<List<Merlin_MovimientoDocumentosFacturacion_Enc>> GetInventoryInfoForReprocessingByDateAsync(DateTime fecha, DateTime? fechafin = null)
        {
            using (var db = Credentials.DbNoDetectChanges)
            {
                return await GetInventoryInfoForReprocessingByDateAsync(db, fecha, fechafin);
            }
        }

        /// <summary>
        /// Obtener los documentos del rango de fechas
        /// </summary>
        /// <param name="fecha">Fecha inicial a obtener documentos</param>
        /// <param name="fechafin">Fecha final a optener documentos, si es nula toma la fecha inferior</param>
        public static async Task<List<Merlin_MovimientoDocumentosFacturacion_Enc>> GetInventoryInfoForReprocessingByDateAsync(EvvaRexEntities context, DateTime fecha, DateTime? fechafin = null)
        {
            // Every inventory-affecting document from the start of fecha through the end of the
            // day of fechafin is loaded in a single query; with no fechafin, there is no upper bound.
            var Fecha = FechasHelper.IncioDelDia(fecha);
            DateTime? Hasta = fechafin.HasValue ? FechasHelper.FinDelDia(fechafin.Value) : (DateTime?)null;

            var tmpMov = await context.Merlin_MovimientoDocumentosFacturacion_Enc
            .Include(i => i.Merlin_Movimientos)
            .Include(i => i.Merlin_Movimientos.Select(k => k.Merlin_Movimientos_Kit_Componentes))
            .Include(i => i.Merlin_Movimientos_Novedades)
            .Include(i => i.Merlin_Movimientos_Novedades.Select(k => k.Merlin_Movimientos_Kit_Componentes_Novedades))
            .Include(i => i.Merlin_Movimientos_Produccion)
            .AsNoTracking()
            .Where(x => x.DatFechaDocumento >= Fecha && (Hasta == null || x.DatFechaDocumento <= Hasta) && x.Merlin_Modulos.BitAfectaInventario == true)
            .OrderBy(x => x.DatFechaDocumento)
            .ToListAsync();

            return tmpMov;
        }

        #endregion Reprocessing

        #region Get

        /// <summary>
        /// Obtener el costo de un item/Bodega
        /// </summary>
        /// <param name="IdItem">Id del item</param>
        /// <param name="Bodega">Id de la bodega</param>
        /// <returns>El costo del item</returns>
        public static async Task<decimal> GetCostByItemStore(decimal IdItem, Int32 Bodega)
        {
            decimal costo = 0;
            using (var context = Credentials.DbNoDetectChanges)
            {
                // When no row exists for the item and warehouse, FirstOrDefaultAsync on a decimal
                // gives 0, so a missing record looks the same as a zero cost.
                costo= await context.Merlin_INV_MaestroInventarios.Where(x => x.NumIdConcepto == IdItem && x.IntIdBodega == Bodega)
                                                      .Select(s => s.NumCostoPromedioUnitario)
                                                      .FirstOrDefaultAsync();
            
            }
            return costo;
        }

        #endregion Get

        #endregion Costos

        #region Production

        /// <summary>
        /// Obtener los valores de produccion por documento
        /// </summary>
        /// <param name="IdOp">Id de produccion</param>
        /// <returns>Una lista con la informacion de la produccion seleccionada</returns>
        public static async Task<List<Merlin_Movimientos_Produccion>> GetProductionOrderDetail(String IdOp)
        {
            using (var context = Credentials.Db)
            {
                return await GetProductionOrderDetail(IdOp, context);
            }
        }

        /// <summary>
        ///  Obtener los valores de produccion por documento
        /// </summary>
        /// <param name="IdOp"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<Merlin_Movimientos_Produccion>> GetProductionOrderDetail(String IdOp, EvvaRexEntities context)
        {
            // Matches on StrIdDocumento, while GetProductionOrderDetailByIdProd matches on
            // IdProduccion. The two overloads are not interchangeable.
            return await context.Merlin_Movimientos_Produccion.Where(x => x.StrIdDocumento == IdOp).ToListAsync();
        }

        /// <summary>
        /// Obtener los valores de produccion por documento
        /// </summary>
        /// <param name="IdProd">Id de produccion</param>
        /// <returns>Una lista con la informacion de la produccion seleccionada</returns>
        public static async Task<List<Merlin_Movimientos_Produccion>> GetProductionOrderDetailByIdProd(String IdProd)
        {
            using (var context = Credentials.Db)
            {
                return await GetProductionOrderDetailByIdProd(IdProd, context);
            }
        }

        /// <summary>
        ///  Obtener los valores de produccion por documento
        /// </summary>
        /// <param name="IdProd"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<Merlin_Movimientos_Produccion>> GetProductionOrderDetailByIdProd(String IdProd, EvvaRexEntities context)
        {
            return await context.Merlin_Movimientos_Produccion.Where(x => x.IdProduccion == IdProd).ToListAsync();
        }

        /// <summary>
        /// Eliminar el detalle de produccion por IdProduccion
        /// </summary>
        /// <param name="idProduccion"></param>
        /// <returns></returns>
        public static async Task<EstadoProceso> DeleteByIdProduccionAsync(String idProduccion)
        {
            // DbTimeout is used here rather than Db, presumably to give the bulk delete a
            // different command timeout.
            using (var context = Credentials.DbTimeout())
            {
                EstadoProceso estado = new EstadoProceso(idProduccion);
                var comando = "delete from Merlin_Movimientos_Produccion where IdProduccion = @IdProduccion";

                try
                {
                    // A null id is sent as String.Empty so the parameter always carries a value.
                    var res = await context.Database.ExecuteSqlCommandAsync(comando, new SqlParameter("@IdProduccion", idProduccion ?? String.Empty));
                    // Only a negative count is flagged. Deleting zero rows still counts as
                    // success.
                    if (res < 0)
                        estado.AddInconsistencia(Labels.PRODUCCION_Titulo, Errores.PRODUCCION_NoSePudoEliminarDetalle);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia(Labels.PRODUCCION_Titulo, Errores.PRODUCCION_NoSePudoEliminarDetalle, ex);
                }
                return estado;
            }
        }

        #endregion Production

        /// <summary>
        /// Get all stores without filter
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Merlin_INV_Bodegas>> GetStoresAllAsync()
        {
            using (var context = Credentials.Db)
            {
                return await GetStoresAllAsync(context);
            }
        }
        /// <summary>
        /// Get all stores without filter
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Merlin_INV_Bodegas>> GetStoresAllAsync(EvvaRexEntities context)
        {
            // Loads every warehouse with no filter or paging.
            return await context.Merlin_INV_Bodegas.ToListAsync();
        }

        /// <summary>
        /// Get Descorche/Cebo Move type
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Merlin_INV_TipoMovimiento>> GetTipoMovDescorcheAsync()
        {
            using (var context = Credentials.Db)
            {
                return await GetTipoMovDescorcheAsync(context);
            }
        }
        /// <summary>
        /// Get Descorche/Cebo Move type
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Merlin_INV_TipoMovimiento>> GetTipoMovDescorcheAsync(EvvaRexEntities context)
        {
            // This can return several rows when more than one movement type has
            // BitPorDefectoDescorche set.
            return await context.Merlin_INV_TipoMovimiento
                .Where(x => x.BitPorDefectoDescorche == true)
                .ToListAsync();
        }

        /// <summary>
        /// Get Descorche/Cebo Move type
        /// </summary>
        /// <returns></returns>
        public static List<Merlin_INV_TipoMovimiento> GetTipoMovDescorche()
        {
            using (var context = Credentials.Db)
            {
                return GetTipoMovDescorche(context);
            }
        }

        /// <summary>
        /// Get Descorche/Cebo Move type
        /// </summary>
        /// <returns></returns>
        public static List<Merlin_INV_TipoMovimiento> GetTipoMovDescorche(EvvaRexEntities context)
        {
            return context.Merlin_INV_TipoMovimiento
                .Where(x => x.BitPorDefectoDescorche == true)
                .ToList();
        }
        #region Costo Promedio

        /// <summary>
        /// Returns the last purchase cost of an item in a warehouse before the given moment. The
        /// context belongs to the caller.
        /// </summary>
        public static async Task<decimal> GetUltimoCostoAsync(decimal idItem, DateTime fecha, Int32 idBodega, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                // First step: find the latest document date before @DatFechaDocumento for module
                // 13, this item and this warehouse. Second step: average NumValorFacturacion of
                // that item's lines on exactly that date. For example, two lines of 10 and 14 on
                // that date give 12.
                var cmd = @"declare 
                           @MaxDatFechaDocumento datetime
                         select @MaxDatFechaDocumento = max(DatFechaDocumento) 
                                     from(
                                         SELECT E.DatFechaDocumento
                                             FROM Merlin_Movimientos AS M INNER JOIN
                                                 Merlin_MovimientoDocumentosFacturacion_Enc AS E ON M.StrIdDocumento = E.StrIdDocumento
                                             GROUP BY  M.IntIdModulo , M.NumIdConcepto, E.DatFechaDocumento , E.IntIdmoneda , M.IntIdBodega
                                             HAVING(M.IntIdModulo = 13)
                                                AND(M.NumIdConcepto = @NumIdConcepto)
                                                 and IntIdBodega = @IntIdBodega
                                                 and DatFechaDocumento < @DatFechaDocumento
                            ) as t1
                        SELECT AVG(M.NumValorFacturacion) AS NumCostoUltimo, M.IntIdModulo, M.NumIdConcepto, E.DatFechaDocumento , E.IntIdmoneda , M.IntIdBodega        
                             FROM Merlin_Movimientos AS M INNER JOIN
                                 Merlin_MovimientoDocumentosFacturacion_Enc AS E ON M.StrIdDocumento = E.StrIdDocumento
                             GROUP BY  M.IntIdModulo , M.NumIdConcepto, E.DatFechaDocumento , E.IntIdmoneda , M.IntIdBodega 
                             HAVING(M.IntIdModulo = 13)
                                AND(M.NumIdConcepto = @NumIdConcepto)
                                 AND M.IntIdBodega = @IntIdBodega
                                 AND DatFechaDocumento = @MaxDatFechaDocumento";

                // Only the first row's first column is read. When no earlier document exists, the
                // date is null, nothing matches, and the method returns 0.
                var costo = (await dpCx.QueryAsync<decimal>(cmd, new { NumIdConcepto = idItem, DatFechaDocumento = fecha, IntIdBodega = idBodega})).FirstOrDefault();

                return costo;
            }
        }
        #endregion
    }
}

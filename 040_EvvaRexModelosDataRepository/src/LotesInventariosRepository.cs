using EvvarexN_vw_Inv_MovimientoLote = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_vw_inv_MaestroInventarioLotes;
using System;
using System.Linq;
using System.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.Helpers;
using Newtonsoft.Json;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using static EvvaRex.Tools.Dapper.Cx;
using EvvaRex.Common;
using Dapper;

namespace EvvaRex.Modelos.DataRepository
{
    /// <summary>
    /// Clase para el acceso a los datos del CRUD Inventario Lote del modulo Inventario
    /// </summary>
    public static class LotesInventariosRepository
    {
        #region Consultas

        //Consultas que traen Lote o Otras entidades 


        #region EvvaRex_inv_MaestroLotes - CONSULTAS

        /// <summary>
        /// Obtiene una Lote por su Id, utilizando un Context temporal
        /// </summary>
        /// <param name="id">Id del Lote</param>
        /// <returns>Retorna un objeto de tipo EvvaRex_inv_MaestroLotes</returns>
        public static async Task<EvvaRex_inv_MaestroLotes> GetLoteById(decimal id)
        {
            // The context is disposed on return, so the returned lot is no longer attached to any
            // context.
            using (var context = Credentials.Db)
            {
                return await GetLoteById(id, context);
            }
        }



        /// <summary>
        /// Obtiene un Lote por su Id
        /// </summary>
        /// <param name="id">Id del Lote</param>
        /// <returns>Retorna un objeto de tipo EvvaRex_inv_MaestroLotes</returns>
        public static async Task<EvvaRex_inv_MaestroLotes> GetLoteById(decimal id, EvvaRexEntities context)
        {
            // The movements are loaded together with the lot so they remain readable after the
            // wrapper disposes its context.
            return await context.EvvaRex_inv_MaestroLotes.Include(i => i.EvvaRex_inv_MovimientoLote)
                .Where(x => x.IdLote == id).FirstOrDefaultAsync();
        }

        #endregion

        #region EvvaRex_inv_MaestroInventarioLotes - CONSULTAS

        /// <summary>
        /// Obtiene un item de Inventario de Lote
        /// </summary>
        /// <returns>Lista de tipo EvvaRex_inv_MaestroInventarioLotes</returns>
        public static List<EvvaRex_inv_MaestroInventarioLotes> GetEvvaRex_inv_MaestroInventarioLotesByItemStore(decimal IdItem, int IdStore, bool ShowZero = false)
        {
            List<EvvaRex_inv_MaestroInventarioLotes> request = null;

            // Uses a context without change detection; the returned list is detached once the
            // context is disposed.
            using (EvvaRexEntities db = Credentials.DbNoDetectChanges)
            {
                request = GetEvvaRex_inv_MaestroInventarioLotesByItemStore(IdItem, IdStore, db, ShowZero);
            }

            return request;
        }

        /// <summary>
        /// Obtiene un item de Inventario de Lote
        /// </summary>
        /// <returns>Lista de tipo EvvaRex_inv_MaestroInventarioLotes</returns>
        public static List<EvvaRex_inv_MaestroInventarioLotes> GetEvvaRex_inv_MaestroInventarioLotesByItemStore(decimal IdItem, int IdStore, EvvaRexEntities db, bool ShowZero = false)
        {
            List<EvvaRex_inv_MaestroInventarioLotes> request = null;

            // When ShowZero is false, only rows with a balance strictly above zero come back, so
            // zero and negative balances are hidden. When it is true, every row for the item and
            // warehouse is returned.
            if (ShowZero == false)
                request = db.EvvaRex_inv_MaestroInventarioLotes.Where(x => x.NumIdConcepto == IdItem && x.Bodega == IdStore && x.Saldo > decimal.Zero).ToList();
            else
                request = db.EvvaRex_inv_MaestroInventarioLotes.Where(x => x.NumIdConcepto == IdItem && x.Bodega == IdStore).ToList();

            return request;
        }

        /// <summary>
        /// Obtiene un item de Inventario de Lote
        /// </summary>
        /// <returns>Lista de tipo AsyncObservableCollection<EvvaRex_inv_MaestroInventarioLotes></returns>
        public static async Task<AsyncObservableCollection<EvvaRex_inv_MaestroInventarioLotes>> GetEvvaRex_inv_MaestroInventarioLotesByItemStoreAsync(decimal IdItem, int IdStore, bool ShowZero = false)
        {
            AsyncObservableCollection<EvvaRex_inv_MaestroInventarioLotes> inv;

            using (EvvaRexEntities db = Credentials.DbNoDetectChanges)
            {
                inv = await GetEvvaRex_inv_MaestroInventarioLotesByItemStoreAsync(IdItem, IdStore, db, ShowZero);
            }

            return inv;
        }

        /// <summary>
        /// Obtiene un item de Inventario de Lote
        /// </summary>
        /// <returns>Lista de tipo AsyncObservableCollection<EvvaRex_inv_MaestroInventarioLotes></returns>
        public static async Task<AsyncObservableCollection<EvvaRex_inv_MaestroInventarioLotes>> GetEvvaRex_inv_MaestroInventarioLotesByItemStoreAsync(decimal IdItem, int IdStore, EvvaRexEntities db, bool ShowZero = false)
        {
            List<EvvaRex_inv_MaestroInventarioLotes> tmpInv = null;

            // Same filter as the synchronous overload, but untracked and with the lot and its
            // contract loaded. Callers can read those navigations after the context is gone.
            if (ShowZero == false)
                tmpInv = await db.EvvaRex_inv_MaestroInventarioLotes.AsNoTracking().Include(i => i.EvvaRex_inv_MaestroLotes)
                    .Include(lot => lot.EvvaRex_inv_MaestroLotes.Merlin_Contratos).Include(i => i.EvvaRex_inv_MaestroLotes.Merlin_Contratos)
                    .Where(x => x.NumIdConcepto == IdItem && x.Bodega == IdStore && x.Saldo > decimal.Zero).ToListAsync();
            else
                tmpInv = await db.EvvaRex_inv_MaestroInventarioLotes.AsNoTracking().Include(i => i.EvvaRex_inv_MaestroLotes)
                    .Include(lot => lot.EvvaRex_inv_MaestroLotes.Merlin_Contratos).Include(i => i.EvvaRex_inv_MaestroLotes.Merlin_Contratos)
                    .Where(x => x.NumIdConcepto == IdItem && x.Bodega == IdStore).ToListAsync();

            var inv = new AsyncObservableCollection<EvvaRex_inv_MaestroInventarioLotes>(tmpInv);
            return inv;
        }

        /// <summary>
        /// Obtiene un lote por su código unico según su tercero/proveedor
        /// </summary>
        /// <param name="LotCode">Código del Lote a buscar</param>
        /// <param name="prov">Tercero/proveedor</param>
        /// <returns>Lote encontrado</returns>
        public static async Task<List<EvvaRex_inv_MaestroLotes>> GetEvvaRex_inv_MaestroLotesByCodeAsync(string LotCode, decimal Prov)
        {
            using (var db = Credentials.DbNoDetectChanges)
                return await GetEvvaRex_inv_MaestroLotesByCodeAsync(LotCode, Prov, db);
        }

        /// <summary>
        /// Obtiene un lote por su código unico según su tercero/proveedor
        /// </summary>
        /// <param name="LotCode">Código del Lote a buscar</param>
        /// <param name="prov">Tercero/proveedor</param>
        /// <returns>Lote encontrado</returns>
        public static async Task<List<EvvaRex_inv_MaestroLotes>> GetEvvaRex_inv_MaestroLotesByCodeAsync(string LotCode, decimal Prov, EvvaRexEntities Context)
        {
            var lote = new List<EvvaRex_inv_MaestroLotes>();
            // A provider of zero means any provider, so the result may hold several lots from
            // different providers that share the code.
            if (Prov == decimal.Zero)
                lote = await Context.EvvaRex_inv_MaestroLotes.Where(x => x.CodigoLote == LotCode).ToListAsync();
            else
                lote = await Context.EvvaRex_inv_MaestroLotes.Where(x => x.CodigoLote == LotCode && x.Tercero == Prov).ToListAsync();

            return lote;
        }

        /// <summary>
        /// Obtiene un item de Inventario de Lote
        /// </summary>
        /// <returns>Entidad de tipo EvvaRex_inv_MaestroInventarioLotes</returns>
        public static EvvaRex_inv_MaestroInventarioLotes GetEvvaRex_inv_MaestroInventarioLotesById(decimal Id, int Bodega, decimal IdConcepto)
        {
            EvvaRex_inv_MaestroInventarioLotes request = null;

            using (EvvaRexEntities db = Credentials.DbNoDetectChanges)
            {
                request = GetEvvaRex_inv_MaestroInventarioLotesById(Id, Bodega, IdConcepto, db);
            }

            return request;
        }

        /// <summary>
        /// Obtiene un item de Inventario de Lote
        /// </summary>
        /// <returns>Entidad de tipo EvvaRex_inv_MaestroInventarioLotes</returns>
        public static EvvaRex_inv_MaestroInventarioLotes GetEvvaRex_inv_MaestroInventarioLotesById(decimal Id, int Bodega, decimal IdConcepto, EvvaRexEntities context)
        {
            // Keyed by lot, warehouse and item together; returns null when no balance row exists
            // for that combination.
            var request = context.EvvaRex_inv_MaestroInventarioLotes.Where(x => x.IdLote == Id && x.Bodega == Bodega && x.NumIdConcepto == IdConcepto).FirstOrDefault();
            return request;
        }

        /// <summary>
        /// Obtiene un item de Inventario de Lote, usando un ID de forma async
        /// </summary>
        /// <param name="Id">Identificados de item</param>
        /// <param name="Bodega">Identificador de bodega</param>
        /// <returns>retorna una Entidad tipo EvvaRex_inv_MaestroInventarioLotes</returns>
        public static async Task<EvvaRex_inv_MaestroInventarioLotes> GetEvvaRex_inv_MaestroInventarioLotesByIdAsync(decimal Id, int Bodega, decimal IdConcepto)
        {
            using (EvvaRexEntities db = Credentials.DbNoDetectChanges)
            {
                return await GetEvvaRex_inv_MaestroInventarioLotesByIdAsync(Id, Bodega, IdConcepto, db);
            }
        }

        /// <summary>
        /// Obtiene un item de Inventario de Lote, usando un ID de forma async
        /// </summary>
        /// <param name="Id">Identificados de item</param>
        /// <param name="Bodega">Identificador de bodega</param>
        /// <returns>retorna una Entidad tipo EvvaRex_inv_MaestroInventarioLotes</returns>
        public static async Task<EvvaRex_inv_MaestroInventarioLotes> GetEvvaRex_inv_MaestroInventarioLotesByIdAsync(decimal Id, int Bodega, decimal IdConcepto, EvvaRexEntities context)
        {
            return await context.EvvaRex_inv_MaestroInventarioLotes.Where(x => x.IdLote == Id && x.Bodega == Bodega && x.NumIdConcepto == IdConcepto).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Obtiene los moviemientos de Lote usando un Context temporal
        /// </summary>
        /// <returns>Lista de tipo List EvvaRex_inv_MovimientoLote - not AsyncObservableCollection</returns>
        public static async Task<List<EvvaRex_inv_MovimientoLote>> GetEvvaRex_inv_MovimientoLoteAllAsync()
        {
            using (EvvaRexEntities TmpContext = Credentials.DbNoDetectChanges)
            {
                return await GetEvvaRex_inv_MovimientoLoteAllAsync(TmpContext);
            }
        }

        public static async Task<List<EvvaRex_inv_MovimientoLote>> GetEvvaRex_inv_MovimientoLoteAllAsync(EvvaRexEntities Context)
        {
            // Returns every movement of every lot, ordered by lot and then by document date, with
            // the document header and movement type loaded.
            List<EvvaRex_inv_MovimientoLote> tmpMov
                 = await Context.EvvaRex_inv_MovimientoLote.Include(d => d.Merlin_MovimientoDocumentosFacturacion_Enc).Include(i => i.Merlin_INV_TipoMovimiento)
                .OrderBy(x => x.IdLote).ThenBy(x => x.Merlin_MovimientoDocumentosFacturacion_Enc.DatFechaDocumento).ToListAsync();

            return tmpMov;
        }

        /// <summary>
        /// Obtiene los movimientos de un Lote, usando un ID
        /// </summary>
        /// <param name="IdLote">Identificador del lote</param>
        /// <returns>retorna una Lista de tipo de EvvaRex_inv_MovimientoLote</returns>
        public static async Task<List<EvvaRex_inv_MovimientoLote>> GetEvvaRex_inv_MovimientoLoteByIdLoteAsync(decimal IdLote)
        {
            using (EvvaRexEntities TmpContext = Credentials.DbNoDetectChanges)
            {
                return await GetEvvaRex_inv_MovimientoLoteByIdLoteAsync(IdLote, TmpContext);
            }
        }

        /// <summary>
        /// Obtiene los movimientos de un Lote, usando un ID
        /// </summary>
        /// <param name="IdLote">Identificador del lote</param>
        /// <returns>retorna una Lista de tipo de EvvaRex_inv_MovimientoLote</returns>
        public static async Task<List<EvvaRex_inv_MovimientoLote>> GetEvvaRex_inv_MovimientoLoteByIdLoteAsync(decimal IdLote, EvvaRexEntities Context)
        {
            // Orders by document date first and then by movement direction, so movements on the
            // same date are grouped by direction.
            List<EvvaRex_inv_MovimientoLote> tmpMov
                = await Context.EvvaRex_inv_MovimientoLote.AsNoTracking()
                .Include(d => d.Merlin_MovimientoDocumentosFacturacion_Enc).Include(i => i.Merlin_INV_TipoMovimiento)
                .Where(x => x.IdLote == IdLote).OrderBy(d => d.Merlin_MovimientoDocumentosFacturacion_Enc.DatFechaDocumento).ThenBy(i => i.Merlin_INV_TipoMovimiento.StrSentido).ThenBy(x => x.Merlin_MovimientoDocumentosFacturacion_Enc.DatFechaDocumento).ToListAsync();

            return tmpMov;
        }

        /// <summary>
        /// Obtiene un movimiento de Lote, usando un ID
        /// </summary>
        /// <param name="id">Identificador del movimiento</param>
        /// <returns>retorna una Entidad tipo EvvaRex_inv_MovimientoLote</returns>
        public static async Task<EvvaRex_inv_MovimientoLote> GetEvvaRex_inv_MovimientoLoteByIdAsync(decimal id)
        {
            using (EvvaRexEntities TmpContext = Credentials.DbNoDetectChanges)
            {
                return await GetEvvaRex_inv_MovimientoLoteByIdAsync(id, TmpContext);
            }
        }

        public static async Task<EvvaRex_inv_MovimientoLote> GetEvvaRex_inv_MovimientoLoteByIdAsync(decimal id, EvvaRexEntities Context)
        {
            var request = await Context.EvvaRex_inv_MovimientoLote.AsNoTracking().Where(x => x.Id == id).FirstOrDefaultAsync();
            return request;
        }

        /// <summary>
        /// Obtiene un item de Invenntario de Lote, usando un ID de producción
        /// </summary>
        /// <param name="Id">Identificados del proceso de producción</param>
        /// <returns></returns>
        public static AsyncObservableCollection<EvvaRex_inv_MovimientoLote> GetEvvaRex_inv_MovimientoLoteByIdProduccion(string Id)
        {
            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
                return GetEvvaRex_inv_MovimientoLoteByIdProduccion(Id, context);
            }
        }

        /// <summary>
        /// Obtiene un item de Invenntario de Lote, usando un ID de producción
        /// </summary>
        /// <param name="Id">Identificados del proceso de producción</param>
        /// <returns></returns>
        public static AsyncObservableCollection<EvvaRex_inv_MovimientoLote> GetEvvaRex_inv_MovimientoLoteByIdProduccion(string Id, EvvaRexEntities context)
        {
            // Tracked by the supplied context, which lets the delete by production run remove
            // these same instances.
            var tmpMov = context.EvvaRex_inv_MovimientoLote.Where(x => x.IdProduccion == Id).ToList();
            var doc = new AsyncObservableCollection<EvvaRex_inv_MovimientoLote>(tmpMov);
            return doc;
        }

        /// <summary>
        /// Obtiene un item de Invenntario de Lote, usando un ID de producción
        /// </summary>
        /// <param name="Id">Identificados del proceso de producción</param>
        /// <returns></returns>
        public static async Task<AsyncObservableCollection<EvvaRex_inv_MovimientoLote>> GetEvvaRex_inv_MovimientoLoteByIdProduccionAsync(string Id)
        {
            using (EvvaRexEntities db = Credentials.DbNoDetectChanges)
            {
                return await GetEvvaRex_inv_MovimientoLoteByIdProduccionAsync(Id, db);
            }
        }

        /// <summary>
        /// Obtiene un item de Invenntario de Lote, usando un ID de producción
        /// </summary>
        /// <param name="Id">Identificados del proceso de producción</param>
        /// <returns></returns>
        public static async Task<AsyncObservableCollection<EvvaRex_inv_MovimientoLote>> GetEvvaRex_inv_MovimientoLoteByIdProduccionAsync(string Id, EvvaRexEntities context)
        {
            // Loads the lot master with each movement so it can be read without a further query.
            List<EvvaRex_inv_MovimientoLote> tmpMov = await context.EvvaRex_inv_MovimientoLote
                .Include(x => x.EvvaRex_inv_MaestroLotes).Where(x => x.IdProduccion == Id).ToListAsync();
            var doc = new AsyncObservableCollection<EvvaRex_inv_MovimientoLote>(tmpMov);
            return doc;
        }

        /// <summary>
        /// Obtiene los movimientos de un lote para el reporte, ordenados por fecha de documento
        /// </summary>
        /// <param name="idLote"></param>
        /// <returns></returns>
        public static async Task<List<EvvaRex_vw_InvMovimientoLote_Mov>> GetMovLoteReportByIdAsync(decimal idLote)
        {
            using (var Con = Credentials.DbNoDetectChanges)
            {
                // Sorting happens in memory after the query, so the order applies only to the
                // returned list.
                var src = await Con.EvvaRex_vw_InvMovimientoLote_Mov.Where(o => o.IdLote == idLote).ToListAsync();
                return src.OrderBy(o => o.DatFechaDocumento).ToList();
            }
        }


        #endregion EvvaRex_inv_MaestroInventarioLotes - CONSULTAS

        #endregion Consultas

        #region Delete

        /// <summary>
        /// Elimina un movimiento de inventario por lote por un id del movimiento
        /// </summary>
        /// <param name="id"></param>
        /// <returns>retorna un objeto de tipo EstadoProceso</returns>
        public static async Task<EstadoProceso> DeleteEvvaRex_inv_MovimientoLoteByIdAsync(decimal id)
        {
            using (EvvaRexEntities TmpContext = Credentials.DbNoDetectChanges)
            {
                return await DeleteEvvaRex_inv_MovimientoLoteByIdAsync(id, TmpContext);
            }
        }

        /// <summary>
        /// Elimina un movimiento de inventario por lote por un id del movimiento
        /// </summary>
        /// <param name="id"></param>
        /// <returns>retorna un objeto de tipo EstadoProceso</returns>
        public static async Task<EstadoProceso> DeleteEvvaRex_inv_MovimientoLoteByIdAsync(decimal id, EvvaRexEntities Context)
        {
            // Errors are collected into the returned state instead of being thrown. Callers must
            // inspect it to know whether the delete failed. An id that matches no movement also
            // ends in the catch, because a null entity cannot be given a state.
            bool deleted = false;
            var estado = new EstadoProceso(deleted);
            try
            {
                // The movement is read without tracking. Setting its state attaches it to this
                // context and marks it for deletion without a second query.
                EvvaRex_inv_MovimientoLote tmpMov = await LotesInventariosRepository.GetEvvaRex_inv_MovimientoLoteByIdAsync(id, Context);
                Context.Entry(tmpMov).State = System.Data.Entity.EntityState.Deleted;
                await Context.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia(Recursos.Lenguaje.Labels.INVENTARIOS_Lotes, Recursos.Lenguaje.Errores.INVENTARIOS_NoSePudoEliminarMovimientoLote, ex);
            }
            return estado;
        }

        /// <summary>
        /// Elimina un movimiento de inventario por lote por por un id de produción
        /// </summary>
        /// <param name="Id"></param>
        /// <returns>retorna un boolean</returns>
        public static bool DeleteEvvaRex_inv_MovimientoLoteByIdProduccion(string Id)
        {
            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
                var result = DeleteEvvaRex_inv_MovimientoLoteByIdProduccion(Id, context);
                context.SaveChanges();
                return result;
            }
        }

        /// <summary>
        /// Elimina un movimiento de inventario por lote por por un id de produción
        /// </summary>
        /// <param name="Id"></param>
        /// <returns>retorna un boolean</returns>
        public static bool DeleteEvvaRex_inv_MovimientoLoteByIdProduccion(string Id, EvvaRexEntities context)
        {
            // Only marks the movements for removal; nothing is saved here. The caller must call
            // SaveChanges on the same context for the delete to take effect. The method returns
            // true even when no movement matched.
            var tmpMov = GetEvvaRex_inv_MovimientoLoteByIdProduccion(Id, context);

            // Enumerates a copy so that removing entities cannot disturb the collection being
            // walked.
            foreach (var movLote in tmpMov.ToList())
            {
                context.RemoveEntity(movLote);
            }

            return true;
        }

        /// <summary>
        /// Elimina todos los movimientos de un documentos de inventarios
        /// </summary>
        /// <param name="IdDocumento"></param>
        /// <returns>retorna un boolean</returns>
        public static async Task<bool> DeleteEvvaRex_inv_MovimientoLoteByDocAsync(string IdDocumento)
        {
            using (EvvaRexEntities db = Credentials.DbNoDetectChanges)
            {
                return await DeleteEvvaRex_inv_MovimientoLoteByDocAsync(IdDocumento, db);
            }
        }

        /// <summary>
        /// Elimina todos los movimientos de un documentos de inventarios
        /// </summary>
        /// <param name="IdDocumento"></param>
        /// <returns>retorna un boolean</returns>
        public static async Task<bool> DeleteEvvaRex_inv_MovimientoLoteByDocAsync(string IdDocumento, EvvaRexEntities context)
        {
            // The movements come back untracked, so marking each one Deleted attaches it before
            // the save. With no matching movements the save has nothing to write, and the method
            // still returns true.
            List<EvvaRex_inv_MovimientoLote> tmpMov = await GetMovLotesByDocIdAsync(IdDocumento, context);

            foreach (var item in tmpMov.ToList())
            {
                context.Entry(item).State = System.Data.Entity.EntityState.Deleted;
            }
            // Unlike the production-run delete, this overload saves by itself, so any other
            // pending changes in the supplied context are committed too.
            await context.SaveChangesAsync();

            return true;
        }



        #endregion Delete

        #region "Querys De apoyo"

        /// <summary>
        /// Trae un lote de un Provedor
        /// </summary>
        /// <param name="Provider"></param> 
        /// <param name="Context"></param>
        /// <returns></returns>
        public static async Task<List<EvvaRex_inv_MaestroInventarioLotes>> GetLotesByProviderItemAsync(decimal Provider, decimal Item, EvvaRexEntities Context)
        {
            var lote = new List<EvvaRex_inv_MaestroInventarioLotes>();
            // A provider of zero returns every lot balance of the item regardless of provider.
            // That branch is tracked, unlike the filtered branch.
            if (Provider == decimal.Zero)
                lote = await Context.EvvaRex_inv_MaestroInventarioLotes.Where(y => y.NumIdConcepto == Item).ToListAsync();
            else
                lote = await Context.EvvaRex_inv_MaestroInventarioLotes.AsNoTracking().Where(y => y.EvvaRex_inv_MaestroLotes.Tercero == Provider && y.NumIdConcepto == Item).ToListAsync();


            return lote;
        }

        /// <summary>
        /// Obtiene el inventario por lote de un item según su proveedor
        /// </summary>
        /// <param name="Provider"></param>
        /// <param name="Item"></param>
        /// <returns>regresa una lista de inventario por lote</returns>
        public static async Task<List<EvvaRex_inv_MaestroInventarioLotes>> GetLotesByProviderItemAsync(decimal Provider, decimal Item)
        {
            // This wrapper uses the change-detecting context, unlike most others in this class.
            using (EvvaRexEntities tmpContext = Credentials.Db)
                return await GetLotesByProviderItemAsync(Provider, Item, tmpContext);
        }

        /// <summary>
        /// Obtiene un lote por su codigo de lote EN cierto proveedor
        /// </summary>
        /// <param name="Tercero"></param>
        /// <param name="CodigoLote"></param>
        /// <returns>regresa un lote</returns>
        public static async Task<EvvaRex_inv_MaestroLotes> GetEvvaRex_inv_MaestroLotesByCode(decimal Tercero, string CodigoLote, EvvaRexEntities Context)
        {
            // Returns only the first match, with no ordering, if more than one lot shares the code
            // and provider.
            EvvaRex_inv_MaestroLotes Lot = await Context.EvvaRex_inv_MaestroLotes.Where(x => x.Tercero == Tercero && x.CodigoLote == CodigoLote).FirstOrDefaultAsync();
            return Lot;
        }

        /// <summary>
        /// Obtiene un lote por su codigo de lote EN cierto proveedor
        /// </summary>
        /// <param name="Tercero"></param>
        /// <param name="CodigoLote"></param>
        /// <returns>regresa un lote</returns>
        public static async Task<EvvaRex_inv_MaestroLotes> GetEvvaRex_inv_MaestroLotesByCode(decimal Tercero, string CodigoLote)
        {
            using (EvvaRexEntities TmpContext = Credentials.Db)
            {
                return await GetEvvaRex_inv_MaestroLotesByCode(Tercero, CodigoLote, TmpContext);

            }
        }

        #endregion

        #region Manejo de lote

        /// <summary>
        /// Obtiene un lote por su id
        /// </summary>
        /// <param name="idLote"></param>
        /// <param name="Context"></param>
        /// <returns></returns>
        public static async Task<EvvaRex_inv_MaestroLotes> GetEvvaRex_inv_MaestroLotesByIdAsync(decimal idLote, EvvaRexEntities Context)
        {
            var request = await Context.EvvaRex_inv_MaestroLotes.Where(x => x.IdLote == idLote).FirstOrDefaultAsync();
            return request;
        }

        /// <summary>
        /// Obtiene un lote por su id
        /// </summary>
        /// <param name="idLote"></param>
        /// <returns></returns>
        public static async Task<EvvaRex_inv_MaestroLotes> GetEvvaRex_inv_MaestroLotesByIdAsync(decimal idLote)
        {
            using (EvvaRexEntities tmpContext = Credentials.Db)
                return await GetEvvaRex_inv_MaestroLotesByIdAsync(idLote, tmpContext);
        }

        /// <summary>
        /// Obtiene los movimientos de lote por el id de documentos de inventarios
        /// </summary>
        /// <param name="IdDocumento"></param>
        /// <returns>retorna una lista de movimientos de lote por id documento</returns>
        public static async Task<List<EvvaRex_inv_MovimientoLote>> GetMovLotesByDocIdAsync(string IdDocumento)
        {
            using (EvvaRexEntities TmpContext = Credentials.DbNoDetectChanges)
            {
                return await GetMovLotesByDocIdAsync(IdDocumento, TmpContext);
            }
        }

        /// <summary>
        /// Obtiene los movimientos de lote por el id de documentos de inventarios
        /// </summary>
        /// <param name="IdDocumento"></param>
        /// <returns>retorna una lista de movimientos de lote por id documento</returns>
        public static async Task<List<EvvaRex_inv_MovimientoLote>> GetMovLotesByDocIdAsync(string IdDocumento, EvvaRexEntities Context)
        {
            // Untracked, with the billing concept loaded; the delete by document relies on
            // attaching these instances.
            var Mov = await Context.EvvaRex_inv_MovimientoLote.AsNoTracking().Include(i => i.Merlin_ConceptosFacturacion).Where(x => x.StrIdDocumento == IdDocumento).ToListAsync();
            return Mov;
        }

        /// <summary>
        /// Obtiene el analisis de inventario por lote de un item
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public static async Task<AsyncObservableCollection<EvvarexN_vw_Inv_MovimientoLote>> AnalisisInventarioAsync(DateRange fechas, decimal Item, decimal grupo, decimal linea, decimal clase, bool SoloConBeneficioCI)
        {

            using (EvvaRexEntities TmpContext = Credentials.Db)
            {
                return await AnalisisInventarioAsync(fechas, Item, grupo, linea, clase, SoloConBeneficioCI, TmpContext);

            }
        }

        /// <summary>
        /// Obtiene el analisis de inventario por lote de un item
        /// </summary>
        /// <returns></returns>
        public static async Task<AsyncObservableCollection<EvvarexN_vw_Inv_MovimientoLote>> AnalisisInventarioAsync(DateRange fechas, decimal Item, decimal grupo, decimal linea, decimal clase, bool SoloConBeneficioCI, EvvaRexEntities Context)
        {
            // Each filter is appended only when its argument is set. A zero or negative Item,
            // group, line or class means no filter on that field, and false on the benefit flag
            // means no filter. Every fragment starts with a joiner so it can follow the date
            // condition.
            string whereClause = string.Empty;

            if (SoloConBeneficioCI)
                whereClause += " and BienesAdquiridosBeneficioCI = 1";

            if (Item > 0)
                whereClause += " and NumIdConcepto = @Item";

            if (grupo > 0)
                whereClause += " and NumIdGrupoProducto = @Grupo";

            if (linea > 0)
                whereClause += " and NumIdLineaProducto = @Linea";

            if (clase > 0)
                whereClause += " and NumIdClaseProducto = @Clase";

            // Conectarse

            using (var dpCx = DapperContextFromEfFactory.Invoke(Context.Database.Connection.ConnectionString))
            {
                // The date range is always applied and includes both ends. Results are ordered by
                // lot code and then by document date, so the rows of each lot come out in time
                // order.
                var cmd = "select *"
                         + "    from EvvarexN_vw_Inv_MovimientoLote"
                         + "    where (Fecha >= @FechaInicial and Fecha <= @FechaFinal ) "
                         + whereClause
                         + "    order by CodigoLote, DatFechaDocumento ";
                // All parameters are always sent, even the ones whose condition was not appended;
                // the unused ones are simply not referenced by the text.
                var q = (await dpCx.QueryAsync<EvvarexN_vw_Inv_MovimientoLote>(cmd, 
                    new { FechaInicial = fechas.StartDate, FechaFinal = fechas.EndDate, Item, Grupo = grupo, Linea = linea, Clase = clase })).ToList();

                return new AsyncObservableCollection<EvvarexN_vw_Inv_MovimientoLote>(q);
            }
        }

        /// <summary>
        /// Reprocesar el saldo por lote
        /// </summary>
        /// <param name="idLote"></param>
        /// <returns></returns>
        public static async Task<List<EvvaRex_inv_MaestroInventarioLotes>> ReprocesarLoteInventario(decimal idLote)
        {
            // The public entry point owns its context, so the recalculation is saved and the
            // context disposed before the list is returned.
            using (EvvaRexEntities context = Credentials.Db)
            {
                return await ReprocesarLoteInventario(idLote, context);
            }
        }

        /// <summary>
        /// Reprocesar el saldo por lote
        /// </summary>
        /// <param name="idLote"></param>
        /// <returns></returns>
        private static async Task<List<EvvaRex_inv_MaestroInventarioLotes>> ReprocesarLoteInventario(decimal idLote, EvvaRexEntities context)
        {
            // Loads every existing balance row of the lot in every warehouse and item, tracked, so
            // the loop below can update them in place. Rows that have no movements left in the
            // view are neither zeroed nor removed; they keep their old balance.
            var inv = await context.EvvaRex_inv_MaestroInventarioLotes.Where(x => x.IdLote == idLote).ToListAsync();

            // Rebuilds balances from movement history, one result per lot, warehouse and item.
            // Each movement counts as quantity times factor. For example, rows (10, factor 1) and
            // (4, factor -1) give a Saldo of 6. A null optional quantity counts as 0, so it adds
            // nothing to SaldoUnidadOpcional. Cost is fixed at zero here.
            var tmpSaldos = await context.EvvaRex_vw_inv_MovimientoLote.Where(x => x.IdLote == idLote)
                .GroupBy(g => new { g.IdLote, g.IntIdbodega, g.NumIdConcepto })
                .Select(s => new
                {
                    Bodega = s.Key.IntIdbodega,
                    s.Key.IdLote,
                    s.Key.NumIdConcepto,
                    Saldo = (decimal)s.Sum(y => y.Cantidad * y.Factor),
                    SaldoUnidadOpcional = s.Sum(y => (y.CantidadOpc ?? 0) * y.Factor)
                    , CostoUnitario = 0,
                    CostoTotal =  0
                }).ToListAsync();




            // Matches each recalculated group to its stored row on the same three keys the
            // grouping uses. A group with no stored row becomes a new row; any other group
            // overwrites only the two balance fields.
            foreach (var SaldoNuevo in tmpSaldos)
            {
                var tmpSaldo = inv.Where(x => x.IdLote == SaldoNuevo.IdLote && x.Bodega == SaldoNuevo.Bodega && x.NumIdConcepto == SaldoNuevo.NumIdConcepto).FirstOrDefault();

                if (tmpSaldo == null)
                {
                    // New rows start with zero unit and total cost, taken from the constant in the
                    // projection. Existing rows keep whatever cost they already had, because the
                    // else branch never touches cost.
                    tmpSaldo = new EvvaRex_inv_MaestroInventarioLotes { Bodega = SaldoNuevo.Bodega, IdLote = SaldoNuevo.IdLote, NumIdConcepto = SaldoNuevo.NumIdConcepto, Saldo = SaldoNuevo.Saldo, SaldoUnidadOpcional = SaldoNuevo.SaldoUnidadOpcional, CostoUnitario = (decimal)SaldoNuevo.CostoUnitario, CostoTotal = (decimal)SaldoNuevo.CostoTotal };
                    // Added to the returned list so the caller sees new rows as well as updated
                    // ones.
                    inv.Add(tmpSaldo);
                    context.Entry(tmpSaldo).State = EntityState.Added;
                }
                else
                {
                    tmpSaldo.Saldo = SaldoNuevo.Saldo;
                    tmpSaldo.SaldoUnidadOpcional = SaldoNuevo.SaldoUnidadOpcional;
                    context.Entry(tmpSaldo).State = EntityState.Modified;
                }
            }
            // A single save commits every insert and update together. If there are no movements,
            // nothing is marked and the list comes back unchanged.
            await context.SaveChangesAsync();

            // The list holds entities of a context that the public overload disposes on return.
            return inv;
        }

        #endregion

    }
}

/*
 * Reads billing document data through Entity Framework and, for one lookup, Dapper. Each overload
 * without a context parameter opens a context from Credentials.Db, awaits the overload that takes
 * one, then disposes the context, so callers that already hold a context can share it across
 * several reads. Detail reads resolve the document's origin from its id and query one of three
 * movement tables. Header reads build a query through GetDocQuery and then attach the document's
 * general concepts, which come from a separate table.
 */
using Dapper;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Transaccional;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using Enums = EvvaRex.Modelos.Shared.Enums;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.DataRepository
{
    public static partial class DocumentsRepository
    {
        public static async Task<List<decimal>> GetItemsInDetailAsync(string IdDocumento)
        {
            // The await sits inside the using block so the context stays open until the query
            // completes; returning the task without awaiting it would dispose the context
            // mid-query.
            using (EvvaRexEntities context = Credentials.Db)
                return await GetItemsInDetailAsync(IdDocumento, context);
        }

        public static async Task<List<decimal>> GetItemsInDetailAsync(string IdDocumento, EvvaRexEntities context)
        {
            var Origen = DocumentsRepositoryHelper.AsignarOrigenMov(IdDocumento);

            List<decimal> detalle = new List<decimal>();
            // The origin resolved from the id decides which movement table is read; an origin
            // matching none of the three cases leaves the empty list, so the caller gets no items
            // rather than an error.
            switch (Origen)
            {
                case Enums.OrigenDelMovimiento.Documento:
                    // Grouping by concept id and keeping only the keys yields each concept once,
                    // e.g. rows with concepts 5, 5 and 7 give [5, 7].
                    var tmpDetalle = await context.Merlin_Movimientos.Where(x => x.StrIdDocumento == IdDocumento)
                                                               .GroupBy(x => x.NumIdConcepto)
                                                               .Select(s => s.Key).ToListAsync();

                    detalle = tmpDetalle.Cast<decimal>().ToList();
                    break;
                case Enums.OrigenDelMovimiento.Novedades:
                    var tmpDetalle1 = await context.Merlin_Movimientos_Novedades.Where(x => x.StrIdDocumento == IdDocumento)
                                                               .GroupBy(x => x.NumIdConcepto)
                                                               .Select(s => s.Key).ToListAsync();

                    detalle = tmpDetalle1.Cast<decimal>().ToList();
                    break;
                case Enums.OrigenDelMovimiento.Pedido:
                    var tmpDetalle2 = await context.Merlin_Movimientos_Pedidos.Where(x => x.StrIdDocumento == IdDocumento)
                                                               .GroupBy(x => x.NumIdConcepto)
                                                               .Select(s => s.Key).ToListAsync();

                    detalle = tmpDetalle2.Cast<decimal>().ToList();
                    break;
            }
            return detalle;
        }

        public static async Task<List<IDetalleMovimiento>> GetDetailAsync(string IdDocumento)
        {
            using (EvvaRexEntities context = Credentials.Db)
                return await GetDetailAsync(IdDocumento, context);
        }

        public static async Task<List<IDetalleMovimiento>> GetDetailAsync(string IdDocumento, EvvaRexEntities context)
        {
            var Origen = DocumentsRepositoryHelper.AsignarOrigenMov(IdDocumento);

            List<IDetalleMovimiento> detalle = new List<IDetalleMovimiento>();
            switch (Origen)
            {
                case Enums.OrigenDelMovimiento.Documento:
                    // Both Includes load the billing concept and the movement taxes in the same
                    // query, so the rows still carry them after the parameterless overload
                    // disposes its context.
                    var tmpDetalle = await context.Merlin_Movimientos
                                                     .Include(i => i.Merlin_ConceptosFacturacion)
                                                     .Include(i => i.Merlin_Movimientos_Impuestos)
                                                     .Where(x => x.StrIdDocumento == IdDocumento).ToListAsync();
                    detalle = tmpDetalle.Cast<IDetalleMovimiento>().ToList();
                    break;
                case Enums.OrigenDelMovimiento.Novedades:
                    var tmpDetalle1 = await context.Merlin_Movimientos_Novedades
                                                     .Include(i => i.Merlin_ConceptosFacturacion)
                                                     .Include(i => i.Merlin_Movimientos_Novedades_Impuestos)
                                                     .Where(x => x.StrIdDocumento == IdDocumento).ToListAsync();
                    detalle = tmpDetalle1.Cast<IDetalleMovimiento>().ToList();
                    break;
                case Enums.OrigenDelMovimiento.Pedido:
                    var tmpDetalle2 = await context.Merlin_Movimientos_Pedidos
                                                     .Include(i => i.Merlin_ConceptosFacturacion)
                                                     .Include(i => i.Merlin_Movimientos_Pedidos_Impuestos)
                                                     .Where(x => x.StrIdDocumento == IdDocumento).ToListAsync();
                    detalle = tmpDetalle2.Cast<IDetalleMovimiento>().ToList();
                    break;
            }
            return detalle;
        }



        public static Merlin_MovimientoDocumentosFacturacion_Enc GetByID(string DocId, decimal IdItem, EvvaRexEntities context, bool AsNoTracking = false)
        {
            // A null id short-circuits to null without touching the database.
            if (DocId == null)
                return null;
            else
            {
                var query = GetDocQuery(DocId, IdItem, context, AsNoTracking);
                // FirstOrDefault yields null when no document matches.
                var Doc = query.FirstOrDefault();
                return Doc;
            }
        }

        /// <summary>
        /// Every module, ingresos included, reaches the same branch and gets a new empty list.
        /// </summary>
        public static async Task<List<DummieInfo>> GetDummiesByModule(Enums.Modules module)
        {
            switch (module)
            {
                case Enums.Modules.ingresos:
                default:
                    return new List<DummieInfo>();
            }
        }

        /// <summary>
        /// Passes 0 as the item id and leaves tracking on, reusing the caller's context.
        /// </summary>
        public static async Task<Merlin_MovimientoDocumentosFacturacion_Enc> GetByIDAsync(string DocId, EvvaRexEntities context) => await GetByIDAsync(DocId, 0, context);

        public static async Task<Merlin_MovimientoDocumentosFacturacion_Enc> GetByIDAsync(string DocId, bool AsNoTracking = false)
        {
            // The context is disposed once the await finishes, so the returned document is no
            // longer attached to any live context.
            using (EvvaRexEntities context = Credentials.Db)
                return await GetByIDAsync(DocId, 0, context, AsNoTracking);
        }


        public static async Task<int> GetMonedaDocAsync(string strIdDocumento, EvvaRexEntities context)
        {
            // The Dapper connection is created from the EF context and disposed at the end of this
            // block.
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                // The nolock hint reads without taking shared locks, so it can see uncommitted
                // rows; the id is bound as the @StrIdDocumento parameter rather than concatenated
                // into the text.
                string cmd = $"select IntIdmoneda " +
                                $"   from Merlin_MovimientoDocumentosFacturacion_Enc with (nolock) "+
                                $"   where StrIdDocumento = @StrIdDocumento ";

                // First throws when no header row has this id; if several match, only the first
                // currency value is returned.
                var moneda = (await dpCx.QueryAsync<int>(cmd, new { StrIdDocumento = strIdDocumento })).First();
               
                return moneda;

            }
        }

        public static async Task<Merlin_MovimientoDocumentosFacturacion_Enc> GetByIDAsync(string DocId, decimal IdItem, EvvaRexEntities context, bool AsNoTracking = false)
        {
            // A null id returns null before any query, as in the synchronous GetByID.
            if (DocId == null)
                return null;

            // Doc encabezado.
            var query = GetDocQuery(DocId, IdItem, context, AsNoTracking);
            var Doc = await query.FirstOrDefaultAsync();

            Thread.Sleep(250);
            if (Doc != null)
                if (Doc.Merlin_Contratos == null) { }

            // Doc Conceptos Generales.
            var OtrosConceptos = await context.Merlin_Movimientos_Otros.Where(x => x.StrIdDocumento == DocId).ToListAsync();
            // The general concepts are queried even when no header was found, but they are
            // attached only to an existing document, replacing its collection with an
            // ObservableCollection of the fetched rows.
            if (Doc != null)
                Doc.Merlin_Movimientos_Otros = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Otros>(OtrosConceptos);

            return Doc;
        }

     }
}

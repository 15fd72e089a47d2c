/*
 * Loads and checks billing document headers for the document manager. A document's origin
 * (novelty, normal or order movements) decides which child rows are eager-loaded when a header is
 * fetched for cloning. The same origin idea is derived from a module's configured movement table
 * in DeterminarOrigen. CheckDocumentState gathers warnings (cross-referenced, posted, printed,
 * closed date) into an EstadoProceso. Each method opens its own short-lived context from
 * Credentials.DbNoDetectChanges and disposes it before returning.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.DataRepository
{
    public static partial class DocumentsRepository
    {

        /// <summary>
        /// Builds, but does not run, a no-tracking query for the header with the given id, with the
        /// child collections for its origin included so one round trip loads the whole document
        /// graph. The caller must run it before the context is disposed.
        /// </summary>
        static IQueryable<Merlin_MovimientoDocumentosFacturacion_Enc> GetClonableDocQuery(string DocId, EvvaRexEntities context)
        {
            var orig = EvvaRex.Modelos.DataRepository.DocumentsRepositoryHelper.AsignarOrigenMov(DocId);
            IQueryable<Merlin_MovimientoDocumentosFacturacion_Enc> doc = context.Merlin_MovimientoDocumentosFacturacion_Enc.AsNoTracking();
            switch (orig)
            {
                // Novelty documents bring their novelty lines plus each line's taxes and packages.
                case OrigenDelMovimiento.Noved:
                    doc = doc.Where(x => x.StrIdDocumento == DocId)
                        .Include(i => i.Merlin_Movimientos_Novedades)
                        .Include(i => i.Merlin_Movimientos_Novedades.Select(x => x.Merlin_Movimientos_Novedades_Impuestos))
                        .Include(i => i.Merlin_Movimientos_Novedades.Select(x => x.Merlin_Movimientos_Novedades_Empaques));
                    break;
                // Normal documents bring their movement lines with taxes, plus the separate
                // "other" movements collection.
                case OrigenDelMovimiento.Normal:
                    doc = doc.Where(x => x.StrIdDocumento == DocId)
                        .Include(i => i.Merlin_Movimientos)
                        .Include(i => i.Merlin_Movimientos.Select(x => x.Merlin_Movimientos_Impuestos))
                        .Include(i => i.Merlin_Movimientos_Otros);
                    break;
                // Order documents reach their lines through the order header, so the header, its
                // lines and each line's taxes are included as a chain.
                case OrigenDelMovimiento.Pedido:
                    doc = doc.Where(x => x.StrIdDocumento == DocId)
                        .Include(i => i.Merlin_MovimientoDocumentos_Pedidos_Enc)
                        .Include(i => i.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos)
                        .Include(i => i.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos
                        .Select(x => x.Merlin_Movimientos_Pedidos_Impuestos));
                    break;
                // An id whose origin cannot be resolved is rejected with an exception rather than
                // returning a header without children.
                case OrigenDelMovimiento.Undefined:
                    throw new EvvaRexException(string.Format(Errores.REPOSITORY_NoSePudoDeterminarElOrigenDelDocumento, DocId));
            }

            return doc;

        }


        #region Async Methods

        /// <summary>
        /// Returns the first matching header with its children, or null when no header has that id.
        /// </summary>
        public static async Task<Merlin_MovimientoDocumentosFacturacion_Enc> GetClonableDocAsync(string DocId)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                // The await sits inside the using so the entity graph is fully loaded before the
                // context is disposed.
                var doc = await GetClonableDocQuery(DocId, context).FirstOrDefaultAsync();
                return doc;
            }
        }

        #endregion

        /// <summary>
        /// Returns an empty EstadoProceso when nothing blocks editing; otherwise a "document
        /// protected" inconsistency followed by every specific warning found.
        /// </summary>
        public static EstadoProceso CheckDocumentState(string IdDocumento)
        {
            var result = new EstadoProceso(IdDocumento);

            var resultError = "";
            //Revision 1, validar si algun otro documento está afectado por este
            using (var context = Credentials.DbNoDetectChanges)
            {
                try
                {
                    // Lines of other documents whose cross-reference points at this id; the id's
                    // own lines are excluded so self-references do not count.
                    List<string> afectados = context.Merlin_Movimientos
                        .Where(x => (x.StrIdDocumentoCruce == IdDocumento && x.StrIdDocumento != IdDocumento))
                        .Select(s => s.StrIdDocumento).ToList();

                    if (afectados.Distinct().Count() > 0) result.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos, Errores.DOCUMENTO_AfectadoPorOtrosDocumentos, TipoInconsistencia.Posible_aviso, GrupoInconsistencias.Merlin);
                }
                catch (Exception ex)
                {

                    // A failure in the cross-reference check is held here and does not stop the
                    // header checks below.
                    resultError = ex.Message;
                }

            }

                using (var context =Credentials.DbNoDetectChanges)
                {
                    // Projects only the four header fields the checks need instead of loading the
                    // whole entity.
                    var states = context.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => x.StrIdDocumento == IdDocumento)
                                                           .Select(x => new
                                                           {
                                                               x.BitEstadoImpreso,
                                                               x.NumIdLote,
                                                               x.Contabilizado,
                                                               x.DatFechaDocumento
                                                           }).FirstOrDefault();

                    if (states.Contabilizado) result.AddInconsistencia( Labels.DOCUMENTO_GestorDocumentos,Labels.CONTABILIDAD_DocumentosContabilizados, TipoInconsistencia.Posible_aviso, GrupoInconsistencias.Merlin);

                    if (states.BitEstadoImpreso) result.AddInconsistencia( Labels.DOCUMENTO_GestorDocumentos,Errores.DOCUMENTO_YaFueImpreso, TipoInconsistencia.Posible_aviso, GrupoInconsistencias.Merlin);

                    // DatFechaDocumento is a key into the dates repository; its closed flag marks
                    // a period that no longer accepts changes.
                    var datFecha = FechasRepository.GetById(states.DatFechaDocumento.Value);
                    if (datFecha.BitCerrado) result.AddInconsistencia( Labels.DOCUMENTO_GestorDocumentos, Errores.GENERAL_FechaCerrada, TipoInconsistencia.Posible_aviso, GrupoInconsistencias.Merlin);


                }

                // A new EstadoProceso is built so the generic protection message comes first,
                // ahead of the joined detailed warnings.
                EstadoProceso state = new EstadoProceso(IdDocumento);
                if (result.TieneInconsistencias)
                {
                    state.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos, Errores.DOCUMENTOS_DocumentoProtegidoNoSePuedeModificar, TipoInconsistencia.Posible_aviso, GrupoInconsistencias.Merlin);
                    state.Join(result);
                }
                return state;
        }
        /// <summary>
        /// Finds another non-annulled document of the same module and contract with the same
        /// purchase reference, returning it, or null when none exists.
        /// </summary>
        public static Merlin_MovimientoDocumentosFacturacion_Enc DocumentoReferenciaExiste(Merlin_MovimientoDocumentosFacturacion_Enc doc)
        {
            Merlin_MovimientoDocumentosFacturacion_Enc res = null;

            // The lookup only runs when the document's module navigation is loaded.
            if (doc.Merlin_Modulos != null)
            {
                using (var context = Credentials.DbNoDetectChanges)
                {
                    res = context.Merlin_MovimientoDocumentosFacturacion_Enc.AsNoTracking()
                                .FirstOrDefault(x => x.IntIdModulo == doc.IntIdModulo &&
                                x.NumIdContrato == doc.NumIdContrato &&
                                x.StrDocReferenciaCompras == doc.StrDocReferenciaCompras &&
                                x.StrIdDocumento != doc.StrIdDocumento && x.BitEstadoAnulado == false);
                }
            }

            return res;
        }
        /// <summary>
        /// Shortens a document id to a compact form of about tam characters. The id must be at
        /// least 25 characters long.
        /// </summary>
        public static string ReducirIdDocumento(string Id, int tam = 10)
        {
            // Takes the 5 characters from index 3 and removes every zero, e.g. "00012" becomes
            // "12".
            string prefijo = Id.Substring(3, 5).Replace("0", "");
            // With a prefix of "12" and tam 10, 8 characters remain for the consecutive part; a
            // tam smaller than the prefix makes the Substring below throw.
            int qtyToReduce = tam - prefijo.Trim().Length;
            // Takes the last qtyToReduce characters ending at index 24, e.g. 8 characters starting
            // at index 17.
            string consec = Id.Substring(25 - qtyToReduce, qtyToReduce);
            string id = prefijo.Trim() + consec.Trim();
            return id;
        }
        /// <summary>
        /// Maps a module to the movement origin that its configured movement table implies.
        /// </summary>
        public static OrigenDelMovimiento DeterminarOrigen(EvvaRex.Modelos.Shared.Enums.Modules docType)
        {
            string tableRefered;
            OrigenDelMovimiento resultado;

            using (var context = Credentials.DbNoDetectChanges)
            {
                // Yields null when the module id has no row, which falls through to Undefined.
                tableRefered = context.Merlin_Modulos.Where(x => x.IntIdModulo == (int)docType).Select(x => x.DocMgr_TablaMovimiento).FirstOrDefault();

                switch (tableRefered)
                {
                    case "Nov":
                        resultado = OrigenDelMovimiento.Noved;
                        break;
                    case "Mov":
                        resultado = OrigenDelMovimiento.Normal;
                        break;
                    case "Ped":
                        resultado = OrigenDelMovimiento.Pedido;
                        break;
                    // Any unknown or missing table code is reported as Undefined rather than
                    // failing here.
                    default:
                        resultado = OrigenDelMovimiento.Undefined;
                        break;
                }

            };
            return resultado;
        }
    }
}

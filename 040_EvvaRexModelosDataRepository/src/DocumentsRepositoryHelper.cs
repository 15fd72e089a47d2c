/*
 * Resolves facts about a document from its id by reading the document header and its related
 * module. The module's DocMgr_TablaMovimiento code decides which movement table a document belongs
 * to. RegistrosSinConfirmarDoc uses that origin to count unconfirmed rows in the matching table.
 * The lookups create and dispose their own contexts, except where the caller passes one in.
 */
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Entity;
using System;

namespace EvvaRex.Modelos.DataRepository
{
    public static class DocumentsRepositoryHelper
    {
        /// <summary>
        /// Reads the first header with this document id, follows its module to the movement-table
        /// code, and maps that code to the enum. A missing header gives a null code, which falls
        /// into the default case along with any unknown code.
        /// </summary>
        public static OrigenDelMovimiento AsignarOrigenMov(string DocId)
        {
            // Each call opens and disposes its own context, even when the caller already holds
            // one.
            using (var context = Credentials.Db)
            {
                string origen = context.Merlin_MovimientoDocumentosFacturacion_Enc
                    .Where(x => x.StrIdDocumento == DocId).Select(x => x.Merlin_Modulos.DocMgr_TablaMovimiento)
                    .FirstOrDefault();
                
                switch (origen)
                {
                    case "Nov":
                        return OrigenDelMovimiento.MovimientosNovedades;
                    case "Mov":
                        return OrigenDelMovimiento.Movimientos;
                    case "Ped":
                        return OrigenDelMovimiento.MovimientosPedidos;
                    default:
                        return OrigenDelMovimiento.SinConfirmarOrigen;
                }
            }
        }
        /// <summary>
        /// Runs the synchronous lookup on a task-pool task. The database call itself is still
        /// blocking inside that task.
        /// </summary>
        public static async Task<OrigenDelMovimiento> AsignarOrigenMovAsync(string DocId)
        {
            return await Task.Factory.StartNew(() =>
            {
                return AsignarOrigenMov(DocId);
            });
        }

        /// <summary>
        /// Returns the module of the first header matching the id, or null when no header has that
        /// id.
        /// </summary>
        public static async Task<Merlin_Modulos> ModuloDelDocumentoAsync(string IdDoc)
        {
            using (var tmpcontext = Credentials.DbNoDetectChanges)
            {
                return await tmpcontext.Merlin_MovimientoDocumentosFacturacion_Enc.AsNoTracking()
                    .Where(x=> x.StrIdDocumento == IdDoc).Select(s => s.Merlin_Modulos).FirstOrDefaultAsync();
            }
        }

        /// <summary>
        /// The origin lookup uses its own context, while the counts use the caller's context. An
        /// unknown origin matches no case, so the result stays 0.
        /// </summary>
        public static async Task<decimal> RegistrosSinConfirmarDoc(string IdDocumento,EvvaRexEntities context)
        {
            decimal RegistrosSinConfirmar = 0;

            switch (AsignarOrigenMov(IdDocumento))
            {
                case OrigenDelMovimiento.Movimientos:
                    
                    var reginvc = await context.Merlin_Movimientos.AsNoTracking()
                        .CountAsync(x => x.StrIdDocumento == IdDocumento && x.RegistroConfirmado == false);
                    
                    RegistrosSinConfirmar =reginvc;
                    break;

                case OrigenDelMovimiento.MovimientosPedidos:

                    var regpedc = await context.Merlin_Movimientos_Pedidos.AsNoTracking()
                        .CountAsync(x => x.StrIdDocumento == IdDocumento && x.RegistroConfirmado == false);
                    
                    RegistrosSinConfirmar = regpedc;

                    break;

                case OrigenDelMovimiento.MovimientosNovedades:
                    var regnovc = await context.Merlin_Movimientos_Novedades.AsNoTracking()
                        .CountAsync(x => x.StrIdDocumento == IdDocumento && x.RegistroConfirmado == false);

                    RegistrosSinConfirmar = regnovc;

                    break;
            }

            return RegistrosSinConfirmar;

        }
        /// <summary>
        /// Reads only Merlin_Movimientos, whatever the document's origin is. Distinct removes
        /// repeated cross-document ids, so three rows sharing one id return it once.
        /// </summary>
        public static async Task<List<string>> GetDocumentosCruceByDocAsync(string IdDoc)
        {
            using (var TmpContext = Credentials.DbNoDetectChanges)
            {
                return await TmpContext.Merlin_Movimientos.AsNoTracking().Where(x => x.StrIdDocumento == IdDoc)
                    .Select(s => s.StrIdDocumentoCruce)
                    .Distinct().ToListAsync();
            }
                
        }
    }
}

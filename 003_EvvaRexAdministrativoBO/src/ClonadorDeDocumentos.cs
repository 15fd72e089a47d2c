/*
 * Clones an existing order document into a new document with a new dispatch date. Validar loads a
 * clonable copy of the source into DocumentoBase and flags an empty id, a missing document or an
 * annulled one. ClonarPedido runs Validar first and, only when it reports no inconsistencies,
 * rewrites DocumentoBase's ids, dates, users and lines for a newly issued document id, inserts it,
 * confirms it through DocumentsBO, updates the order state and sends a message to open the new
 * document. DocumentoBase is state shared by both methods, so ClonarPedido depends on Validar
 * having filled it. Any exception annuls the new id and is recorded in the returned EstadoProceso.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Administrativo.BO
{
    public class ClonadorDeDocumentos : EvvaRexViewModelBase
    {

        public ClonadorDeDocumentos(string idDocumento)
        {
            IdDocumentoClonar = idDocumento;
            Init();
        }

        public ClonadorDeDocumentos()
        {
            Init();
        }

        private void Init()
        {

        }
        public Merlin_MovimientoDocumentosFacturacion_Enc DocumentoBase { get; set; }


        public DocumentsBO DocManager { get; set; }


        public string IdDocumentoClonar { get; set; }

        public string IdDocumentoClon { get; set; }


        /// <summary>
        /// Validation errors and clone errors come back in the same EstadoProceso, and any
        /// inconsistency from Validar skips the whole clone.
        /// </summary>
        public async Task<EstadoProceso> ClonarPedido(DateTime NuevaFechaDespacho)
        {
            IdDocumentoClon = null;

            var estado = await Validar();

            var IdDocumentoFinal = string.Empty;

            if (!estado.TieneInconsistencias)
            {
                var DocId = new Documento();
                estado.ObjetoAnalizado = IdDocumentoClonar;

                // StartNew with an async lambda yields a Task of Task, so the first await gets the
                // inner task and the second waits for the async work, meaning estado is only
                // returned once the clone has finished or failed.
                await await Task.Factory.StartNew(async () =>
                    {
                        try
                        {
                            // DocumentsBO is built on this same context, so the insert and the
                            // confirmation share it until the using block disposes it.
                            using (var db = Credentials.Db)
                            {

                                var pedidoOriginal = await (from x in db.Merlin_MovimientoDocumentosFacturacion_Enc where x.StrIdDocumento == IdDocumentoClonar select x).FirstOrDefaultAsync();
                                DocManager = new DocumentsBO(db, ModoDelDocumento.Programatico);
                                // The new id is issued before any field is copied; until then
                                // DocId is an empty Documento, and the catch annuls whatever id it
                                // holds.
                                DocId = DocManager.NewDocId();

                                DocumentoBase.StrIdDocumento = DocId.StrIdDocumento;
                                DocumentoBase.NumDocumentonumero = DocId.NumDocumento;
                                DocumentoBase.DatFechaDocumento = FechasHelper.SrvDate();
                                DocumentoBase.StrUsuarioGenera = Credentials.usuario;
                                DocumentoBase.DatFechaGenera = FechasHelper.SrvDate();
                                DocumentoBase.IntIdListaPrecios = pedidoOriginal.Merlin_Contratos.IntIdListaPrecios;

                                // Modification audit fields are cleared so the clone carries only
                                // its own generation data.
                                DocumentoBase.StrUsuarioModifica = null;
                                DocumentoBase.DatFechaModifica = null;

                                DocumentoBase.Merlin_MovimientoDocumentos_Pedidos_Enc.StrIdDocumento = DocId.StrIdDocumento;
                                DocumentoBase.Merlin_MovimientoDocumentos_Pedidos_Enc.BitRemisionando = false;
                                DocumentoBase.Merlin_MovimientoDocumentos_Pedidos_Enc.StrIdDocumentoRemision = null;
                                DocumentoBase.Merlin_MovimientoDocumentos_Pedidos_Enc.DatFechaEntrega = NuevaFechaDespacho;
                                DocumentoBase.Merlin_MovimientoDocumentos_Pedidos_Enc.StrGuiaMasterAerea = string.Empty;
                                DocumentoBase.Merlin_MovimientoDocumentos_Pedidos_Enc.StrGuiaHijaAerea = string.Empty;

                                // The order date uses local DateTime.Now, while the document and
                                // generation dates above use FechasHelper.SrvDate.
                                DocumentoBase.Merlin_MovimientoDocumentos_Pedidos_Enc.DatFechaPedido = DateTime.Now;
                                DocumentoBase.Merlin_MovimientoDocumentos_Pedidos_Enc.DatFechaEntrega = NuevaFechaDespacho;

                                // Line transaction ids restart at zero and rise by one, so three
                                // lines get 0, 1 and 2; each line's taxes copy that number and the
                                // new document id so their keys stay matched to the line.
                                decimal idx = 0;
                                foreach (var movContrato in DocumentoBase.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos)
                                {
                                    movContrato.StrIdDocumento = DocId.StrIdDocumento;
                                    movContrato.NumIdTransaccion = idx;
                                    movContrato.NumIdtransaccionreferencia = null;
                                    movContrato.IdProduccion = null;


                                    foreach (var imp in movContrato.Merlin_Movimientos_Pedidos_Impuestos)
                                    {
                                        imp.NumIdTransaccion = movContrato.NumIdTransaccion;
                                        imp.StrIdDocumento = DocId.StrIdDocumento;
                                    }
                                    idx = idx + 1;
                                }


                                // The header is marked Added so SaveChangesAsync inserts it as a
                                // new document instead of treating it as the loaded source.
                                db.Entry(DocumentoBase).State = System.Data.Entity.EntityState.Added;
                                await db.SaveChangesAsync();

                                await DocManager.ConfirmarDocumento(DocumentoBase);

                                // The final id is read from DocManager.Doc after confirmation
                                // rather than from DocId.
                                IdDocumentoFinal = DocManager.Doc.StrIdDocumento;


                                // The order state is revised with the plant scheduling action only
                                // after the document is saved and confirmed.
                                await GestionEstadoPedidos.RevisarEstado(DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc, AccionesEstadoPedido.ProgramacionPlanta, ModoCambioEstado.Interno);


                                MessengerInstance.Send(new GenericMessage(Modelos.Shared.Enums.MsgEventTypes.ShowDocExplorer, "", IdDocumentoFinal, IdDocumentoFinal));
                            }

                        }
                        catch (Exception err)
                        {

                            // A failure at any step annuls the new document id and is added to
                            // estado rather than rethrown.
                            var anulavar = new AnularDocument();
                            await anulavar.AnularDocumentoAsync(DocId.StrIdDocumento);

                            estado.AddInconsistencia(Labels.DOCUMENTO_Clonar, err.Message, err);
                        }
                    });


            }

            return estado;
        }


        /// <summary>
        /// An empty id is a Grave inconsistency; a missing or annulled document is a Warning.
        /// DocumentoBase is set here as a side effect.
        /// </summary>
        public async Task<EstadoProceso> Validar()
        {
            var estado = new EstadoProceso(this);


            string tmpDocClon = string.Empty;

            if (string.IsNullOrEmpty(IdDocumentoClonar))
                estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos, Errores.DOCUMENTO_NoHasSuministradoIdDocumento, TipoInconsistencia.Grave);
            else
            {
                using (var db = Credentials.Db)
                {
                    // The repository call is static and does not use the local context.
                    DocumentoBase = await Modelos.DataRepository.DocumentsRepository.GetClonableDocAsync(IdDocumentoClonar);
                }

                if (DocumentoBase == null)
                    estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos, Errores.DOCUMENTO_DocumentoNoExiste, TipoInconsistencia.Warning);
                else
                {
                    //ok revisar si anulado
                    if (DocumentoBase.BitEstadoAnulado)
                        estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos, Errores.DOCUMENTO_DocumentoNoExiste, TipoInconsistencia.Warning);
                }

            }
            return estado;
        }

    }
}

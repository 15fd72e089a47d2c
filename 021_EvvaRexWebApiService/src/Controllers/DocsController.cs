/*
 * Serves a point-of-sale document workflow over HTTP POST: creating or reusing a document, adding,
 * changing and deleting its lines, applying gifts and discounts, changing header fields or the
 * third party, confirming or cancelling, and a few reservation and listing queries. Each endpoint
 * takes one string body, unpacks it with Zipper.FromZJson into a request model that carries
 * credentials, opens a DapperContext from those credentials, and answers with ResultPack.Pack,
 * pairing a result object with an EstadoProceso of inconsistencies. Documents under edit live in a
 * shared Cache keyed by document id. NewOrDummieDocument stores a document there, the editing
 * endpoints fetch it with GetDocFromCache and change it through EngineFuncs, and ConfirmDoc,
 * CancelDoc and ActualizarEncabezadoAuxiliar remove it. A client therefore creates a document,
 * edits it, and then confirms or cancels it. Most endpoints catch exceptions and report them as
 * inconsistencies in the packed answer instead of as HTTP errors.
 */
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.BussinessObjects.BloqueoDeObjetos;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Printing;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Logging;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using SystemUser = EvvaRex.Modelos.Shared.ApiCustCare.SystemUser;
using EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido;

namespace EvvaRex.WebApi.Service.Controllers
{
    /// <summary>
    /// Holds no fields of its own. Every action reaches shared state only through Cache, MySettings
    /// and the database context opened per request, so requests about the same document id all see
    /// the same cached EngineDocument.
    /// </summary>
    public class DocsController : ApiController
    {
        /// <summary>NewDocumento</summary>
        [HttpPost, Route("NewDocumentoPOS")]
        public async Task<string> NewDocumentoPOS([FromBody] string genericModel)
        {
            // The compressed JSON body becomes the request model. Its Creds decide which database
            // context GetServiceContext opens.
            DocModel docModel =
                Zipper.FromZJson<DocModel>(genericModel);

            // The context is disposed when the using block ends. The local function
            // DocModelTerceroId below captures both dpCx and docModel, so it can only be called
            // inside this block.
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(docModel.Creds))
            {
                EngineDocument tmpDoc = null;
                EstadoProceso estado = new();
                try
                {
                    // A PersonId of zero means the client sent no customer. It is then replaced by
                    // the default POS third party configured for this workstation, read from the
                    // cache under dpCx.MachineName.
                    docModel.PersonId = docModel.PersonId == decimal.Zero
                        ? (await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(dpCx.MachineName, dpCx)).NumIdTercero_POS.Value
                        : docModel.PersonId;

                    // HandleError records the error only when its condition is true. For example,
                    // if the request carries 0 and the workstation's configured POS third party is
                    // also 0, the model gets POS_TerceroPOSPorDefectoNoSeHaConfigurado and the
                    // check at the TieneInconsistencias test below skips document creation.
                    docModel.EstadoValidar.HandleError(docModel.PersonId == decimal.Zero,
                        Errors.POS_TerceroPOSPorDefectoNoSeHaConfigurado);

                    // The workstation must have a cash register assigned. A null result adds
                    // TESORERIA_EstacionDetrabajoSinCaja to the model.
                    var caja = await EngineFuncs.GetCajaAsociadaAsync(dpCx);

                    docModel.HandleError(caja == null,
                        Errors.TESORERIA_EstacionDetrabajoSinCaja);

                    // Any error recorded so far stops the creation path. The model is then
                    // returned with only its validation messages.
                    if (!docModel.EstadoValidar.TieneInconsistencias)
                    {
                        // The definition is chosen by the pair of module and customization id from
                        // the request. FirstOrDefault takes the first definition that matches
                        // both.
                        EngineDocDefinition docDef = EngineFuncs.GetDocDefinitions()
                            .FirstOrDefault(x => x.Config.Module == docModel.Module && x.Config.CustomizationID == docModel.CustomizationId);

                        // The chosen definition's Config is filled in before any document is built
                        // from it: HTTP origin, third party (resolved by DocModelTerceroId, so
                        // notes use the base document's contract), interactive processing mode,
                        // commercial-conditions third party, and the loaded third-party entity.
                        docDef.Config.DocumentoHttp = true;
                        docDef.Config.IdTercero = await DocModelTerceroId();
                        docDef.Config.ModoProcesamiento = ModoProcesamiento.Interactivo;
                        docDef.Config.IdTerceroCondicionesComerciales = docModel.IdTerceroCondicionesComerciales;
                        docDef.Config.Tercero = await TerceroFuncs.GetByIdAsync(docDef.Config.IdTercero, dpCx);

                        // When the third party cannot be loaded, a document with an empty header
                        // is built only to carry TERCERO_NoExiste. Its header has no
                        // StrIdDocumento, so the check that follows treats it as a failed creation
                        // and merges its errors into the response.
                        if (docDef.Config.Tercero == null)
                        {
                            tmpDoc = new EngineDocument(docDef.Config, dpCx)
                            {
                                Header = new Merlin_MovimientoDocumentosFacturacion_Enc()
                            };

                            tmpDoc.Header.HandleError(true, Errors.TERCERO_NoExiste,
                                new object[] { $"Identificador: {docDef.Config.IdTercero}" });
                        }
                        else
                        {
                            // The contract id of the third party linked to the logged-in user is
                            // passed to CreateDocument, or zero when the login has no linked third
                            // party.
                            var terceroRelacionado = await TerceroFuncs.GetTerceroByLoginName(dpCx);
                            tmpDoc = await EngineFuncs.CreateDocument(docDef.Config, dpCx,
                                terceroRelacionado == null ? decimal.Zero : terceroRelacionado.NumIdContrato);

                            //si es una nota para afectar, se valida que exista el documento al que afecta
                            if (docDef.Config.Module == Modules.ABH_Facturacion_Notas)
                                await EngineFuncs.SetHeaderValue(tmpDoc, "StrIdDocumentoBaseNota", docModel.IdDocumentoBaseNota);
                        }

                        // An empty document id marks a failed creation. The document-level and
                        // header-level validation states are merged into the model, and a blank
                        // DummieInfo is returned in place of document data.
                        if (tmpDoc == null || string.IsNullOrEmpty(tmpDoc.Header?.StrIdDocumento))
                        {
                            if (tmpDoc != null)
                            {
                                docModel.EstadoValidar.JoinSimple(tmpDoc.EstadoValidar);
                                docModel.EstadoValidar.JoinSimple(tmpDoc.Header.EstadoValidar);
                            }

                            docModel.DummieInfo = new DummieInfo();
                        }
                        else
                        {
                            //si es una nota para afectar, se valida que exista el documento al que afecta
                            if (docModel.Module == Modules.ABH_Facturacion_Notas)
                                await EngineFuncs.SetHeaderValue(tmpDoc, "StrIdDocumentoBaseNota", docModel.IdDocumentoBaseNota);

                            // The auxiliary order header of the new document is sent back with the
                            // model.
                            docModel.EncAux = tmpDoc.HeaderAuxPedidos;

                            #region Nuevo-Cross
                            // The new document's id, full header and a DummieInfo summary are
                            // copied onto the model for the client. IdDocReducido is computed by
                            // EngineFuncs with the argument 14.
                            docModel.IdDoc = tmpDoc.Header.StrIdDocumento;
                            docModel.DocInfo = tmpDoc.Header;
                            docModel.DummieInfo = new DummieInfo
                            {
                                StrIdDocumento = tmpDoc.Header.StrIdDocumento,
                                DatFechaDocumento = tmpDoc.Header.DatFechaDocumento,
                                NumIdtercero = tmpDoc.Header.NumIdContrato,
                                StrNombreUsuario = tmpDoc.Header.Merlin_Contratos.StrNombreUsuario,
                                StrUsuarioGenera = tmpDoc.Header.StrUsuarioGenera,
                                DatFechaGenera = tmpDoc.Header.DatFechaGenera,
                                NombreModulo = tmpDoc.Header.Merlin_Modulos.StrDescripcion,
                                IdDocReducido = EngineFuncs.IdDocReducido(tmpDoc.Header, 14)
                            };
                            // A new document starts with an empty detail list. Any header
                            // validation messages are merged into the response.
                            docModel.Detalle = new ObservableCollection<DocumentoDetalleBase>();
                            docModel.EstadoValidar.JoinSimple(tmpDoc.Header.EstadoValidar);
                            #endregion
                        }

                        // The customer's credit status is computed whether or not the document was
                        // created, as long as the earlier checks passed.
                        docModel.EstadoCartera = await EngineFuncs.ObtenerEstadoCarteraPosAsync(docModel, dpCx);
                    }
                }
                catch (Exception ex)
                {
                    // An exception anywhere above becomes an inconsistency on the model. The model
                    // is still packed and returned below.
                    docModel.EstadoValidar.AddInconsistencia("", "DocsController.NewDocumentoPOS()", ex);
                }

                #region Funciones
                // For credit and debit notes, the third party is the NumIdContrato of the header
                // whose StrIdDocumento equals IdDocumentoBaseNota, queried through the captured
                // dpCx. For every other module it is the PersonId resolved earlier.
                async Task<decimal> DocModelTerceroId()
                {
                    var tmpId = docModel.Module == Modules.ABH_Facturacion_Notas
                        ? await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>(s => s.NumIdContrato)
                            .Where<Merlin_MovimientoDocumentosFacturacion_Enc>(x => x.StrIdDocumento == docModel.IdDocumentoBaseNota)
                            .FirstOrDefaultAsync<decimal>()
                        : docModel.PersonId;

                    return tmpId;
                }
                #endregion

                // The whole model travels back together with its accumulated validation state.
                return ResultPack.Pack(docModel, docModel.EstadoValidar);
            }
        }

        /// <summary>
        /// Creates or reuses a document for a location (a table), but only after a lock on that
        /// location has been obtained.
        /// </summary>
        [HttpPost, Route("NewPedidoUbicacion")]
        public async Task<string> NewPedidoUbicacion([FromBody] string genericModel)
        {
            DocModel docModel =
                Zipper.FromZJson<DocModel>(genericModel);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(docModel.Creds))
            {
                EstadoProceso estado = new();
                try
                {
                    // Loads the location by id. Its NumIdTercero serves as the default customer.
                    Merlin_BR_Mesas ubic = await UbicacionFuncs.GetUbicacionByIdAsync(docModel.IdUbicacion, false, dpCx);

                    // Nothing is created unless GetLockAsync returns true. Without the lock, the
                    // model goes back unchanged apart from whatever GetLockAsync recorded on it.
                    if (await ubic.GetLockAsync(docModel, dpCx))
                    {
                        // A zero PersonId falls back to the third party assigned to the location.
                        docModel.PersonId = docModel.PersonId == decimal.Zero ? ubic.NumIdTercero : docModel.PersonId;
                        // NewOrDummieDocument opens its own context from the same credentials. It
                        // fills docModel.DocInfo, which the next line reads.
                        await NewOrDummieDocument(docModel);

                        // Links the created or reused document id to the location.
                        await UbicacionFuncs.AddDocument(docModel.IdUbicacion, docModel.DocInfo.StrIdDocumento, dpCx);
                    }
                }
                catch (Exception ex)
                {
                    docModel.EstadoValidar.AddInconsistencia("", "DocsController.NewDocUbicacionAsync()", ex);
                }
                // Prefers the header's validation state when a header was loaded, and otherwise
                // uses the model's own state, where CrearCargarElDocumento records exceptions.
                return ResultPack.Pack(docModel, docModel.DocInfo?.EstadoValidar ?? docModel.EstadoValidar);
            }
        }
        #region NewDocument

        /// <summary>NewDocAsync</summary>
        [HttpPost, Route("NewDocAsync")]
        public async Task<string> NewDocAsync([FromBody] string model)
        {
            // Has no try block of its own. Exceptions during load or creation are caught in
            // CrearCargarElDocumento and recorded on docModel.
            DocModel docModel =
                Zipper.FromZJson<DocModel>(model);

            // Fills docModel.DocInfo, IdDoc, EncAux and Detalle as side effects, and caches the
            // document on success.
            await NewOrDummieDocument(docModel);

            // Same choice of validation state as in NewPedidoUbicacion.
            return ResultPack.Pack(docModel, docModel.DocInfo?.EstadoValidar ?? docModel.EstadoValidar);
        }

        /// <summary>
        /// Reuses an unconfirmed (dummie) document already tied to the requested location, or
        /// creates a new one. Either way the model is filled from the resulting EngineDocument,
        /// which is returned to the caller.
        /// </summary>
        private static async Task<EngineDocument> CrearCargarElDocumento(DocModel docModel, DapperContext dpCx,
            SystemUser user, EngineDocDefinition docDef, int? intIdMesa = null)
        {
            try
            {
                // Lists the dummie documents that exist for this document definition.
                var dummies = await EngineFuncs.GetDocumentosDummie(docDef.Config, dpCx);

                // Matches on IdUbicacion and takes the first such dummie. When several documents
                // share a location, only that first one is reused.
                var existeDummie = dummies.FirstOrDefault(x => x.IdUbicacion == docModel.IdUbicacion);

                // A reused dummie is loaded in interactive mode. A new document is created with
                // the system user's third party and the table id.
                EngineDocument tmpDoc = existeDummie != null
                    ? await EngineFuncs.LoadDocument(existeDummie.StrIdDocumento, ModoProcesamiento.Interactivo, dpCx, null, false)
                    : await EngineFuncs.CreateDocument(docDef.Config, dpCx, (decimal?)user.IdTercero, intIdMesa);

                docModel.EncAux = tmpDoc.HeaderAuxPedidos;

                #region Nuevo-Cross
                docModel.IdDoc = tmpDoc.Header.StrIdDocumento;

                docModel.Detalle = new ObservableCollection<DocumentoDetalleBase>();

                // A null Detail is treated as an empty list, so a new document yields an empty
                // Detalle.
                AsyncObservableCollection<MovimientoBase> tmpDetail = tmpDoc.Detail ??
                                            new AsyncObservableCollection<MovimientoBase>();

                // Each engine movement is converted into the client-side detail shape, using the
                // document's totals.
                foreach (MovimientoBase mov in tmpDetail)
                {
                    docModel.Detalle.Add(
                        await EngineFuncs.GetDocumentoDetalleBaseFromMovimientoBase(mov, tmpDoc.Totals, dpCx));
                }

                docModel.DocInfo = tmpDoc.Header;
                // Tells the client whether the returned document is still a dummie.
                docModel.DocInfo.EsDummie = await EngineFuncs.DocEsDummieAsync(tmpDoc);
                #endregion

                return tmpDoc;
            }
            catch (Exception ex)
            {
                // The failure is recorded on the model, and null is returned so the caller skips
                // caching.
                docModel.EstadoValidar.AddInconsistencia("", "", ex);
            }

            return null;
        }

        /// <summary>
        /// Ties together definition lookup, document load or creation, and caching for the create
        /// endpoints.
        /// </summary>
        private static async Task NewOrDummieDocument(DocModel docModel)
        {
            // A context separate from any the caller may hold. It is disposed when this method
            // returns.
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(docModel.Creds))
            {
                // The system user's IdTercero becomes the creator third party when a new document
                // has to be made.
                SystemUser user =
                    await TerceroFuncs.GetSystemUserInfo(dpCx);

                // The definition is picked by module and customization id, as in NewDocumentoPOS.
                EngineDocDefinition docDef =
                    EngineFuncs.GetDocDefinitions()
                        .FirstOrDefault(x => x.Config.Module == docModel.Module &&
                                             x.Config.CustomizationID == docModel.CustomizationId);

                // PersonId becomes the document's third party. The processing mode is forced to
                // interactive.
                docDef.Config.IdTercero = docModel.PersonId;
                docDef.Config.ModoProcesamiento = ModoProcesamiento.Interactivo;

                // IdUbicacion is passed as the table id for a newly created document.
                EngineDocument doc = await CrearCargarElDocumento(docModel, dpCx,
                    user, docDef, docModel.IdUbicacion);

                // Only a document whose header has no inconsistencies is marked as coming from the
                // POS and put in the cache. The item and confirm endpoints can then find it by id.
                if (doc != null && !doc.Header.EstadoValidar.TieneInconsistencias)
                {
                    doc.RequestSource = RequestSource.DesdePos;
                    Cache.AddDocToCache(doc);
                }
            }
        }
        #endregion NewDocument
        #region AddItem
        /// <summary>AddItemToDoc</summary>
        [HttpPost, Route("AddItemToPedidoAbhDocument")]
        public async Task<string> AddItemToPedidoAbhDocument
            ([FromBody] string model)
        {
            // DetalleBase carries both the target document id and the transaction id that selects
            // between add and modify.
            ItemModel item =
                Zipper.FromZJson<ItemModel>(model);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(item.Creds))
            {
                EstadoProceso estado = new();
                EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido resSOA = new();

                try
                {
                    //AGREGA ITEM A DOCUMENTO
                    if (item.DetalleBase.NumIdTransaccion == decimal.Zero)
                    {
                        // A transaction id of zero means a new line. The cached document receives
                        // the item through AddItemToDoc.
                        EngineDocument doc =
                            await Cache.GetDocFromCache(item.DetalleBase.StrIdDocumento, dpCx);

                        MovimientoBase
                            movimientoBase = await EngineFuncs.AddItemToDoc(doc, item, dpCx);

                        // On success, the line is re-read from the order detail view by document
                        // and transaction id, and its production order detail is attached. On
                        // failure, the movement's errors are copied into the response object.
                        if (!movimientoBase.EstadoValidar.TieneInconsistencias)
                        {
                            resSOA = (await EngineFuncs.GetDetallePedidoByIdDocAsync(movimientoBase.StrIdDocumento,
                                movimientoBase.NumIdTransaccion, dpCx)).FirstOrDefault();

                            var detalleProd = await GrupoUbicacionFuncs.GetDetalleProduccionPedidoAsync(movimientoBase.StrIdDocumento,
                                movimientoBase.IdProduccion, dpCx);

                            resSOA.EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion = detalleProd;
                        }
                        else resSOA.EstadoValidar.JoinSimple(movimientoBase);
                    }
                    else //MODIFICA ITEM EN DOCUMENTO
                    {
                        // A non-zero transaction id names an existing line. Only its quantity is
                        // changed, to DetalleBase.NumCantidad.
                        EngineDocument doc =
                            await Cache.GetDocFromCache(item.DetalleBase.StrIdDocumento, dpCx);

                        MovimientoBase movimientoBase =
                            doc.Detail.FirstOrDefault(x => x.NumIdTransaccion == item.DetalleBase.NumIdTransaccion);

                        // ModificarCantidad records any rejection on the movement's EstadoValidar,
                        // which the next check reads.
                        await EngineFuncs.ModificarCantidad(doc, movimientoBase,
                            item.DetalleBase.NumCantidad);

                        // Same reload of the view row and production detail as in the add branch.
                        if (!movimientoBase.EstadoValidar.TieneInconsistencias)
                        {
                            resSOA = (await EngineFuncs.GetDetallePedidoByIdDocAsync(movimientoBase.StrIdDocumento,
                                movimientoBase.NumIdTransaccion, dpCx)).FirstOrDefault();

                            var detalleProd = await GrupoUbicacionFuncs.GetDetalleProduccionPedidoAsync(movimientoBase.StrIdDocumento,
                                movimientoBase.IdProduccion, dpCx);

                            resSOA.EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion = detalleProd;
                        }
                        else resSOA.EstadoValidar.JoinSimple(movimientoBase);
                    }
                }
                catch (Exception ex)
                {
                    // resSOA can be null here when the view query returned no row. It is recreated
                    // so the exception can be recorded on it.
                    resSOA ??= new();
                    resSOA.EstadoValidar.AddInconsistencia("",
                        "SvcName.AddItemToPedidoAbhDocument(" + ex.StackTrace + ")", ex);
                }
                // Errors travel inside resSOA.EstadoValidar. The estado passed alongside it is
                // filled nowhere in this method.
                return ResultPack.Pack(resSOA, estado);
            }
        }

        [HttpPost, Route("AddItemToDocument")]
        public async Task<string> AddItemToDocument
            ([FromBody] string model)
        {
            // Always adds a new line. Unlike AddItemToPedidoAbhDocument, it does not look at
            // NumIdTransaccion.
            ItemModel item =
                Zipper.FromZJson<ItemModel>(model);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(item.Creds))
            {
                EstadoProceso estado = new();
                DocumentoDetalleBase detalleBase;

                try
                {
                    //AGREGA ITEM A DOCUMENTO
                    EngineDocument doc =
                        await Cache.GetDocFromCache(item.DetalleBase.StrIdDocumento, dpCx);

                    MovimientoBase
                        movimientoBase = await EngineFuncs.AddItemToDoc(doc, item, dpCx);

                    // The new line is converted to its client shape, and the document's current
                    // totals are attached so the client can refresh its totals display.
                    detalleBase = await EngineFuncs.GetDocumentoDetalleBaseFromMovimientoBase(movimientoBase, doc.Totals, dpCx);
                    detalleBase.Totales = doc.Totals;

                    // Copies the movement's validation messages into the response state.
                    estado.JoinSimple(movimientoBase);


                }
                catch (Exception ex)
                {
                    // On an exception, an empty detail is returned so the statement after the
                    // catch still has an object.
                    detalleBase = new DocumentoDetalleBase();
                    estado.AddInconsistencia("", "DocsController.AddItemToDocument()", ex);
                }

                // The same state is placed both on the detail and alongside it in the pack, so the
                // client can read it from either place.
                detalleBase.EstadoValidar.JoinSimple(estado);
                return ResultPack.Pack(detalleBase, estado);
            }
        }
        #endregion Additems
        #region AlterItem
        /// <summary>
        /// Modifica la cantidad de un item.
        /// </summary>
        [HttpPost, Route("AlterItemQuantityFromDoc")]
        public async Task<string> AlterItemQuantityFromDoc([FromBody] string genericModel)
        {
            // Reuses generic parameter keys for their values: IdComprobanteDestino carries the
            // transaction id, IdDestinoPuntero the new quantity, and IdDocumentoDestino the
            // document id.
            ApiGenericModel model =
                Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                //variables por parámetro
                decimal idTransaccion = model.Get<decimal>(ApiParm.IdComprobanteDestino);
                decimal cantidad = model.Get<decimal>(ApiParm.IdDestinoPuntero);
                string idDocumento = model.Get<string>(ApiParm.IdDocumentoDestino);

                EstadoProceso estado = new();
                DocumentoDetalleBase detalle = null;

                try
                {
                    EngineDocument doc = await Cache.GetDocFromCache(idDocumento, dpCx);
                    // Marks the cached document as being edited from the POS before the engine
                    // call.
                    doc.RequestSource = RequestSource.DesdePos;

                    MovimientoBase movimientoBase = doc.Detail.Where(x => x.NumIdTransaccion == idTransaccion).FirstOrDefault();
                    // A missing transaction adds DOCUMENTO_TransaccionNoExiste to the state.
                    estado.HandleError(movimientoBase == null, Errors.DOCUMENTO_TransaccionNoExiste);

                    if (movimientoBase != null)
                    {
                        // ModificarCantidad works on the cached document, and the returned detail
                        // reflects the updated line.
                        await EngineFuncs.ModificarCantidad(doc, movimientoBase, cantidad);
                        detalle = await EngineFuncs.GetDocumentoDetalleBaseFromMovimientoBase(movimientoBase, doc.Totals, dpCx);
                        estado.JoinSimple(movimientoBase);
                    }

                    detalle.Totales = doc.Totals;
                }
                catch (Exception ex)
                {
                    // Any failure, including one from the totals assignment, is reported here.
                    // detalle may then be null in the response.
                    estado.AddInconsistencia("", "Docs.AlterItemQuantityFromDoc()", ex);
                }

                return ResultPack.Pack(detalle, estado);
            }
        }

        /// <summary>AlterDoc</summary>
        [HttpPost, Route("AlterItemFromDoc")]
        public async Task<string> AlterItemFromDoc([FromBody] string itemModel)
        {
            // NombreCampoQueCambia names the single detail property that the client edited.
            ItemModel item =
                Zipper.FromZJson<ItemModel>(itemModel);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(item.Creds))
            {
                DocumentoDetalleBase detalle = new();
                EstadoProceso estado = new();
                try
                {
                    EngineDocument doc =
                        await Cache.GetDocFromCache(item.DetalleBase.StrIdDocumento, dpCx);

                    if (doc != null)
                    {
                        doc.RequestSource = RequestSource.DesdePos;

                        MovimientoBase
                            mov = doc.Detail.FirstOrDefault(x =>
                                x.NumIdTransaccion == item.DetalleBase.NumIdTransaccion);

                        // Reads the new value from DetalleBase by that property name, using
                        // reflection, and applies it to the matching engine movement through
                        // SetDetailValue.
                        await EngineFuncs.SetDetailValue(doc, mov, item.NombreCampoQueCambia,
                            Funcs.GetValueByPropertyName(item.DetalleBase, item.NombreCampoQueCambia));

                        // The client detail is built from the changed movement, and the document
                        // is then retotalized in interactive mode.
                        detalle = await EngineFuncs.GetDocumentoDetalleBaseFromMovimientoBase(mov, doc.Totals, dpCx);
                        detalle.Totales = doc.Totals;

                        await EngineFuncs.TotalizarDocumentoInteractivo(doc);
                        estado.JoinSimple(mov);
                    }
                    else
                    {
                        // A document missing from the cache is reported with the description of
                        // DOCUMENTO_DocumentoNoExiste.
                        estado.AddInconsistencia("", Errors.DOCUMENTO_DocumentoNoExiste.Descripcion);
                    }
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "DocsController.AlterItem()", ex);
                }

                return ResultPack.Pack(detalle, estado);
            }
        }

        /// <summary>AlterDocHeaderField</summary>
        [HttpPost, Route("AlterDocHeaderField")]
        public async Task<string> AlterDocHeaderField([FromBody] string genericModel)
        {
            ApiGenericModel model =
                Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                // The client sends a whole header object under IdDocumentoDestino. Its
                // StrIdDocumento finds the cached document, and fieldName names the header field
                // whose value is taken from it.
                Merlin_MovimientoDocumentosFacturacion_Enc referenceHEader =
                    model.GetObject<Merlin_MovimientoDocumentosFacturacion_Enc>
                        (ApiParm.IdDocumentoDestino);

                string fieldName = model.Get<string>(ApiParm.ColNombreCampoQuePropaga);

                EstadoProceso estado = new();
                DocModel docModel = new();

                try
                {
                    EngineDocument doc =
                        await Cache.GetDocFromCache(referenceHEader.StrIdDocumento, dpCx);

                    // SetHeaderValueWithHeaderReference applies that field from the reference
                    // header to the cached document's header.
                    await EngineFuncs.SetHeaderValueWithHeaderReference(doc, fieldName, referenceHEader);

                    // Returns the updated header and totals. Errors go only on
                    // docModel.EstadoValidar; the local estado is not used for them.
                    docModel.DocInfo = doc.Header;
                    docModel.Totales = doc.Totals;
                }
                catch (Exception ex)
                {
                    docModel.EstadoValidar.AddInconsistencia("", "SvcName.AlterDocHeaderField()", ex);
                }
                return ResultPack.Pack(docModel, docModel.EstadoValidar);
            }
        }

        #endregion AlterItem
        #region DeleteItem
        [HttpPost, Route("DeleteItemFromDoc")]
        public async Task<string> DeleteItemFromDoc([FromBody] string itemModel)
        {
            ItemModel item =
                Zipper.FromZJson<ItemModel>(itemModel);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(item.Creds))
            {
                // Defaults to false, so any exception reports that nothing was deleted.
                bool resultado = false;
                EstadoProceso estado = new();
                try
                {
                    EngineDocument doc =
                        await Cache.GetDocFromCache(item.DetalleBase.StrIdDocumento, dpCx);
                    doc.RequestSource = RequestSource.DesdePos;

                    MovimientoBase
                        mov = doc.Detail.FirstOrDefault(x =>
                            x.NumIdTransaccion == item.DetalleBase.NumIdTransaccion);

                    // The engine decides whether the line may be deleted. Only when it returns
                    // true is the movement taken out of Detail and the document retotalized.
                    resultado = await EngineFuncs.EliminarDetalleFromDoc(doc, mov);

                    if (resultado)
                    {
                        doc.Detail.Remove(mov);
                        await EngineFuncs.TotalizarDocumentoInteractivo(doc);
                    }
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "DocsController.DeleteItemFromDoc()", ex);
                }
                return ResultPack.Pack(resultado, estado);
            }
        }

        [HttpPost, Route("DeleteItemFromDocTotals")]
        public async Task<string> DeleteItemFromDocTotals([FromBody] string itemModel)
        {
            ItemModel item =
                Zipper.FromZJson<ItemModel>(itemModel);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(item.Creds))
            {
                // Starts as empty totals and is replaced by the document's totals only after a
                // successful delete.
                EngineTotals resultado = new EngineTotals();
                EstadoProceso estado = new();
                try
                {
                    EngineDocument doc =
                        await Cache.GetDocFromCache(item.DetalleBase.StrIdDocumento, dpCx);
                    doc.RequestSource = RequestSource.DesdePos;

                    MovimientoBase
                        mov = doc.Detail.FirstOrDefault(x =>
                            x.NumIdTransaccion == item.DetalleBase.NumIdTransaccion);

                    // Same delete-and-retotalize sequence as DeleteItemFromDoc, but the result
                    // sent back is the new totals.
                    var eliminado = await EngineFuncs.EliminarDetalleFromDoc(doc, mov);

                    if (eliminado)
                    {
                        doc.Detail.Remove(mov);
                        await EngineFuncs.TotalizarDocumentoInteractivo(doc);
                        resultado = doc.Totals;
                    }

                    // A refused delete is recorded on the totals object itself, so the client
                    // finds it there and not in estado.
                    resultado.HandleError(!eliminado, Errors.GENERAL_NoSePudoEliminarElItem);

                }
                catch (Exception ex)
                {
                    // estado only carries exceptions in this method.
                    estado.AddInconsistencia("", "DocsController.DeleteItemFromDoc()", ex);
                }
                return ResultPack.Pack(resultado, estado);
            }
        }
        #endregion DeleteItem


        #region Documentos
        [HttpPost, Route("LoadDocument")]
        public async Task<string> LoadDocument([FromBody] string svcModel)
        {
            DocModel model =
                Zipper.FromZJson<DocModel>(svcModel);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                DocModel docModel = null;
                EstadoProceso estado = new EstadoProceso();
                try
                {
                    // Builds the model through GetDocModelByIdAsync from the requested id. The
                    // validation state of the loaded model is merged into the response.
                    docModel =
                        await EngineFuncs.GetDocModelByIdAsync(model.IdDoc, dpCx);

                    estado.JoinSimple(docModel.EstadoValidar);
                }

                catch (Exception ex)
                {
                    // On an exception, docModel stays null and only the error is returned.
                    estado.AddInconsistencia("", "DocsController.LoadDocument()", ex);
                }

                return ResultPack.Pack(docModel, estado);
            }
        }

        [HttpPost, Route("ConfirmarPedidoAbh")]
        public async Task<string> ConfirmarPedidoAbh([FromBody] string model)
        {
            DocModel docModel =
                Zipper.FromZJson<DocModel>(model);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(docModel.Creds))
            {
                InfoUbicacion infoUbica = null;
                EstadoProceso estadoRespuesta = new();
                try
                {
                    // The location is read before confirmation so that its type is known for the
                    // printing decision below.
                    Merlin_BR_Mesas ubicacion = await UbicacionFuncs.GetUbicacionInfo(docModel.IdUbicacion, dpCx, false);

                    // Confirms the order for the location in the model. The returned InfoUbicacion
                    // carries the result and its validation.
                    infoUbica = await EngineFuncs.ConfirmarPedidoAbhAsync(docModel, dpCx);

                    if (infoUbica?.EstadoValidar != null)
                        estadoRespuesta.JoinSimple(infoUbica.EstadoValidar);

                    // The kitchen ticket (comanda) is printed by this caller only when
                    // confirmation was valid and the location's type requires caller-side
                    // printing. The print status is merged into the response.
                    if (infoUbica?.EstadoValidar != null && infoUbica.EstadoValidar.IsValid &&
                        EngineFuncs.RequiresCallerComandaPrintAfterConfirm(ubicacion.Merlin_BR_Ubicaciones.StrTipoubicacion))
                    {
                        EstadoProceso printEstado = await EngineFuncs.GenerarComandaAsync(docModel.IdDoc,
                            (PrintVersionOptions)docModel.PrintVersionOption, dpCx, ComandaPrintDispatch.Caller);

                        estadoRespuesta.JoinSimple(printEstado);
                    }
                }
                catch (Exception ex)
                {
                    // A fresh state is used here, so messages already merged into estadoRespuesta
                    // are not returned with the exception.
                    EstadoProceso estado = new();
                    estado.AddInconsistencia("", "DocsController.ConfirmarPedidoAbh()", ex);
                    return ResultPack.Pack(infoUbica, estado);
                }

                return ResultPack.Pack(infoUbica, estadoRespuesta);
            }
        }

        [HttpPost, Route("ConfirmarDocPos")]
        public async Task<string> ConfirmarDocPos([FromBody] string genericModel)
        {
            ApiGenericModel model = Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                InfoUbicacion infoDocumento = null;
                EstadoProceso estado = new EstadoProceso();
                // The document model is read from under ColNombreCampoQuePropaga, outside the try
                // block, before anything else runs.
                DocModel docModel = model.GetObject<DocModel>(ApiParm.ColNombreCampoQuePropaga);

                try
                {
                    // Opens a profiling step for the POS generation. When an exception is thrown,
                    // the step completion and report are skipped.
                    var stepId = StepProfiler.Step(Log.Logger, "Iniciando Docs.ConfirmarDocPos(" + docModel.IdDoc + ")");
                    
                    // GenerarDocumentoPOS produces the final POS document and returns its location
                    // and document information.
                    infoDocumento = await EngineFuncs.GenerarDocumentoPOS(
                        docModel,
                        dpCx);

                    StepProfiler.CompleteStep(stepId);
                    StepProfiler.WriteStepProfilingReport(Log.Logger, "Docs.ConfirmarDocPos()");
                }
                catch (Exception ex)
                {
                    // The exception is recorded on the model and also written to the Serilog log.
                    docModel.EstadoValidar.AddInconsistencia("", "Docs.ConfirmarDocPos()", ex);
                    Serilog.Log.Error(ex, "Error confirmando documento POS");
                }

                // The response state is the model's own EstadoValidar, so GenerarDocumentoPOS
                // messages reach the client only if it records them there.
                return ResultPack.Pack(infoDocumento, docModel.EstadoValidar);
            }
        }

        [HttpPost, Route("ConfirmDoc")]
        public async Task<string> ConfirmDoc([FromBody] string model)
        {
            DocModel docModel =
                Zipper.FromZJson<DocModel>(model);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(docModel.Creds))
            {
                string idDocFinal = null;
                EstadoProceso estado = new EstadoProceso();
                try
                {
                    // The document must already be in the cache under the request's IdDoc.
                    EngineDocument doc = await Cache.GetDocFromCache(docModel.IdDoc, dpCx);

                    // Confirms the cached document. The false argument is passed through to
                    // ConfirmarDocumento.
                    await EngineFuncs.ConfirmarDocumento(doc, false);
                    // Join, not JoinSimple, merges the header's validation state into the
                    // response.
                    estado.Join(doc.Header);

                    // The id is read from the header after confirmation, and that value is what
                    // the client receives.
                    idDocFinal = doc.Header.StrIdDocumento;
                    // The cache entry is removed under the request id. If confirmation throws, the
                    // entry stays in the cache.
                    Cache.RemoveDocFromCache(docModel.IdDoc, dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "DocsController.ConfirmarDocumento()", ex);
                }

                return ResultPack.Pack(idDocFinal, estado);
            }
        }

        [HttpPost, Route("CancelDoc")]
        public async Task<string> CancelDoc([FromBody] string model)
        {
            DocModel docModel =
                Zipper.FromZJson<DocModel>(model);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(docModel.Creds))
            {
                bool returnName = false;
                EstadoProceso estado = new();

                try
                {
                    // Cancels the cached document and then drops it from the cache. The true
                    // result is set only when both steps finish.
                    EngineDocument doc = await Cache.GetDocFromCache(docModel.IdDoc, dpCx);
                    await EngineFuncs.CancelarDocumento(doc);

                    Cache.RemoveDocFromCache(docModel.IdDoc, dpCx);
                    returnName = true;
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.CancelDoc()", ex);
                }
                return ResultPack.Pack(returnName, estado);
            }
        }

        [HttpPost, Route("ProcesarDetalleReserva")]
        public async Task<string> ProcesarDetalleReserva([FromBody] string model)
        {
            DetalleReservaModel reservaModel =
                Zipper.FromZJson<DetalleReservaModel>(model);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(reservaModel.Creds))
            {
                EstadoProceso estado = new();
                // Saves the reservation detail, stores the returned id on the reservation, and
                // sends the reservation back with that id.
                try
                {
                    //CREACION MOVIMIENTOS
                    reservaModel.Reserva.Id = await EngineFuncs.SaveReservaItemDetail(reservaModel.Reserva, dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "DocsController.ProcesarDetalleReserva()", ex);
                }

                return ResultPack.Pack(reservaModel.Reserva, estado);
            }
        }

        [HttpPost, Route("ActualizarEncabezadoAuxiliar")]
        public async Task<string> ActualizarEncabezadoAuxiliar([FromBody] string model)
        {
            EncAuxModel auxModel =
                Zipper.FromZJson<EncAuxModel>(model);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(auxModel.Creds))
            {
                Merlin_MovimientoDocumentos_Pedidos_Enc returnName = null;
                EstadoProceso estado = new EstadoProceso();
                try
                {
                    // Requires the document to be in the cache before writing its auxiliary
                    // header.
                    EngineDocument doc =
                        await Cache.GetDocFromCache(auxModel.IdDoc, dpCx);

                    // When the document is not cached, the action returns null instead of a packed
                    // result.
                    if (doc == null) return null;
                    // The auxiliary header from the request is written straight to the database
                    // through dpCx.UpdateAsync.
                    await dpCx.UpdateAsync(auxModel.EncAux);

                    // The cache entry is dropped, so the cached copy no longer holds the old
                    // auxiliary header.
                    Cache.RemoveDocFromCache(doc.Header.StrIdDocumento, dpCx);

                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "DocsController.UpdateAuxHeader()", ex);
                }

                // returnName is never assigned, so the response carries only the state.
                return ResultPack.Pack(returnName, estado);
            }
        }

        [HttpPost, Route("ConfirmarReserva")]
        public async Task<string> ConfirmarReserva([FromBody] string model)
        {
            DocModel docModel =
                Zipper.FromZJson<DocModel>(model);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(docModel.Creds))
            {
                // Not wrapped in try/catch: exceptions from ConfirmarReserva propagate out of the
                // action.
                await EngineFuncs.ConfirmarReserva(docModel, dpCx);
                return ResultPack.Pack(docModel, docModel.EstadoValidar);
            }
        }

        [HttpPost, Route("GetReservasNoFacturadasByTercero")]
        public async Task<string> GetReservasNoFacturadasByTercero([FromBody] string model)
        {
            DocModel docModel =
                Zipper.FromZJson<DocModel>(model);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(docModel.Creds))
            {
                List<DocModel> Reservas = null;
                EstadoProceso estado = new EstadoProceso();
                try
                {
                    // Lists reservations of PersonId that are still pending. On an exception the
                    // list stays null.
                    Reservas = await UbicacionFuncs.GetReservasPendientesByTerceroIdAsync(docModel.PersonId, dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "DocsController.GetReservasNoFacturadasByTercero()", ex);
                }

                return ResultPack.Pack(Reservas, estado);
            }
        }
        #endregion Docs
        #region Descuentos
        [HttpPost, Route("AplicarObsequio")]
        public async Task<string> AplicarObsequio([FromBody] string genericModel)
        {
            ApiGenericModel model =
                Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                DocumentoDetalleBase detalleBase = null;
                EstadoProceso estado = new();

                try
                {
                    // The document id comes under IdDocumentoDestino, the transaction id under
                    // IdComprobanteDestino, and the gift quantity or value under IdDestinoPuntero.
                    EngineDocument doc =
                        await Cache.GetDocFromCache(
                            model.Get<string>(ApiParm.IdDocumentoDestino), dpCx);

                    // A missing document or line produces a null detail with no error recorded.
                    if (doc != null)
                    {
                        MovimientoBase
                            det = doc.Detail.FirstOrDefault(x =>
                                x.NumIdTransaccion == model.Get<decimal>(ApiParm.IdComprobanteDestino));

                        if (det != null)
                        {
                            // Applies the gift to that line, then returns the line in client form
                            // with the document totals.
                            await EngineFuncs.ModificarObsequio(doc, det,
                                model.Get<decimal>(ApiParm.IdDestinoPuntero));

                            detalleBase =
                                await EngineFuncs.GetDocumentoDetalleBaseFromMovimientoBase(det, doc.Totals, dpCx);
                        }
                    }
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "DocsController.AplicarObsequio()", ex);
                }
                return ResultPack.Pack(detalleBase, estado);
            }
        }

        [HttpPost, Route("AplicarDescuento")]
        public async Task<string> AplicarDescuento([FromBody] string genericModel)
        {
            ApiGenericModel model =
                Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                var detallesBase = new List<DocumentoDetalleBase>();
                EstadoProceso estado = new();

                try
                {
                    EngineDocument doc =
                        await Cache.GetDocFromCache(
                            model.Get<string>(ApiParm.IdDocumentoDestino), dpCx);

                    // The discount percentage comes under GridNameXZoomDetail, and the list of
                    // transaction ids under Zoom_NombreColumnaBase.
                    decimal porcentaje = model.Get<decimal>(ApiParm.GridNameXZoomDetail);

                    foreach (var item in
                        model.GetObject<List<decimal>>(ApiParm.Zoom_NombreColumnaBase))
                    {
                        if (doc != null)
                        {
                            MovimientoBase det = doc.Detail.FirstOrDefault(x => x.NumIdTransaccion == item);
                            if (det != null)
                            {
                                await EngineFuncs.ModificarPorcentajeDescuento(doc, det, porcentaje);
                                detallesBase.Add(await EngineFuncs
                                    .GetDocumentoDetalleBaseFromMovimientoBase(det, doc.Totals, dpCx));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "DocsController.AplicarDescuento()", ex);
                }
                return ResultPack.Pack(detallesBase, estado);
            }
        }
        #endregion Descuentos
        #region GetDummies

        [HttpPost, Route("GetDummies")]
        public async Task<string> GetDummies([FromBody] string genericModel)
        {
            ApiGenericModel model =
                Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                List<DummieInfo> dummies = null;
                EstadoProceso estado = new();

                try
                {
                    Modules modulo = (Modules)model.Get<int>(ApiParm.GridPrintType);
                    bool todos = model.Get<bool>(ApiParm.CellCurrentValue);

                    // Returns the dummie documents for the module as DummieInfo summaries.
                    dummies = await EngineFuncs.GetDummiesByEstacionAsync(modulo, todos, dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.GetDummies()", ex);
                }
                return ResultPack.Pack(dummies, estado);
            }
        }

        [HttpPost, Route("GetDocumentosPosSinRecaudar")]
        public async Task<string> GetDocumentosPosSinRecaudar([FromBody] string genericModel)
        {
            ApiGenericModel model =
                Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                List<DummieInfo> porRecaudar = null;
                EstadoProceso estado = new();

                try
                {
                    bool todos = model.Get<bool>(ApiParm.CellCurrentValue);

                    // Starts with the POS invoices not yet collected.
                    porRecaudar = await EngineFuncs.FacturasPosSinRecaudar(todos, dpCx);

                    // When the DNA element ProgIt_Pos_Mobile_herramientas_compleme is active,
                    // unconfirmed Restaurante documents are appended to the same list.
                    if ((await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.ProgIt_Pos_Mobile_herramientas_compleme, dpCx)).State)
                        porRecaudar.AddRange(await EngineFuncs.DocsSinConfirmarByModuleAsync(todos, Modules.Restaurante, dpCx));
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.GetDocumentosPosSinRecaudar()", ex);
                }
                return ResultPack.Pack(porRecaudar, estado);
            }
        }
        #endregion GetDummies
        [HttpPost, Route("GetIdPagoElectronico")]
        public async Task<string> GetIdPagoElectronico([FromBody] string genericModel)
        {
            ApiGenericModel model =
                Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                // Validable collects both the errors that GetIdTransaccionElectronica records and
                // any exception, and its state is what the client receives.
                Validable validable = new Validable();
                string idPagoElectronico = null;

                try
                {
                    string parm = model.Get<string>(ApiParm.IdDocumentoDestino);

                    // The parameter under IdDocumentoDestino is passed to
                    // GetIdTransaccionElectronica, which returns the electronic payment id.
                    idPagoElectronico = await EngineFuncs.GetIdTransaccionElectronica(validable, parm, dpCx);
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "Docs.GetIdPagoElectronico()", ex);
                }
                return ResultPack.Pack(idPagoElectronico, validable.EstadoValidar);
            }
        }

        [HttpPost, Route("GetStats")]
        public string GetStats([FromBody] string genericModel)
        {
            // Packs the current statistics and then replaces them with an empty group. Each call
            // therefore returns what accumulated since the previous call; the body is ignored.
            var res = ResultPack.Pack(MySettings.Stats, new EstadoProceso());
            MySettings.Stats = new CodeStatsGrouop();
            return res;
        }

        [HttpPost, Route("AjustarTerceroPOS")]
        public async Task<string> AjustarTerceroPOS([FromBody] string genericModel)
        {
            ApiGenericModel model =
                Zipper.FromZJson<ApiGenericModel>(genericModel);

            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                DocModel docModel = null;
                EstadoProceso estado = new();

                try
                {
                    // Reads the DocModel from the generic model without a parameter key. Its IdDoc
                    // and PersonId drive the change.
                    DocModel tmpModel = model.GetObject<DocModel>();

                    EngineDocument doc =
                        await Cache.GetDocFromCache(tmpModel.IdDoc, dpCx);

                    // The model is built from the cached document before the third party changes,
                    // and the fields below are then overwritten with the updated values.
                    docModel = await EngineFuncs.GetDocModelByEngineDocAsync(doc, dpCx);
                    doc.RequestSource = RequestSource.DesdePos;

                    // Changes the invoice's third party. It returns true when the commercial
                    // conditions changed, which tells the client to reload the document.
                    bool recargar = await EngineFuncs.CambiarTerceroFacturaVentaAsync(doc, tmpModel.PersonId, dpCx);

                    docModel.RecargarPorCambioCondicionesComerciales = recargar;
                    docModel.DocInfo = doc.Header;
                    // A null commercial-conditions third party becomes 0.
                    docModel.IdTerceroCondicionesComerciales = doc.Header.IdTerceroCondicionesComerciales.GetValueOrDefault();
                    // Credit status is recomputed for the new third party.
                    docModel.EstadoCartera = await EngineFuncs.ObtenerEstadoCarteraPosAsync(docModel, dpCx);
                    // Header messages go onto docModel.EstadoValidar, while the packed estado
                    // carries only exceptions.
                    docModel.EstadoValidar.JoinSimple(doc.Header);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.AjustarTerceroPOS()", ex);
                }

                return ResultPack.Pack(docModel, estado);
            }
        }
    }
}

/*
 * Exposes document operations for a service that handles orders tied to locations: creating a
 * document, adding, reading and deleting order lines, confirming, voiding and printing, managing
 * conditions and variable production components, and updating diner counts. Most public methods
 * open a database context from the credentials string, delegate to business objects and
 * repositories, gather outcomes into an EstadoProceso, and return the result serialized to JSON
 * with reference loops ignored. Calls that create or read a location's order take a lock through
 * GestorUbicaciones keyed by the guid, and confirming or voiding releases it. The two properties
 * cache default state ids, which VerificarDatosPorDefecto loads before AddItemDocumento builds a
 * line. Most failures are caught and reported inside the returned status rather than thrown.
 */
using AutoMapper;
using Newtonsoft.Json;
using EvvaRex.Apps.Modelos.Base;
using EvvaRex.Apps.Modelos.Transaccional.Extended;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Transaccional;
using Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables = EvvaRex.Modelos.Shared.Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables;
using EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion = EvvaRex.Modelos.Shared.EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using EstadoProceso = EvvaRex.Modelos.Shared.Base.EstadoProceso;
using AppsBase = EvvaRex.Apps.Modelos.Base;
using Shared = EvvaRex.Modelos.Shared;

namespace EvvaRex.Soa.Service
{
    /// <summary>
    /// Keeps state between calls only through the two cached properties; every mapping below goes
    /// through the shared AutoMapperInit.Mapper.
    /// </summary>
    public class Documentos : IDocumentos
    {
        /// <summary>
        /// Filled by VerificarDatosPorDefecto with the id of the first order state whose
        /// BitEstaCerrado flag is set, or the type's default when no such state exists.
        /// </summary>
        public int EstadoCerradoPedido { get; set; }
        /// <summary>
        /// Null until VerificarDatosPorDefecto runs, and that null check is what keeps the lookup
        /// to once per instance; AddItemDocumento copies it into each new line's IntIdEstadoItem.
        /// </summary>
        public short? EstadoItemFacturable { get; set; }

        /// <summary>
        /// The mapper configuration must exist before any method maps statuses or view rows, so
        /// Init runs on every construction.
        /// </summary>
        public Documentos()
        {
            AutoMapperInit.Init();
        }

        /// <summary>
        /// Locks the location if one is given, resolves the third party, creates an in-process
        /// dummy document and attaches it to the location; if attaching fails, the new document is
        /// voided. On a lock failure nothing is created, respuesta stays an empty header, and only
        /// the lock status is returned.
        /// </summary>
        public async Task<string> CrearDocumento(string creds, decimal idTercero, Modules module, int idUbicacion, string guid)
        {
            using (var context = await Infraestructure.GetDb(creds))
            {
                var credentials = Infraestructure.GetUserCredentials(creds);
                // Starts labelled with the location id; on success it is replaced by the attach
                // result and relabelled with the document id.
                var estado = new EstadoProceso(idUbicacion);
                var respuesta = new Merlin_BR_DocumentosMesa_Basico();
                var docGenerado = new Merlin_MovimientoDocumentosFacturacion_Enc();
                var gestorUbicaciones = new GestorUbicaciones(idUbicacion);

                try
                {
                    // The lock gets its own status so its inconsistencies are copied into estado
                    // only when locking fails; with idUbicacion 0 no lock is requested and this
                    // stays clean.
                    var estadoBloquear = new EstadoProceso(idUbicacion);

                    if (idUbicacion != 0)
                    {
                        // Obtenemos el LOCK
                        estadoBloquear.Join(await gestorUbicaciones.GetLock(idUbicacion, guid));
                    }

                    if (estadoBloquear.TieneInconsistencias)
                    {
                        estado.JoinSimple(estadoBloquear);
                    }
                    else
                    {
                        // These settings make the document an in-process dummy; ConfirmarDocumento
                        // later reads EsDummie to decide whether the document still needs formal
                        // confirmation.
                        var docManager = new DocumentsBO(context, ModoDelDocumento.Documentos)
                        {
                            DestinoDelDocumento = DummieDoc.Enproceso,
                            ForzarConservarDummies = true
                        };

                        Merlin_Contratos tercero = null;
                        // An explicit id wins; with id 0, a location document takes the party
                        // attached to the location and a document without a location takes the
                        // system party. Example: idTercero 0 and idUbicacion 12 give the party of
                        // location 12.
                        if (idTercero == 0)
                        {
                            if (idUbicacion != 0)
                            {
                                // Validación: Cuando crea documento por la ubicación, hay que tener seleccionado un tercero
                                tercero = await ABHRepository.GetTerceroAsociadoUbicacionById(idUbicacion);
                            }
                            else
                            {
                                tercero = TercerosRepository.TerceroDelSistema(context);
                            }
                        }
                        else
                        {
                            tercero = await TercerosRepository.GetByIdAsync(idTercero, context);
                        }

                        // The document is created under the caller's user and location; its
                        // StrIdDocumento is the key used for attaching, voiding and the response.
                        docGenerado = await docManager.NewDocumentAsync(module, tercero.NumIdContrato, DummieDoc.Enproceso, string.Empty, null, credentials.Usuario, idUbicacion);
                        // Attaching replaces estado entirely, and its inconsistencies decide below
                        // whether the new document is voided.
                        estado = await gestorUbicaciones.AddDocument(docGenerado.StrIdDocumento, guid);
                        respuesta = new Merlin_BR_DocumentosMesa_Basico()
                        {
                            // No se puede SOLO retornar el valor de docGenerado ya que puede generar errores en el EF al querer guardar a la base de datos. Problemas de Lazy loading
                            StrUsuarioAtiende = docGenerado.StrUsuarioAtiende,
                            DatFechaGenera = docGenerado.DatFechaGenera,
                            StrIdDocumento = docGenerado.StrIdDocumento,
                            NumDocumentonumero = docGenerado.NumDocumentonumero,
                            EsDummie = (Boolean)docGenerado.EsDummie,
                            Confirmado = docGenerado.Confirmado,
                        };

                        // This compensating step voids a document that could not be attached, so
                        // no document is left open without its location. The message includes the
                        // location id, and the void outcome joins the status.
                        if (estado.TieneInconsistencias)
                        {
                            var anularDocument = new AnularDocument();
                            estado.JoinSimple(await anularDocument.AnularDocumentoAsync(docGenerado.StrIdDocumento, string.Format("No se pudo adjuntar el documento a la ubicación ({0}) ", idUbicacion), string.Empty));
                        }

                        // The document id is reported even when the document was just voided, so
                        // the caller can tell which one was affected.
                        estado.ObjetoAnalizado = docGenerado.StrIdDocumento;
                    }
                }
                catch (Exception e)
                {
                    // Exceptions from locking, party lookup or creation all end up here with an
                    // empty title and message; respuesta may then still be the empty default
                    // header.
                    estado.AddInconsistencia("", "", e);
                }

                // The shared-model status is mapped to the Apps model type that respuesta carries
                // before the whole response is serialized.
                respuesta.EstadoValidar = AutoMapperInit.Mapper.Map<AppsBase.EstadoProceso>(estado);
                return JsonConvert.SerializeObject(respuesta, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            }
        }

        /// <summary>
        /// Adds a debit line to a document and returns the stored line with its production detail.
        /// On failure, the line is deleted by transaction id and a placeholder with quantity 0 is
        /// returned; on success, the document is marked unconfirmed and the line is read back.
        /// </summary>
        public async Task<string> AddItemDocumento(string creds, string idDocumento, decimal idTransaccion, decimal idItem, decimal cantidad, bool producido, bool generarOpAlVender)
        {
            using (var context = await Infraestructure.GetDb(creds))
            {
                // Must run before itemdoc is built, because IntIdEstadoItem reads
                // EstadoItemFacturable.
                await VerificarDatosPorDefecto(creds);
                ProduccionBO procesoImprPlatos = null;

                var docHeader = await DocumentsRepository.GetDocHeaderAddItemArgsByIdAsync(idDocumento,context);
                var docManager = new DocumentsBO(context, ModoDelDocumento.Documentos);

                var itemdoc = new Merlin_Movimientos_Pedidos()
                {
                    NumIdTransaccion = idTransaccion,
                    NumIdConcepto = idItem,
                    NumCantidad = cantidad,
                    StrUsuarioGenera = Credentials.usuario,
                    DatFechaGenera = Credentials.FechaServidor,
                    StrIdCr_Db = "D",                 
                    BitGenerarOPAlvender = generarOpAlVender,
                    StrIdDocumento = idDocumento,
                    IntIdEstadoItem = EstadoItemFacturable
                };

                // The non-short-circuit & evaluates both flags but gives the same result as &&:
                // both must be true. Example: producido true and generarOpAlVender false leave the
                // line without warehouse or inventory movement.
                if (producido & generarOpAlVender)
                {
                    procesoImprPlatos = new ProduccionBO(ModoDelDocumento.Documentos, context);
                    // When the production object has no Bodega, the null-conditional leaves the
                    // line's warehouse null.
                    itemdoc.IntIdBodega = procesoImprPlatos.Bodega?.IntIdBodega;
                    itemdoc.IntIdMovimientoInv = procesoImprPlatos.TipoMovimientoInv.IntIdMovimientoInv;
                }

                // The header loaded at the start supplies the document data AddItemPedidos
                // validates the line against.
                var resultado = await docManager.AddItemPedidos(itemdoc, docHeader);
                var res = new EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido();
                var resProd = new List<EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion>();

                if (resultado.TieneInconsistencias)
                {
                    // The message is formatted from StrObservacionConcepto as it stands after
                    // AddItemPedidos, since nothing above sets it.
                    res = new EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido()
                    {
                        StrObservacionConcepto = string.Format(Errores.DOCUMENTO_NoSePudoAgregarElDetalle, itemdoc.StrObservacionConcepto),
                        NumCantidad = 0,
                        EstadoValidar = new EstadoProceso(string.Empty)
                    };
                    // Removes whatever was stored under this transaction id, so a failed add
                    // leaves no row behind.
                    await DocumentsRepository.DeleteItemPedidoByIdTransaccion(itemdoc.NumIdTransaccion, context);
                }
                else
                {
                    // Any new line clears the confirmed flag, so the document must be confirmed
                    // again; ConfirmarDocumento sets it back to true.
                    await DocumentsRepository.ActualizarEstadoConfirmadoAsync(idDocumento, false);
                    // Reads the stored view row for this document and transaction and keeps the
                    // first match.
                    res = (await ABHRepository.GetDetallePedidoByIdDocAsync(idDocumento, itemdoc.NumIdTransaccion, context)).FirstOrDefault();
                    // Production detail is looked up with the IdProduccion on itemdoc after
                    // AddItemPedidos, as it is not set when the line is built.
                    resProd = await ABHRepository.GetDetalleProduccionPedidoAsync(idDocumento, itemdoc.IdProduccion);
                }

                // The add result is merged into whichever status the response row carries, error
                // placeholder or stored row.
                res.EstadoValidar.JoinSimple(resultado);

                // Both results are mapped to the Shared models, and the production list is
                // attached to the line before serializing.
                var resultadotranslado = AutoMapperInit.Mapper.Map<Shared.EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>(res);
                var resultadotrasladoProd = AutoMapperInit.Mapper.Map<List<Shared.EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion>>(resProd);
                resultadotranslado.EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion = resultadotrasladoProd.ToList();

                return JsonConvert.SerializeObject(resultadotranslado, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            }
        }

        /// <summary>
        /// Returns the lines of an order as a JSON array. The location lock is taken before the
        /// context opens; if it fails, the array holds one row carrying the lock status. Otherwise
        /// the method checks that the document is still attached to the location, reads its lines,
        /// and attaches variable components by IdProduccion and conditions by NumIdTransaccion.
        /// </summary>
        public async Task<string> GetPedidoAsync(string creds, string idDocumento, decimal idTransaccion, int idUbicacion, string guid)
        {

            var detalleSOA = new List<Shared.EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>();
            var gestorUbicaciones = new GestorUbicaciones(idUbicacion);
            // With idUbicacion 0 no lock is requested, so this stays clean and the order is read.
            var estadoBloquear = new EstadoProceso(idUbicacion);

            if (idUbicacion != 0 )
            {
                // Obtenemos el LOCK
                estadoBloquear = await gestorUbicaciones.GetLock(idUbicacion, guid);
            }             

            using (var context = await Infraestructure.GetDb(creds))
            {
                if(!estadoBloquear.TieneInconsistencias)
                {
                    try
                    {
                        //Confirmamos que hay documento asociado a una ubicacion
                        if (await ABHRepository.GetDocUbicacionAsync(idUbicacion, idDocumento) == null)
                        {
                            // The row carries only an error status, so the caller gets no lines
                            // for a document no longer attached to the location.
                            var pedidoSOA = new EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido() { EstadoValidar = new EstadoProceso() };
                            pedidoSOA.EstadoValidar.AddInconsistencia(Labels.ABH_Titulo, Errores.ABH_UbicacionFaturadaAnulada);
                            detalleSOA.Add(AutoMapperInit.Mapper.Map<Shared.EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>(pedidoSOA));
                        }
                        else
                        {

                            var detalle = await ABHRepository.GetDetallePedidoByIdDocAsync(idDocumento, idTransaccion, context);


                            if (detalle.Count > 0)
                            {
                                // Components are read once for the whole document and then split
                                // among the lines in memory.
                                var componentes = await ABHRepository.GetComponentesVariablesByDocAsync(idDocumento, context);
                                
                                foreach (var item in detalle)
                                {
                                    var detPedido = AutoMapperInit.Mapper.Map<Shared.EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>(item);
                                    // When the document has no components, the mapped component
                                    // list of each row is left as the mapper produced it.
                                    if (componentes.Count > 0)
                                    {
                                        // Matching is by IdProduccion. Example: a line with
                                        // IdProduccion 7 gets only components whose IdProduccion
                                        // is 7, and a line matching none gets an empty list.
                                        var compItem = componentes.Where(x => x.IdProduccion == item.IdProduccion).ToList();
                                        detPedido.Merlin_Movimientos_Produccion_ComponentesVariables = new List<Shared.Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables>();
                                        foreach (var comp in compItem)
                                        {
                                            detPedido.Merlin_Movimientos_Produccion_ComponentesVariables.Add(AutoMapperInit.Mapper.Map<Shared.Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables>(comp));
                                        }
                                    }
                                    detalleSOA.Add(detPedido);
                                }

                                //Consultar las condiciones existentes y adicionarlas al BR_Condiciones_x_Pedido

                                var condicionesItem = await ABHRepository.GetCondicionesByDocAsync(idDocumento);


                                // Conditions are read once per document and distributed to each
                                // row by NumIdTransaccion.
                                if (condicionesItem.Count() > 0)
                                {
                                    foreach (var detallePedido in detalleSOA)
                                    {
                                        foreach (var itemCon in condicionesItem.Where(x => x.NumIdTransaccion == detallePedido.NumIdTransaccion).ToList())
                                        {
                                            detallePedido.Merlin_BR_Condiciones_x_Pedido.Add(AutoMapperInit.Mapper.Map<Merlin_BR_Condiciones_x_Pedido>(itemCon));
                                        }
                                    }

                                }
                            }
                            else
                            {
                                // An order without lines yields a single warning row rather than
                                // an empty array.
                                var pedidoSOA = new Shared.EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido();
                                pedidoSOA.EstadoValidar.AddInconsistencia(Labels.ABH_Titulo, Errores.ABH_PedidoSinDetalle, EvvaRex.Modelos.Shared.Base.TipoInconsistencia.Warning);
                                detalleSOA.Add(pedidoSOA);
                            }
                        }

                    }
                    catch (Exception e)
                    {
                        // An exception yields one row whose status holds it, replacing nothing
                        // already added.
                        var pedidoSOA = new Shared.EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido();
                        pedidoSOA.EstadoValidar.AddInconsistencia(Labels.ABH_Titulo, "", e);
                        detalleSOA.Add(pedidoSOA);
                    }
                }
                else
                {
                    // The lock status is wrapped in a view row and mapped, so a lock failure
                    // reaches the caller in the same array shape.
                    var pedidoSOA = new EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido() { EstadoValidar = estadoBloquear };
                    detalleSOA.Add(AutoMapperInit.Mapper.Map<Shared.EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>(pedidoSOA));
                }

                // Modelo para mapear solo las condiciones en caso de que el detalle no tenga errores
                var BrCondModel = new Merlin_BR_Condiciones_x_Pedido();
                var res = string.Empty;

                // Each branch above adds at least one row, so the first row exists. When it
                // carries inconsistencies, plain serialization is used; otherwise a resolver built
                // from the empty condition model and the context skips navigation properties.
                if (detalleSOA.FirstOrDefault().EstadoValidar.TieneInconsistencias)
                {
                    res = JsonConvert.SerializeObject(detalleSOA, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
                }
                else
                {


                    res = JsonConvert.SerializeObject(detalleSOA, new JsonSerializerSettings
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_BR_Condiciones_x_Pedido>(BrCondModel, context)
                    });
                }


                return res;
            }
        }

        /// <summary>
        /// Deletes a line by its transaction id and returns the repository's result serialized.
        /// </summary>
        public async Task<string> DeleteItemDocumento(string creds, string idDocumento, decimal idTransaccion)
        {
            using (var context = await Infraestructure.GetDb(creds))
            {
                return JsonConvert.SerializeObject(await DocumentsRepository.DeleteItemPedidoByIdTransaccion(idTransaccion, context), Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            }
        }

        #region PRODUCCION 

        /// <summary>
        /// Deserializes the component payload, lets the repository apply it, and serializes the
        /// returned entity, skipping navigation properties.
        /// </summary>
        public async Task<string> AdminComponentesVariablesProduccion(string creds, string compVariableInfo)
        {
            using (var context = await Infraestructure.GetDb(creds))
            {
                string jsonResult = string.Empty;
                
                // Created up front so the catch block has a status to write into if
                // deserialization or the repository throws.
                var respuesta = new Merlin_Movimientos_Produccion_ComponentesVariables();
                try
                {
                    respuesta = await ABHRepository.AdminComponentesVariables(JsonConvert.DeserializeObject<Merlin_Movimientos_Produccion_ComponentesVariables>(compVariableInfo), context);
                    // On success, the resolver is built from the first component row in the table
                    // and not from the returned entity.
                    jsonResult = JsonConvert.SerializeObject(respuesta, new JsonSerializerSettings
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_Movimientos_Produccion_ComponentesVariables>(context.Merlin_Movimientos_Produccion_ComponentesVariables.FirstOrDefault(), context),
                    });

                }
                catch (Exception e)
                {
                    respuesta.EstadoValidar.AddInconsistencia(Labels.GENERAL_Documentos, "", e);

                    jsonResult = JsonConvert.SerializeObject(respuesta, new JsonSerializerSettings
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_Movimientos_Produccion_ComponentesVariables>(respuesta, context),
                    });
                }


                return jsonResult;
            }
        }

        #endregion

        /// <summary>
        /// Dummy documents are confirmed first through DocumentsBO, and later steps continue with
        /// the document that confirmation returns; other documents continue with the given id. Then
        /// the comanda is processed, and for location documents the lock is released and the
        /// comanda built and printed. Each step runs only if earlier ones left no inconsistencies.
        /// </summary>
        public async Task<string> ConfirmarDocumento(string creds, string idDocumento, int idUbicacion, string guid)
        {

            using (var context = await Infraestructure.GetDb(creds))
            {
                var estado = new EstadoProceso(idDocumento);
                try
                {
                    var documentsBO = new DocumentsBO(context, ModoDelDocumento.Documentos);
                    var docHeader = await DocumentsRepository.GetDocHeaderConfirmarArgsByIdAsync(idDocumento);

                    var esDummie = (bool)docHeader.EsDummie; // Quiere decir que estamos en una venta rapida
                    // Default target for the later steps when the document is not a dummy.
                    var docFinal = new Documento { StrIdDocumento = idDocumento };

                    if (esDummie)
                    {
                        var resultado = await documentsBO.ConfirmarDocumento(docHeader);
                        estado.JoinSimple(resultado);
                        // Confirmation can yield a different document, so later steps use
                        // docFinal's id and not idDocumento.
                        docFinal = (Documento)resultado.ObjetoAnalizadoAdjunto;
                    }


                    var procesoImprPlatos = new ProduccionBO(ModoDelDocumento.Documentos, context);

                    // Comanda processing is skipped if confirming reported inconsistencies.
                    if (!estado.TieneInconsistencias)
                        estado.JoinSimple(await procesoImprPlatos.ProcesarComanda(docFinal.StrIdDocumento));


                    // Proceso de ubicaciones, liberamos el documento
                    if (! estado.TieneInconsistencias)
                    {
                        // Only location documents release the lock and print. The confirmed-flag
                        // update that follows this block runs for every document that reached it,
                        // even when release or printing reported inconsistencies.
                        if (idUbicacion != 0)
                        {
                            var gestorUbicaciones = new GestorUbicaciones(idUbicacion);
                            estado.JoinSimple(await gestorUbicaciones.ReleaseLock(idUbicacion, guid));//Siempre libera # docs 0
                            var print = new EvvaRexTasksForMerlinBO();
                            // The comanda must be built before it is printed; printing reads what
                            // this step produces.
                            await ABHRepository.ConstruirComanda(docFinal.StrIdDocumento);
                            await print.ImprimirComandaAsync(docFinal.StrIdDocumento);
                            // Printing reports through the print object's status instead of a
                            // return value, so that status is joined explicitly.
                            estado.JoinSimple(print.EstadoValidar);
                        }
                            // Marcamos el documento como autorizado para ser facturado en lugar de permitir los cambios
                            await DocumentsRepository.ActualizarEstadoConfirmadoAsync(docFinal.StrIdDocumento, true);
                    }
                }
                catch (Exception e)
                {
                    estado.AddInconsistencia(Labels.ABH_Titulo, "", e);
                }

                return JsonConvert.SerializeObject(estado, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            }
        }

        /// <summary>
        /// Voids the document, then releases the location lock only if voiding succeeded.
        /// Exceptions are reported with a message naming the document.
        /// </summary>
        public async Task<string> AnularDocumento(string creds, string idDocumento, string explicacion, int idUbicacion, string guid)
        {
            using (var context = await Infraestructure.GetDb(creds))
            {
                var estado = new EstadoProceso(idDocumento);
                try
                {
                    var documentsBO = new AnularDocument();

                    estado.JoinSimple(await documentsBO.AnularDocumentoAsync(idDocumento, explicacion, string.Empty));

                    // Proceso de ubicaciones, liberamos la ubicación
                    if (idUbicacion != 0 && !estado.TieneInconsistencias)
                    {
                        var gestorUbicaciones = new GestorUbicaciones(idUbicacion);
                        estado.JoinSimple(await gestorUbicaciones.ReleaseLock(idUbicacion, guid));//Siempre libera # docs 0
                    }
                }
                catch (Exception e)
                {
                    estado.AddInconsistencia(Labels.GENERAL_Anular, string.Format(Errores.DOCUMENTO_ErroAlAnular, idDocumento), e);
                }

                return JsonConvert.SerializeObject(estado, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            }
        }

        /// <summary>
        /// Builds the comanda, then prints it, and returns the print status. No context is opened
        /// here, and exceptions propagate to the caller.
        /// </summary>
        public async Task<string> ImprimirDocumento(string creds, string idDocumento)
        {
            var estado = new EstadoProceso(idDocumento);

            await ABHRepository.ConstruirComanda(idDocumento);
            var print = new EvvaRexTasksForMerlinBO();

            await print.ImprimirComandaAsync(idDocumento);
            estado.JoinSimple(print.EstadoValidar);

            return JsonConvert.SerializeObject(estado, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
        }

        /// <summary>
        /// The CRUD operation is passed to the repository unchanged, and the serializer skips
        /// navigation properties based on the condition the result carries.
        /// </summary>
        public async Task<string> AdminCondicionesPedido(string creds, string idDocumento, decimal idTransaccion, int idCondicion, CrudeOperations operation, int idGrupo, string descripcion)
        {
            using (var context = await Infraestructure.GetDb(creds))
            {
                var resultado = await ABHRepository.AdminCondicionesPedidoAsync(idDocumento, idTransaccion, idCondicion, operation, idGrupo, descripcion);
                return JsonConvert.SerializeObject(resultado, new JsonSerializerSettings
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_BR_Condiciones_x_Pedido>(resultado.CondicionEnPedido, context),
                });
            }
        }

        /// <summary>
        /// The status is labelled with the requested diner count; this GestorUbicaciones gets the
        /// caller's credentials and context so it can update the location.
        /// </summary>
        public async Task<string> ActualizarComensales(string creds, int idUbicacion, int cantidadComensales)
        {
            using (var context = await Infraestructure.GetDb(creds))
            {
                var estado = new EstadoProceso(cantidadComensales);

                var ubicacion = new GestorUbicaciones(idUbicacion, Infraestructure.GetUserCredentials(creds), context);

                estado.JoinSimple(await ubicacion.ActualizarComensales(cantidadComensales));

                return JsonConvert.SerializeObject(estado, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            }
        }

        /// <summary>
        /// Loads the default state ids once per instance with its own context; later calls see
        /// EstadoItemFacturable set and return at once.
        /// </summary>
        public async Task VerificarDatosPorDefecto(string creds)
        {
            if (this.EstadoItemFacturable == null)
            {
                using (var context = await Infraestructure.GetDb(creds))
                {
                    // Both queries take the first flagged row with no ordering, so if several
                    // states are flagged, which one is picked depends on the database.
                    EstadoCerradoPedido = await context.Merlin_PedidosEstados.Where(x => x.BitEstaCerrado).Select(s => s.IntIdEstadoPedido).FirstOrDefaultAsync();
                    var estadoitemfact = await context.Merlin_PedidosEstados_Items.Where(x => x.BitEsFacturable).Select(s => s.IntIdEstadoItem).FirstOrDefaultAsync();
                    EstadoItemFacturable = estadoitemfact;
                }
            }
        }
    }
}

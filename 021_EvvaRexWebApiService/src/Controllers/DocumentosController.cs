/*
 * Exposes HTTP endpoints that read and change restaurant order documents: loading an order's
 * detail lines, deleting a line, managing variable components and conditions, voiding, printing,
 * updating diners and serving time, reading the last log entry, totalling, and mailing a document.
 * Every action builds a DapperContext from the `creds` string inside a `using`, hands the work to
 * business-layer helpers, and returns the result as a JSON string. Most results carry an
 * `EstadoProceso`, so the client reads success or failure from the payload. Several actions turn
 * exceptions into inconsistencies instead of letting them escape. The order and void actions first
 * check the table lock, except for location 0.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.BussinessObjects.BloqueoDeObjetos;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido;
using Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables = EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables;
using EvvaRex_Log_Documentos = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Log_Documentos;

namespace EvvaRex.WebApi.Service.Controllers
{
    public class DocumentosController : ApiController
    {
        public DocumentosController()
        {
        }
        public int EstadoCerradoPedido { get; set; }
        public short? EstadoItemFacturable { get; set; }

        /// <summary>
        /// Returns a JSON array of order detail rows. Every branch adds at least one row, and the
        /// first row's `EstadoValidar` carries the outcome: a lock conflict, a missing
        /// document-location link, an empty order, or an exception.
        /// </summary>
        [HttpGet]
        [Route("GetPedidoAsync")]
        public async Task<string> GetPedidoAsync(string creds, string idDocumento, decimal idTransaccion, int idUbicacion, string guid)
        {
            // The context is disposed when the `using` block ends, so every query and helper call
            // in this action has to finish inside it.
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
            {
                UserCredentials cred = Infraestructure.GetUserCredentials(creds);
                List<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido> detalleSOA = new List<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>();

                //Si el pedido tiene asociada una ubicación temporal (0), no se debe bloquear la mesa 0.
                EstadoProceso estadoBloquear = new EstadoProceso(idUbicacion);
                // `IsLockedBy` records any lock problem in `estadoBloquear` instead of returning
                // it. The next check reads that object to decide whether the order may load at
                // all.
                if (idUbicacion != 0)
                    await LockManagerExtensions.IsLockedBy(new Merlin_BR_Mesas { IntIdMesa = idUbicacion }, cred, estadoBloquear, dpCx);

                // When the table check reported inconsistencies, nothing is loaded. The reply is a
                // single placeholder row whose state is the lock state itself.
                if (!estadoBloquear.TieneInconsistencias)
                {
                    try
                    {
                        Merlin_BR_Documentos_Mesa docsUbicacion = await GrupoUbicacionFuncs.GetDocUbicacionAsync(idUbicacion, idDocumento, dpCx);
                        // A null result means the document has no link to this location. The
                        // client gets one row carrying the `ABH_UbicacionFaturadaAnulada` error
                        // and no real detail.
                        if (docsUbicacion is null)
                        {
                            // The initializer gives the placeholder a fresh `EstadoProceso(null)`
                            // to hold the error.
                            EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido detalleDummie = new EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido
                            {
                                EstadoValidar = new EstadoProceso(null)

                            };
                            detalleDummie.EstadoValidar.AddInconsistencia(Labels.ABH_Titulo, Errores.ABH_UbicacionFaturadaAnulada);
                            detalleSOA.Add(detalleDummie);
                        }
                        else
                        {
                            // Runs on every successful location lookup, before the detail is read,
                            // even when the order turns out to have no lines.
                            await EngineFuncs.QuitarMarcaDeImpresion(idDocumento, dpCx);
                            List<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido> detalle = await EngineFuncs.GetDetallePedidoByIdDocAsync(idDocumento, idTransaccion, dpCx);
                            if (detalle.Count > 0)
                            {
                                string idProduccion = string.Empty;
                                if (idTransaccion != decimal.Zero)
                                    idProduccion = detalle.FirstOrDefault().IdProduccion;
                                // Variable components are fetched once for the whole document and
                                // then split per row in memory by `IdProduccion`. For example,
                                // components tagged A, A, B give the row with production A two
                                // entries and the row with B one.
                                var detalleCompVariables = await EngineFuncs.GetComponentesVariablesByDocAsync(idDocumento, dpCx);
                                foreach (var item in detalle)
                                {
                                    EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido itemSOA = item;
                                    if (detalleCompVariables.Count > 0)
                                    {
                                        var comppsVariables = detalleCompVariables.Where(x => x.IdProduccion == item.IdProduccion).ToList();
                                        // The list is replaced only when the document has
                                        // components at all. A row whose `IdProduccion` matches
                                        // none of them then ends up with an empty list rather than
                                        // its previous value.
                                        itemSOA.Merlin_Movimientos_Produccion_ComponentesVariables = new List<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables>();
                                        foreach (var compVable in comppsVariables)
                                        {
                                            // Copies six fields into new instances instead of
                                            // adding the fetched objects themselves, so the reply
                                            // carries just these values.
                                            itemSOA.Merlin_Movimientos_Produccion_ComponentesVariables.Add(new Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables { NumIdTransaccion = compVable.NumIdTransaccion, StrIdDocumento = compVable.StrIdDocumento, IdProduccion = compVable.IdProduccion, IdFichaTecnica = compVable.IdFichaTecnica, NumIdConcepto = compVable.NumIdConcepto, NumCantidad = compVable.NumCantidad });
                                        }
                                    }
                                    detalleSOA.Add(itemSOA);
                                }

                                // Conditions are also loaded once per document, then matched to
                                // rows by `NumIdTransaccion`. A condition whose transaction
                                // matches no row is dropped from the reply.
                                var condiciones = await GrupoUbicacionFuncs.GetCondicionesByDocAsync(idDocumento, dpCx);
                                if (condiciones.Count() > 0)
                                {
                                    foreach (var detallePedido in detalleSOA)
                                    {
                                        var condsItem = condiciones.Where(x => x.NumIdTransaccion == detallePedido.NumIdTransaccion).ToList();
                                        foreach (var cond in condsItem)
                                        {
                                            detallePedido.Merlin_BR_Condiciones_x_Pedido.Add(cond);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An order with no lines is not an error case. It yields one row
                                // with an `Informativo` inconsistency so the client can tell it
                                // apart from failures.
                                EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido itemSOA = new EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido();
                                itemSOA.EstadoValidar.AddInconsistencia(Labels.ABH_Titulo, Errores.ABH_PedidoSinDetalle, TipoInconsistencia.Informativo);
                                detalleSOA.Add(itemSOA);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in the loading steps becomes an extra row with the
                        // exception attached. Rows added before the failure stay in the list, so
                        // the error row may not be first.
                        EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido itemSOA = new EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido();
                        itemSOA.EstadoValidar.AddInconsistencia(Labels.ABH_Titulo, "", ex);
                        detalleSOA.Add(itemSOA);
                    }
                }
                else
                {
                    // The placeholder takes the lock-check state object directly, so its
                    // inconsistencies reach the client unchanged.
                    EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido detalleDummie = new EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido
                    {
                        EstadoValidar = estadoBloquear
                    };
                    detalleSOA.Add(detalleDummie);
                }

                Merlin_BR_Condiciones_x_Pedido navContract = new Merlin_BR_Condiciones_x_Pedido();
                string resultadoSOAS = string.Empty;
                // The list is never empty at this point, so `FirstOrDefault` yields a row.
                // `ReferenceLoopHandling.Ignore` skips properties that would point back to an
                // object already being written.
                if (detalleSOA.FirstOrDefault().EstadoValidar.TieneInconsistencias)
                    resultadoSOAS = Newtonsoft.Json.JsonConvert.SerializeObject(detalleSOA, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });

                else
                    resultadoSOAS = Newtonsoft.Json.JsonConvert.SerializeObject(detalleSOA, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
                return resultadoSOAS;
            }
        }

        /// <summary>
        /// Looks the document up through the cache, then deletes the line with this transaction id
        /// and returns the resulting state. There is no catch here, so exceptions propagate to the
        /// Web API pipeline.
        /// </summary>
        [HttpGet]
        [Route("DeleteItemDocumento")]
        public async Task<string> DeleteItemDocumento(string creds, string idDocumento, decimal idTransaccion)
        {
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
            {
                var doc = await Cache.GetDocFromCache(idDocumento, dpCx);
                var estado = await EngineFuncs.DeleteItemPedidoByIdTransaccion(doc, idTransaccion, dpCx);

                // `Formatting.None` writes compact JSON with no indentation.
                string estadoS = Newtonsoft.Json.JsonConvert.SerializeObject(estado, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
                return estadoS;
            }
        }

        /// <summary>
        /// Takes a JSON-encoded component in the query string, lets `AdminComponentesVariables`
        /// apply it, and returns the saved entity. Navigation properties are left out of the reply.
        /// </summary>
        [HttpGet]
        [Route("AdminComponentesVariablesProduccion")]
        public async Task<string> AdminComponentesVariablesProduccion(string creds, string compVariableInfo)
        {
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
            {
                string respuestaS = string.Empty;
                // Pre-built so the catch block always has an object to attach the error to. If the
                // helper already returned, the error is attached to its result instead.
                Merlin_Movimientos_Produccion_ComponentesVariables respuesta = new Merlin_Movimientos_Produccion_ComponentesVariables();
                try
                {
                    var comp = Newtonsoft.Json.JsonConvert.DeserializeObject<Merlin_Movimientos_Produccion_ComponentesVariables>(compVariableInfo);
                    respuesta = await GrupoUbicacionFuncs.AdminComponentesVariables(comp, dpCx);
                    // The contract resolver is seeded with one row read from the table via
                    // `SelectTop(1)`. This costs one extra query on every successful call.
                    var settings = new JsonSerializerSettings
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_Movimientos_Produccion_ComponentesVariables>(await dpCx.SelectTop<Merlin_Movimientos_Produccion_ComponentesVariables>(1).FirstOrDefaultAsync())
                    };

                    respuestaS = Newtonsoft.Json.JsonConvert.SerializeObject(respuesta, settings);
                }
                catch (Exception ex)
                {
                    // Failures are serialized with the resolver seeded from the response object
                    // itself, since no table row was read on this path.
                    respuesta.EstadoValidar.AddInconsistencia(Labels.GENERAL_Documentos, "", ex);
                    respuestaS = Newtonsoft.Json.JsonConvert.SerializeObject(respuesta, new JsonSerializerSettings
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_Movimientos_Produccion_ComponentesVariables>(respuesta)
                    });
                }
                return respuestaS;
            }
        }

        /// <summary>
        /// Voids a document after the same table-lock check used when loading the order, again
        /// skipping location 0. Lock conflicts, void errors and exceptions all end up in one
        /// `EstadoProceso`.
        /// </summary>
        [HttpGet]
        [Route("AnularDocumento")]
        public async Task<string> AnularDocumento(string creds, string idDocumento, string explicacion, int idUbicacion, string guid)
        {
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
            {
                UserCredentials cred = Infraestructure.GetUserCredentials(creds);
                EstadoProceso estado = new EstadoProceso(idDocumento);
                try
                {
                    if (idUbicacion != 0)
                        await LockManagerExtensions.IsLockedBy(new Merlin_BR_Mesas { IntIdMesa = idUbicacion }, cred, estado, dpCx);
                    if (!estado.TieneInconsistencias)
                    {
                        Merlin_MovimientoDocumentosFacturacion_Enc doc = new Merlin_MovimientoDocumentosFacturacion_Enc { StrIdDocumento = idDocumento };
                        // Only the document id is filled in. The void routine reports its result
                        // on `doc.EstadoValidar`, which is merged into the reply state afterwards.
                        await EngineFuncs.AnularDocumentoAsync(doc, idDocumento, explicacion, null, dpCx);
                        estado.JoinSimple(doc.EstadoValidar);
                    }
                }
                catch (Exception ex)
                {
                    // The message is formatted with the document id, so the client can tell which
                    // document failed to void.
                    estado.AddInconsistencia(Labels.GENERAL_Anular, string.Format(Errores.DOCUMENTO_ErroAlAnular, idDocumento), ex);
                }
                string respuestaS = Newtonsoft.Json.JsonConvert.SerializeObject(estado, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
                return respuestaS;
            }
        }

        /// <summary>
        /// Builds the kitchen ticket first and then prints it. Printing depends on the ticket
        /// existing, so the two calls must stay in this order.
        /// </summary>
        [HttpGet]
        [Route("ImprimirDocumento")]
        public async Task<string> ImprimirDocumento(string creds, string idDocumento, PrintVersionOptions printVersionOption)
        {
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
            {
                EstadoProceso estado = new EstadoProceso(idDocumento);
                await EngineFuncs.ConstruirComandaAsync(idDocumento, printVersionOption, dpCx);
                EvvaRexTasksForMerlinBO print = new EvvaRexTasksForMerlinBO();
                await print.ImprimirComandaAsync(idDocumento, printVersionOption, dpCx);
                // Only the print step's state is merged into the reply. Exceptions from either
                // step are not caught here.
                estado.JoinSimple(print.EstadoValidar);
                string estadoS = Newtonsoft.Json.JsonConvert.SerializeObject(estado, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
                return estadoS;
            }
        }

        /// <summary>
        /// Creates, changes or removes a condition on an order line, depending on `operation`. The
        /// resolver is seeded with `resultado.CondicionEnPedido` so the condition's navigation
        /// properties are left out.
        /// </summary>
        [HttpGet]
        [Route("AdminCondicionesPedido")]
        public async Task<string> AdminCondicionesPedido(string creds, string idDocumento, decimal idTransaccion, int idCondicion, CrudOperation operation, int idGrupo, string descripcion)
        {
            EstadoProceso estado = new EstadoProceso(idTransaccion);
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
            {
                ResultadoAdminCondiciones resultado = await GrupoUbicacionFuncs.AdminCondicionesPedidoAsync(idDocumento, idTransaccion, idCondicion, operation, idGrupo, descripcion, dpCx);
                string resultadoS = Newtonsoft.Json.JsonConvert.SerializeObject(resultado, new JsonSerializerSettings
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_BR_Condiciones_x_Pedido>(resultado.CondicionEnPedido)
                });

                return resultadoS;
            }
        }

        /// <summary>
        /// Updates the diner count for a location. The state is seeded with the requested count,
        /// and the helper's returned state is merged into it.
        /// </summary>
        [HttpGet]
        [Route("ActualizarComensales")]
        public async Task<string> ActualizarComensales(string creds, int idUbicacion, int cantidadComensales)
        {
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
            {
                EstadoProceso estado = new EstadoProceso(cantidadComensales);
                estado.JoinSimple(await UbicacionFuncs.ActualizarComensales(idUbicacion, cantidadComensales, dpCx));
                string estadoS = Newtonsoft.Json.JsonConvert.SerializeObject(estado, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
                return estadoS;
            }
        }

        /// <summary>
        /// Changes the serving time of one order line, found by its transaction id. The helper's
        /// state is merged into a state seeded with the new time id.
        /// </summary>
        [HttpGet]
        [Route("ActualizarTiempoItem")]
        public async Task<string> ActualizarTiempoItem(string creds, decimal idTransaccion, int idTiempo)
        {
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
            {
                EstadoProceso estado = new EstadoProceso(idTiempo);
                estado.JoinSimple(await GrupoUbicacionFuncs.ActualizarTiempoServirAsync(idTransaccion, idTiempo, dpCx));
                string estadoS = Newtonsoft.Json.JsonConvert.SerializeObject(estado, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });

                return estadoS;
            }
        }

        /// <summary>
        /// Returns the newest log record for the document. When the repository finds none and
        /// returns null, Json.NET writes the literal `null`.
        /// </summary>
        [HttpGet]
        [Route("LastLogDetailByIdDocAsync")]
        public async Task<string> LastLogDetailByIdDocAsync(string creds, string idDocumento)
        {
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
            {
                EstadoProceso estado = new EstadoProceso(idDocumento);
                EvvaRex_Log_Documentos log = await DocumentsRepository.GetLastLogRecordByDocumentIdAsync(idDocumento, dpCx);
                string logS = Newtonsoft.Json.JsonConvert.SerializeObject(log, new JsonSerializerSettings
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                });
                return logS;
            }
        }

        /// <summary>
        /// A POST action: `creds` comes from the request body, while the other arguments bind from
        /// the query string.
        /// </summary>
        [HttpPost]
        [Route("TotalizarDocumento")]
        public async Task<string> TotalizarDocumento([FromBody] string creds, OrigenDelMovimiento origen, string idDocumento)
        {
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
            {
                var cred = Infraestructure.GetUserCredentials(creds);
                EstadoProceso estado = new EstadoProceso();
                // Starts as an empty `EngineTotals`, so a failed totalization still packs a totals
                // object together with the error state.
                EngineTotals totales = new EngineTotals();
                try
                {
                    totales = await EngineFuncs.TotalizarDocumentoAsync(idDocumento, false, dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.TotalizarDocumento()", ex);
                }

                // `ResultPack.Pack` returns the totals and the state together as the response
                // string.
                return ResultPack.Pack(totales, estado);
            }
        }

        /// <summary>
        /// Schedules the document to be mailed and replies right away with `true` and an empty
        /// state, without waiting for the mail to be sent.
        /// </summary>
        [HttpPost]
        [Route("SendDocToCustomer")]
        public async Task<string> SendDocToCustomer([FromBody] string creds, string docId, string senderGuid)
        {
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
            {
                try
                {
                    bool returnName = true;
                    EstadoProceso estado = new EstadoProceso();
                    var cred = Infraestructure.GetUserCredentials(creds);
                    // This catch only sees exceptions raised while scheduling the task. Errors
                    // thrown inside the lambda never reach it, because the task is neither awaited
                    // nor observed.
                    try
                    {
                        // Not awaited: the caller is told the mail is scheduled, and SendDocByMail reports
                        // its outcome on the document's EmailDocFact notification.
                        Task t = Task.Run(async () =>
                        {
                            Merlin_MovimientoDocumentosFacturacion_Enc doc = new Merlin_MovimientoDocumentosFacturacion_Enc { StrIdDocumento = docId };                        
                            await EngineFuncs.SendDocByMail(docId, senderGuid, dpCx);
                        });
                    }
                    catch (Exception ex)
                    {
                        estado.AddInconsistencia(string.Empty, "FactEController.SendDocToCustomer()", ex);
                    }
                    return ResultPack.Pack(returnName, estado);
                }
                finally
                {
                }
            }
        }
    }
}

/*
 * Static gateway from the client to the EvvaRex web API: nearly every method gets an
 * EvvaRexWebApiService from ServicesFactory inside a using block, builds a request (a DocModel, an
 * ItemModel or a fluent ApiGenericModel) carrying the serialized user credentials, sends it with
 * ToZJson to one endpoint and hands the response to ResultPack along with the caller's IValidable.
 * In most methods exceptions are caught and added to that IValidable's EstadoValidar, and the
 * method then returns null, false, 0 or an empty object, so callers must check EstadoValidar and
 * not only the return value. Document-editing calls wrap the request in Ocupar/DesOcupar, which
 * broadcast a busy flag through Messenger. Customer-care calls use
 * ServicesFactory.GetCustomerService and unzip and parse their responses themselves. The shared
 * static state is Settings, the ServicesFactory values copied by SetServicesFactoryValues, and the
 * RecentElements permission cache read and filled by IsOperationAllowedAsync.
 */
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.Api2.CustomerCareClient;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Code;
using EvvaRex.Modelos.Shared.CustomerCare;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Pos;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Security;
using SecurityFlags = EvvaRex.Modelos.Shared.Security.SecurityFlags;
using EvvaRex.Modelos.Shared.TEF;
using EvvaRex.Modelos.Shared.Tests;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SystemUser = EvvaRex.Modelos.Shared.ApiCustCare.SystemUser;

namespace EvvaRex.Modelos.Shared.Api
{
    /// <summary>
    /// Many members are extension methods on IValidable, so view models can call them as
    /// vm.SomethingAsync(...). Whichever IValidable is passed in, or the object that acts as one,
    /// receives both server-side and client-side inconsistencies.
    /// </summary>
    public static class ApiFuncs
    {
        /// <summary>
        /// Static and process-wide. It starts as null and is only set by code outside this class.
        /// </summary>
        public static SettingsModel Settings { get; set; } = null;


        /// <summary>
        /// Indica a la interfase de usuario que está ocupado (Ej: labels, textbox deben desavilitarse mientras tanto)
        /// </summary>
        public static void Ocupar()
        {
            // Receivers must listen on the MessengerEvents.Ocupado token string for this message
            // to reach them. The final true is the busy flag that DesOcupar later sends as false.
            Messenger.Default.Send(new GenericMessage(MessageType.Ocupado, null, null, true), MessengerEvents.Ocupado.ToString());
            // Assigns a static action and replaces whatever was there before. On the success path
            // the methods below return straight from ResultPack.GetResult and do not call
            // DesOcupar themselves, so clearing the busy state there depends on what ResultPack
            // does with this action.
            ResultPack.UnPackAction = DesOcupar;
        }

        /// <summary>
        /// Indica a la interfase de usuario que está desocupado y puede continuar haciendo labores. 
        /// </summary>
        public static void DesOcupar()
        {
            // Sends the same message type and token as Ocupar, with the flag set to false. Calling
            // it when nothing is busy just sends another false message.
            Messenger.Default.Send(new GenericMessage(MessageType.Ocupado, null, null, false), MessengerEvents.Ocupado.ToString());
        }


        /// <summary>
        /// Extension method that loads an existing document by id. Ocupar runs only after the
        /// service has been obtained, so a failure in GetAPIService propagates without the busy
        /// message ever being sent.
        /// </summary>
        public static async Task<DocModel> ConsultarDocumento(this IValidable validable, string idDoc)
        {
            using (EvvaRexWebApiService apiService = await ServicesFactory.GetAPIService())
            {
                Ocupar();
                var svc = new AppClient.Docs(apiService);
                try
                {
                    var docModel = new DocModel() { Creds = UserCredentials.Serialized, IdDoc = idDoc };
                    // The DocModel carries only the credentials and IdDoc. The unpacked DocModel
                    // is returned directly, and any inconsistencies go to validable.
                    return ResultPack.GetResult<DocModel>(validable, (await svc.LoadDocumentAsync(docModel.ToZJson())));
                }
                catch (Exception ex)
                {
                    // The exception is recorded with empty strings for the two descriptive
                    // arguments. The method then falls through to DesOcupar and returns null.
                    validable.EstadoValidar.AddInconsistencia("", "", ex);
                }
                DesOcupar();
                return null;
            }
        }

        /// <summary>
        /// Asks the Docs endpoint for a new document for a third party in the given module. IdDoc
        /// is explicitly null in the request, and CustomizationId defaults to 0.
        /// </summary>
        public static async Task<DocModel> CreateDoc(IValidable validable, decimal idTercero, Modules module, int customizationId = 0)
        {
            // Ocupar runs before GetAPIService, and GetAPIService sits outside the try. If
            // obtaining the service throws, the exception goes to the caller and the DesOcupar
            // below is not reached.
            Ocupar();
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var doc = new DocModel() { Creds = UserCredentials.Serialized, PersonId = idTercero, IdDoc = null, Module = module, CustomizationId = customizationId };
                    var svc = new AppClient.Docs(svcClient);
                    return ResultPack.GetResult<DocModel>(validable, (await svc.NewDocAsyncAsync(doc.ToZJson())));
                }
                catch (Exception ex)
                {
                    // The second argument is only a label stored with the inconsistency. The same
                    // label is reused by several other methods in this class.
                    validable.EstadoValidar.AddInconsistencia("", "ApiFuncs[Docs.CreateDoc()]", ex);
                }
                DesOcupar();
                return null;
            }
        }


        /// <summary>
        /// Same flow as CreateDoc, but the request also carries a location id.
        /// </summary>
        public static async Task<DocModel> CreateDocUbicacion(IValidable validable, decimal idTercero, decimal idUbicacion, Modules module, int customizationId = 0)
        {
            Ocupar();
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                try
                {
                    // Convert.ToInt32 on a decimal rounds to the nearest integer, with ties going
                    // to the even number: 7.6 gives 8, 2.5 gives 2 and 3.5 gives 4. A value
                    // outside the int range throws OverflowException, which the catch records as
                    // an inconsistency.
                    var doc = new DocModel() { Creds = UserCredentials.Serialized, PersonId = idTercero, IdDoc = null, Module = module, IdUbicacion = Convert.ToInt32(idUbicacion), CustomizationId = customizationId };
                    var svc = new AppClient.Docs(svcClient);
                    return ResultPack.GetResult<DocModel>(validable, (await svc.NewDocAsyncAsync(doc.ToZJson())));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "ApiFuncs[Docs.CreateDoc()]", ex);
                }
                DesOcupar();
                return null;
            }
        }


        /// <summary>
        /// Point-of-sale variant of CreateDoc. It calls NewDocumentoPOSAsync and adds the third
        /// party whose commercial conditions apply, plus the id of the base document for a note.
        /// </summary>
        public static async Task<DocModel> CreatePosDoc(IValidable validable, decimal idTercero, decimal idTerceroCondComerciales, Modules modulo, string docBaseNota, int customizationId = 0)
        {
            Ocupar();
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                try
                {
                    // PersonId and IdTerceroCondicionesComerciales are set separately, so the
                    // customer on the document and the party whose terms are applied can differ.
                    var doc = new DocModel()
                    {
                        Creds = UserCredentials.Serialized,
                        PersonId = idTercero,
                        IdDoc = null,
                        Module = modulo,
                        IdTerceroCondicionesComerciales = idTerceroCondComerciales,
                        CustomizationId = customizationId,
                        IdDocumentoBaseNota = docBaseNota
                    };
                    var svc = new AppClient.Docs(svcClient);
                    return ResultPack.GetResult<DocModel>(validable, await svc.NewDocumentoPOSAsync(doc.ToZJson()));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "ApiFuncs[Docs.CreateDoc()]", ex);
                }
                DesOcupar();
                return null;
            }
        }

        /// <summary>
        /// Agregar un item a un documento existente
        /// </summary>
        /// <param name="validable"></param>
        /// <param name="itemModel"></param>
        /// <returns></returns>
        public static async Task<DocumentoDetalleBase> AddItemToDoc(IValidable validable, ItemModel itemModel)
        {
            // Adds an item described by a full ItemModel. It is the common path for the simpler
            // overload below.
            Ocupar();
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var svc = new AppClient.Docs(svcClient);
                    // Sets Creds on the caller's own ItemModel instance, so the object passed in
                    // is changed by this call.
                    itemModel.Creds = UserCredentials.Serialized;
                    return ResultPack.GetResult<DocumentoDetalleBase>(validable, (await svc.AddItemToDocumentAsync(itemModel.ToZJson())));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "ApiFuncs[Docs.AddItemToDoc()]", ex);
                }
                DesOcupar();
                // On the exception path this returns a new, empty DocumentoDetalleBase instead of
                // null. Callers therefore cannot detect failure with a null check and must look at
                // validable.EstadoValidar.
                return new DocumentoDetalleBase();
            }
        }


        /// <summary>
        /// Agregar un item a un documento existente
        /// </summary>
        /// <param name="validable"></param>
        /// <param name="docId"></param>
        /// <param name="idItem"></param>
        /// <param name="cantidad"></param>
        /// <returns></returns>
        public static async Task<DocumentoDetalleBase> AddItemToDoc(IValidable validable, string docId, decimal idItem, decimal cantidad)
        {
            // Builds a minimal ItemModel (document id, item id and quantity) and delegates.
            // Credentials, busy handling and error handling all come from the ItemModel overload.
            return await AddItemToDoc(validable, new ItemModel()
            {
                DetalleBase = new DocumentoDetalleBase()
                {
                    StrIdDocumento = docId,
                    NumIdConcepto = idItem,
                    NumCantidad = cantidad
                }
            });
        }


        /// <summary>
        /// Agregar un item a un documento existente
        /// </summary>
        /// <param name="validable"></param>
        /// <param name="docId"></param>
        /// <param name="idItem"></param>
        /// <param name="cantidad"></param>
        /// <returns></returns>
        public static async Task<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido> AddItemToPedidoAbhDoc(IValidable validable, string docId, decimal idItem, decimal cantidad,
            decimal idTransaccion = 0, int idListaPreciosEspecial = 0)
        {
            // Adds an item to a table-order document. The transaction id and special price list
            // default to 0 when not given.
            Ocupar();
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var svc = new AppClient.Docs(svcClient);
                    var model = new ItemModel()
                    {
                        Creds = UserCredentials.Serialized,
                        DetalleBase = new DocumentoDetalleBase()
                        {
                            StrIdDocumento = docId,
                            NumIdConcepto = idItem,
                            NumCantidad = cantidad,
                            NumIdTransaccion = idTransaccion,
                            IntIdListaPrecios = idListaPreciosEspecial
                        }
                    };
                    // Records a compact trace before the call. For example, docId "P-1",
                    // idTransaccion 0 and idItem 15 give the entry "P-1(0):15".
                    EvvaRexDiagnostics.AddStackTrace($"{docId}({idTransaccion}):{idItem}");
                    return ResultPack.GetResult<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>(validable, (await svc.AddItemToPedidoAbhDocumentAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "ApiFuncs[Docs.AddItemToDoc()]", ex);
                }
                DesOcupar();
                // On failure this returns an empty view row, not null, mirroring AddItemToDoc.
                return new EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido();
            }
        }


        /// <summary>
        /// Changes a line of a document when the field named in campo has been edited, and copies
        /// the server's recalculated values back onto detalle. It takes no IValidable, so errors
        /// are collected on a scratch DocumentoDetalleBase instead.
        /// </summary>
        public static async Task<DocumentoDetalleBase> AlterItemFromDoc(DocumentoDetalleBase detalle, string campo)
        {
            Ocupar();
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                DocumentoDetalleBase tmpDetalle = new DocumentoDetalleBase(); ;
                try
                {
                    var svc = new AppClient.Docs(svcClient);
                    var model = new ItemModel()
                    {
                        Creds = UserCredentials.Serialized,
                        DetalleBase = detalle,
                        NombreCampoQueCambia = campo
                    };

                    // tmpDetalle is passed as the validable, so problems reported by the server
                    // land on this scratch object and not on detalle.
                    var resultado = ResultPack.GetResult<DocumentoDetalleBase>(tmpDetalle, (await svc.AlterItemFromDocAsync(model.ToZJson())));
                    // The scratch object is swapped for the server's object only when a result
                    // exists and no inconsistency was recorded. After the swap, tmpDetalle and
                    // resultado are the same instance.
                    if (resultado != null && !tmpDetalle.EstadoValidar.TieneInconsistencias)
                        tmpDetalle = resultado;

                    // This is a reference comparison, so it is true only when the swap above
                    // happened. In that case the caller's detalle receives the nine recalculated
                    // fields, and any UI bound to it shows the server's amounts.
                    if (tmpDetalle == resultado && !tmpDetalle.EstadoValidar.TieneInconsistencias)
                    {
                        detalle.NumCantidad = tmpDetalle.NumCantidad;
                        detalle.NumValor = tmpDetalle.NumValor;
                        detalle.NumValorFacturacion = tmpDetalle.NumValorFacturacion;
                        detalle.NumValorFacturacionDigitado = tmpDetalle.NumValorFacturacionDigitado;
                        detalle.NumValorImpuesto = tmpDetalle.NumValorImpuesto;
                        detalle.NumPorcentajeDescuento = tmpDetalle.NumPorcentajeDescuento;
                        detalle.NumValorDescuentoComercial = tmpDetalle.NumValorDescuentoComercial;
                        detalle.StrIdDocumentoreferencia = tmpDetalle.StrIdDocumentoreferencia;
                        detalle.Total = tmpDetalle.Total;
                    }
                    // On success the caller receives the server's object. When the server reported
                    // problems, it receives the scratch object carrying those inconsistencies,
                    // while detalle stays unchanged.
                    return tmpDetalle;
                }
                catch (Exception ex)
                {
                    tmpDetalle.EstadoValidar.AddInconsistencia("", "ApiFuncs[Docs.AddItemToDoc()]", ex);
                }
                DesOcupar();
                // After an exception the caller receives tmpDetalle with the recorded
                // inconsistency.
                return tmpDetalle;
            }
        }


        /// <summary>
        /// Confirmar un documento de Modulo de Ventas con el API
        /// </summary>
        /// <param name="validable"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public static async Task<string> ConfirmarDocumento(IValidable validable, DocModel model)
        {
            // Confirms a sales-module document and returns the string the service gives back, or
            // null after an exception.
            Ocupar();
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var svc = new AppClient.Docs(svcClient);
                    // Overwrites Creds on the caller's DocModel before it is serialized.
                    model.Creds = UserCredentials.Serialized;
                    return ResultPack.GetResult<string>(validable, (await svc.ConfirmDocAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "ApiFuncs[Docs.ConfirmarDocumento()]", ex);
                }
                DesOcupar();
                return null;
            }
        }


        /// <summary>
        /// Confirmar un proceso de Pedidos En Mesa y retornar la ubicacion actualizada 
        /// </summary>
        /// <param name="validable"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public static async Task<InfoUbicacion> ConfirmarPedidoABH(IValidable validable, DocModel model)
        {
            // Confirms a table order and returns the updated location. This method reaches Docs
            // through the service's own Docs property instead of constructing an AppClient.Docs.
            Ocupar();
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    model.Creds = UserCredentials.Serialized;
                    // model.Creds is replaced on the caller's object. An InfoUbicacion is expected
                    // in the response.
                    return ResultPack.GetResult<InfoUbicacion>(validable, (await svc.Docs.ConfirmarPedidoAbhAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "ApiFuncs[Docs.ConfirmarDocumento()]", ex);
                }
                DesOcupar();
                return null;
            }
        }


        /// <summary>
        /// Confirms a reservation and returns the DocModel the server sends back. Creds on the
        /// caller's model are overwritten, as in the other confirm methods.
        /// </summary>
        public static async Task<DocModel> ConfirmarReserva(IValidable validable, DocModel model)
        {
            Ocupar();
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var svc = new AppClient.Docs(svcClient);
                    model.Creds = UserCredentials.Serialized;
                    return ResultPack.GetResult<DocModel>(validable, (await svc.ConfirmarReservaAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "ApiFuncs[Docs.ConfirmarDocumento()]", ex);
                }
                DesOcupar();
                return null;
            }
        }


        /// <summary>
        /// Cancelar un documento con el API
        /// </summary>
        /// <param name="validable"></param>
        /// <param name="docId"></param>
        /// <returns></returns>
        public static async Task<bool> CancelarDocumento(IValidable validable, string docId)
        {
            // Cancels a document by id, sending only the credentials and IdDoc.
            Ocupar();
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var svc = new AppClient.Docs(svcClient);
                    var model = new DocModel() { Creds = UserCredentials.Serialized, IdDoc = docId };
                    return ResultPack.GetResult<bool>(validable, (await svc.CancelDocAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "ApiFuncs[Docs.AddItemToDoc()]", ex);
                }
                DesOcupar();
                // false is also the failure value, so a false result from the server and an
                // exception can only be told apart through validable.EstadoValidar.
                return false;
            }
        }


        /// <summary>
        /// Sends one reservation detail to ProcesarDetalleReservaAsync without any busy messages.
        /// The only result kept is the id written back into reserva.
        /// </summary>
        public static async Task ActualizarDistribDiariaReserva(IValidable validable, Merlin_Movimientos_Pedidos_DetalleReserva reserva)
        {
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var svc = new AppClient.Docs(svcClient);
                    // Only the Id of the returned object is copied into the caller's reserva. If
                    // GetResult yields null, reading .Id throws, the catch records it, and
                    // reserva.Id keeps its old value.
                    reserva.Id = ResultPack.GetResult<Merlin_Movimientos_Pedidos_DetalleReserva>(validable, (await svc.ProcesarDetalleReservaAsync(new DetalleReservaModel() { Creds = UserCredentials.Serialized, Reserva = reserva }.ToZJson()))).Id;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", ex);
                }
            }
        }


        /// <summary>
        /// Extension method that removes a line from a document and returns the document's
        /// recalculated totals.
        /// </summary>
        public static async Task<EngineTotals> DeleteItemFromDocAsync(this IValidable validable, DocumentoDetalleBase detalleBase)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ItemModel()
                    {
                        Creds = UserCredentials.Serialized,
                        DetalleBase = detalleBase
                    };
                    // The endpoint used is DeleteItemFromDocTotalsAsync, which is why the result
                    // type is EngineTotals instead of a detail row.
                    var tmpReturn = ResultPack.GetResult<EngineTotals>(validable, (await svc.Docs.DeleteItemFromDocTotalsAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }
        

        /// <summary>
        /// There is no try/catch here, so exceptions from the service call propagate to the caller.
        /// In that case the DesOcupar in the finally block still runs.
        /// </summary>
        public static async Task ActualizarEncabezadoAuxiliar(IValidable validable, Merlin_MovimientoDocumentos_Pedidos_Enc aux)
        {
            Ocupar();
            try
            {
                using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
                {
                    var svc = new AppClient.Docs(svcClient);
                    // Uses ResultPack.Unpack directly, with the response first and the validable
                    // second, and discards the pack. Because the using block sits inside the try,
                    // a failure to get the service also reaches the finally.
                    EvvaRexSoaResult pack = ResultPack.Unpack(await svc.ActualizarEncabezadoAuxiliarAsync(new EncAuxModel() { Creds = UserCredentials.Serialized, IdDoc = aux.StrIdDocumento, EncAux = aux }.ToZJson()), validable);
                }
            }
            finally
            {
                DesOcupar();
            }
        }


        /// <summary>
        /// Lists the reservations of a third party that have not been invoiced. It returns null
        /// after an exception.
        /// </summary>
        public static async Task<List<DocModel>> GetReservasSinFacturar(IValidable validable, decimal idTercero)
        {
            using (EvvaRexWebApiService serviceClient = await ServicesFactory.GetAPIService())
            {
                try
                {
                    // Ocupar is inside the try here. An exception raised after it still reaches
                    // the DesOcupar below.
                    Ocupar();
                    var docModel = new DocModel() { PersonId = idTercero, Creds = UserCredentials.Serialized };
                    var svc = new AppClient.Docs(serviceClient);
                    return ResultPack.GetResult<List<DocModel>>(validable, (await svc.GetReservasNoFacturadasByTerceroAsync(docModel.ToZJson())));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "ApiFuncs.GetReservasSinFacturar()", ex);
                }
                DesOcupar();
                return null;
            }
        }


        /// <summary>
        /// Activates a reservation through the Ubicaciones client instead of Docs. Despite its
        /// name, the local servicesFactory is the service instance obtained from ServicesFactory.
        /// </summary>
        public static async Task<DocModel> ActivarReserva(IValidable validable, string idDoc)
        {
            using (EvvaRexWebApiService servicesFactory = await ServicesFactory.GetAPIService())
            {
                Ocupar();
                try
                {
                    // Ubicaciones wraps the same service instance, so it is released when the
                    // using block ends.
                    EvvaRex.Modelos.Shared.Api.AppClient.Ubicaciones ubicaciones = new EvvaRex.Modelos.Shared.Api.AppClient.Ubicaciones(servicesFactory);
                    var docModel = new DocModel() { IdDoc = idDoc, Creds = UserCredentials.Serialized };
                    return ResultPack.GetResult<DocModel>(validable, (await ubicaciones.ActivarReservaAsync(docModel.ToZJson())));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", ex);
                }
                DesOcupar();
                return null;
            }
        }


        /// <summary>
        /// Deactivates a reservation for a specific location and returns the server's bool, or
        /// false after an exception.
        /// </summary>
        public static async Task<bool> DesactivarReserva(IValidable validable, string idDoc, int idUbicacion)
        {
            using (EvvaRexWebApiService servicesFactory = await ServicesFactory.GetAPIService())
            {
                Ocupar();
                try
                {
                    EvvaRex.Modelos.Shared.Api.AppClient.Ubicaciones ubicaciones = new EvvaRex.Modelos.Shared.Api.AppClient.Ubicaciones(servicesFactory);
                    // This DocModel carries IdDoc and IdUbicacion only.
                    DocModel docModel = new DocModel() { IdDoc = idDoc, IdUbicacion = idUbicacion };
                    return ResultPack.GetResult<bool>(validable, (await ubicaciones.DesactivarReservaAsync(docModel.ToZJson())));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", ex );
                }
                DesOcupar();
                return false;
            }
        }


        /// <summary>
        /// Applies a gift (obsequio) to one transaction line of a document and returns the updated
        /// line. This method sends no busy messages.
        /// </summary>
        public static async Task<DocumentoDetalleBase> AplicarObsequio(IValidable vld, string idDoc, OrigenDelMovimiento origen, decimal idTransaccion, decimal cantidad)
        {
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new AppClient.Docs(svcClient);
                // Only the ObsequiosDescuentos group is cleared, so messages from an earlier gift
                // or discount attempt do not pile up. Inconsistencies in other groups are kept.
                vld.EstadoValidar.Clean(GrupoInconsistencias.ObsequiosDescuentos);
                DocumentoDetalleBase respuesta = null;
                try
                {
                    // Each value is keyed by an ApiParm entry. The origin enum is sent as its int
                    // value.
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.IdTransaccion, idTransaccion)
                        .Add(ApiParm.Cantidad, cantidad)
                        .Add(ApiParm.OrigenDelMovimiento, (int)origen)
                        .Add(ApiParm.IdDocumento, idDoc);
                    respuesta = ResultPack.GetResult<DocumentoDetalleBase>(vld, await svc.AplicarObsequioAsync(model.ToZJson()));
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia("", "PedidoVM.ExecuteObsequiar()", ex);
                }
                // respuesta stays null when the call throws, so null means failure or no result.
                // The reason is in vld.EstadoValidar.
                return respuesta;
            }
        }


        /// <summary>
        /// Applies a percentage discount to a list of transactions, or only previews it when
        /// modoPrevio is true. It returns the affected lines.
        /// </summary>
        public static async Task<List<DocumentoDetalleBase>> AplicarDescuento(IValidable vld, string idDoc, decimal idTerceroCondComerciales, List<decimal> transaccionesAfectadas, decimal tasaDescuento, bool modoPrevio)
        {
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new AppClient.Docs(svcClient);
                // The model is built before the try, so an exception while building it propagates
                // to the caller instead of being recorded on vld. The transaction list goes
                // through AddObject because it is not a scalar.
                var model = new ApiGenericModel(UserCredentials.Serialized)
                    .Add(ApiParm.IdTerceroCondComerciales, idTerceroCondComerciales)
                    .AddObject(ApiParm.ListaTransacciones, transaccionesAfectadas)
                    .Add(ApiParm.Porcentaje, tasaDescuento)
                    .Add(ApiParm.Previsualizar, modoPrevio)
                    .Add(ApiParm.IdDocumento, idDoc);
                try
                {
                    // The returned list holds the recalculated detail rows for the transactions
                    // sent.
                    return ResultPack.GetResult<List<DocumentoDetalleBase>>(vld, await svc.AplicarDescuentoAsync(model.ToZJson()));
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia("", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Greeting call to the Gestor client that returns the SystemUser for the current session.
        /// The request is built from the static UserCredentials.Serialized, and the creds argument
        /// does not feed into it.
        /// </summary>
        public static async Task<SystemUser> WellCome(IValidable vld, UserCredentials creds)
        {
            // Busy state here uses vld.Ocupado instead of Messenger messages. EstadoValidar is
            // cleared completely before the call, so earlier messages of every group are dropped.
            vld.Ocupado = true;
            vld.EstadoValidar.Clean();
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new AppClient.Gestor(svcClient);
                try
                {
                    var respuesta = await svc.WellComeAsync(UserCredentials.Serialized);
                    vld.Ocupado = false;
                    return ResultPack.GetResult<SystemUser>(vld, await svc.WellComeAsync(UserCredentials.Serialized));
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia("", "ApiFuncs.WellCome()", ex);
                }
                // Reached only after an exception, so Ocupado is reset on this path as well.
                vld.Ocupado = false;
                return null;
            }
        }

        /// <summary>
        /// Extension method that fetches the company data used for printing at the given site
        /// (sede), sent as IdSede.
        /// </summary>
        public static async Task<InfoEmpresa> GetPosPrintingInfoAsync(this IValidable validable, int sede)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    model.Add(ApiParm.IdSede, sede);
                    var tmpReturn = ResultPack.GetResult<InfoEmpresa>(validable, (await svc.Config.GetPosPrintingInfoAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Extension method that fetches the data needed to print a point-of-sale receipt for one
        /// document.
        /// </summary>
        public static async Task<DocumentPrintingData> GetInfoTirillaPosAsync(this IValidable validable, string idDoc)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    model.Add(ApiParm.IdDocumento, idDoc);
                    var tmpReturn = ResultPack.GetResult<DocumentPrintingData>(validable, (await svc.Printing.GetInfoTirillaByDocAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Copies the endpoint settings into the static ServicesFactory properties that the service
        /// calls in this class share. Passing a null model throws a NullReferenceException on the
        /// first assignment.
        /// </summary>
        public static void SetServicesFactoryValues(SettingsModel model)
        {
            ServicesFactory.CloudServicesUrl = model.CloudServicesUrl;
            ServicesFactory.LocalServiceUrl = model.ServiceLocalUrl;
            ServicesFactory.LicencingServiceUrl = model.LicencingServiceUrl;
            ServicesFactory.LocalMode = model.LocalMode;
            // LocalModeAllowed is set from the same LocalMode value as LocalMode, so both flags
            // start equal.
            ServicesFactory.LocalModeAllowed = model.LocalMode;
            ServicesFactory.DeviceGuid = model.EndPointToken;

            // Casting an int to an enum does no range check, so an AppModeId with no matching
            // EvvaRexTags member still becomes an unnamed enum value. Without EndpointInfo the
            // mode is Noasignada_0.
            if (model.EndpointInfo != null)
                ServicesFactory.AppMode = (EvvaRexTags)model.EndpointInfo.AppModeId;
            else
                ServicesFactory.AppMode = EvvaRexTags.Noasignada_0;
        }


        /// <summary>
        /// Fetches the point-of-sale payment methods from Tesoreria and adds each method's shortcut
        /// to its description.
        /// </summary>
        public static async Task<List<Merlin_MediosPago>> GetMediosPagoPOS(IValidable vld)
        {
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new AppClient.Tesoreria(svcClient);
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    var tmpReturn = ResultPack.GetResult<List<Merlin_MediosPago>>(vld, (await svc.GetMediosPagoPOSAsync(model.ToZJson())));
                    // AsignShortCut runs first, so the ShortCut values read on the next line are
                    // already assigned.
                    tmpReturn.AsignShortCut();
                    
                    // A shortcut becomes a prefix in parentheses: shortcut "F2" and description
                    // "Cash" give "(F2) Cash". Items without a shortcut keep their description as
                    // it was.
                    tmpReturn.ForEach(m => { m.StrDescripcionMedioPago = m.ShortCut != null ? $"({m.ShortCut}) " + m.StrDescripcionMedioPago : m.StrDescripcionMedioPago; });
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia("", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Asks FactE to check the state of a purchase document. The bool result is discarded, so
        /// the only visible effect is whatever ends up in vld.EstadoValidar.
        /// </summary>
        public static async Task RevisarEstadoCompra(IValidable vld, string idDoc)
        {
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new AppClient.FactE(svcClient);
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    model.Add(ApiParm.IdDocumento, idDoc);
                    // respuesta is not used afterwards, but GetResult still records any problems
                    // on vld.
                    var respuesta = ResultPack.GetResult<bool>(vld, (await svc.RevisarEstadoCompraAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia("", "", ex);
                }
            }
        }


        /// <summary>
        /// Looks up an item's transactional data by barcode, sent under ApiParm.BarCode.
        /// </summary>
        public static async Task<InfoBasicaItem> GetInfoBasicaItemByBarcodeAsync(IValidable vld, string barCode)
        {
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new AppClient.Items(svcClient);
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    model.Add(ApiParm.BarCode, barCode);
                    return ResultPack.GetResult<InfoBasicaItem>(vld, (await svc.GetInfoTransaccionalItemAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia("", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Same lookup as the barcode version, but by item id and through the service's Items
        /// property.
        /// </summary>
        public static async Task<InfoBasicaItem> GetInfoBasicaItemByItemIdAsync(this IValidable validable, decimal idItem)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    model.Add(ApiParm.IdItem, idItem);
                    var tmpReturn = ResultPack.GetResult<InfoBasicaItem>(validable, (await svc.Items.GetInfoTransaccionalItemByIdAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Asks Items whether price changes are pending and returns the server's message, or null
        /// after an exception.
        /// </summary>
        public static async Task<String> RevisarCambioPreciosPendientes(IValidable vld)
        {
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new AppClient.Items(svcClient);
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    return ResultPack.GetResult<string>(vld, (await svc.RevisarPreciosPorCambiarAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    // Uses the single-argument AddInconsistencia overload, so only the exception
                    // is stored.
                    vld.EstadoValidar.AddInconsistencia(ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Sets a new quantity on a document line and copies the recalculated amounts back onto
        /// detalle. detalle itself is the validable, so errors end up on its own EstadoValidar.
        /// </summary>
        public static async Task<DocumentoDetalleBase> AlterItemQuantityAsync(DocumentoDetalleBase detalle, decimal nuevaCantidad)
        {
            using (EvvaRexWebApiService svc = await ServicesFactory.GetAPIService())
            {
                // This fresh instance is what the caller gets if an exception happens before the
                // assignment below.
                DocumentoDetalleBase tmpDetalle = new DocumentoDetalleBase();
                try
                {
                    var docs = new AppClient.Docs(svc);
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.IdTransaccion, detalle.NumIdTransaccion)
                        .Add(ApiParm.IdDocumento, detalle.StrIdDocumento)
                        .Add(ApiParm.Cantidad, nuevaCantidad);
                    // The assignment replaces the fresh instance. If the server returns nothing,
                    // tmpDetalle becomes null and null is returned.
                    tmpDetalle = ResultPack.GetResult<DocumentoDetalleBase>(detalle, await docs.AlterItemQuantityFromDocAsync(model.ToZJson()));

                    // Checks detalle.EstadoValidar, so inconsistencies already on detalle before
                    // this call also prevent the copy. Only six fields are copied, fewer than in
                    // AlterItemFromDoc.
                    if (tmpDetalle != null && !detalle.EstadoValidar.TieneInconsistencias)
                    {
                        detalle.NumCantidad = tmpDetalle.NumCantidad;
                        detalle.NumValor = tmpDetalle.NumValor;
                        detalle.NumValorImpuesto = tmpDetalle.NumValorImpuesto;
                        detalle.NumPorcentajeDescuento = tmpDetalle.NumPorcentajeDescuento;
                        detalle.NumValorDescuentoComercial = tmpDetalle.NumValorDescuentoComercial;
                        detalle.Total = tmpDetalle.Total;
                    }
                }
                catch (Exception ex)
                {
                    detalle.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                // Returns the server's line, null, or the empty instance, depending on how far the
                // call got.
                return tmpDetalle;
            }

        }


        /// <summary>
        /// Sends a whole invoicing header plus the name of the field that changed, and returns the
        /// DocModel the server rebuilds.
        /// </summary>
        public static async Task<DocModel> AlterFieldFromDocHeaderAsync(this IValidable validable, Merlin_MovimientoDocumentosFacturacion_Enc header, string fieldName)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    // The header object is stored under the IdDocumento key through AddObject, and
                    // the field name under FieldName.
                    model.AddObject(ApiParm.IdDocumento, header)
                        .Add(ApiParm.FieldName, fieldName);
                    var tmpReturn = ResultPack.GetResult<DocModel>(validable, (await svc.Docs.AlterDocHeaderFieldAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Extension method that pings the Gestor test endpoint and reports whether the service is
        /// reachable.
        /// </summary>
        public static async Task<bool> IsAliveAsync(this IValidable validable)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    // The service counts as alive only when the test call answers 1000 for the
                    // input 999. Any other answer gives false.
                    var tmpReturn = (await svc.Gestor.TestServiceAsync(999)).Equals(1000);
                    // When the check fails, HandleError receives true together with
                    // Errors.SOA_ServicioNoDisponible, so the caller's validable gets the
                    // unavailable-service error.
                    validable.HandleError(!tmpReturn, Errors.SOA_ServicioNoDisponible);
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return false;
            }
        }


        /// <summary>
        /// Fetches the catalogue of identification types from the Person client.
        /// </summary>
        public static async Task<List<Merlin_Terceros_Tipos_De_Identificacion>> GetTiposIdentificacionAsync(this IValidable validable)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    var tmpReturn = ResultPack.GetResult<List<Merlin_Terceros_Tipos_De_Identificacion>>(validable, (await svc.Person.GetTiposIdentificacionAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Looks up a person by identification number, sent under ApiParm.Identificacion.
        /// </summary>
        public static async Task<EvvaRex_Person> GetPersonByIdentificationAsync(this IValidable validable, string identification)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    model.Add(ApiParm.Identificacion, identification);
                    var tmpReturn = ResultPack.GetResult<EvvaRex_Person>(validable, (await svc.Person.GetPersonByIdentificationAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Invoices a table location and returns its updated info. It takes no IValidable, so the
        /// server's inconsistencies go to a Validable created inside the method that the caller
        /// never sees.
        /// </summary>
        public static async Task<InfoUbicacion> FacturaABHAsync(int idUbicacion, decimal idTercero, decimal valorPropina, ModoDocumentoPOS modo)
        {
            InfoUbicacion info = new InfoUbicacion();
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                var docModel = new DocModel() { IdTerceroABH = idTercero, ValorPropinaABH = valorPropina, IdUbicacion = idUbicacion, ModoPos = modo };
                var model = new ApiGenericModel(UserCredentials.Serialized).AddObject(docModel);
                try
                {
                    // This local validable is discarded when the method returns. Only the
                    // InfoUbicacion reaches the caller.
                    IValidable vld = new Validable();
                    var tmpReturn = ResultPack.GetResult<InfoUbicacion>(vld, (await svcClient.Ubicaciones.FacturarUbicacionAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    // The exception is recorded on info, a local that is not returned, and the
                    // caller gets null.
                    info.EstadoValidar.AddInconsistencia(ex);
                }
                return null;
            }
        }


        public static async Task<DocumentPrintingData> RecaudarUbicacionAsync(IValidable vld, int idUbicacion, string movCaja)
        {
            using (EvvaRexWebApiService svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.IdMesaUbicacion, idUbicacion)
                        .Add(ApiParm.MovimientoCaja, movCaja);

                    // The ?? means a successful call returns an empty DocumentPrintingData rather
                    // than null. Null comes back only after an exception.
                    var printRecaudo = ResultPack.GetResult<DocumentPrintingData>(vld, (await svc.Ubicaciones.RecaudarUbicacionAsync(model.ToZJson()))) ?? new DocumentPrintingData();
                    return printRecaudo;
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia(ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Fetches the pre-invoice for a location.
        /// </summary>
        public static async Task<InfoPrefactura> GetPrefacturaAsync(IValidable vld, int idUbicacion)
        {
            using (EvvaRexWebApiService svc = await ServicesFactory.GetAPIService())
            {
                try
                {

                    // This endpoint takes the serialized credentials and the location id as
                    // separate arguments rather than a ToZJson model.
                    var respuesta = ResultPack.GetResult<InfoPrefactura>(vld, (await svc.Ubicaciones.InfoPrefacturaAsync(UserCredentials.Serialized, idUbicacion)));
                    return respuesta;
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia(ex);
                }
                return null;
            }
        }

        /// <summary>
        /// Registers a test licence through the customer-care service.
        /// </summary>
        public static async Task<bool> SetTestLicenceAsync(this IValidable validable, DebugConnection testInfo)
        {
            // GetCustomerService is not awaited, unlike GetAPIService, and its client is disposed
            // at the end of the using block.
            using (var svc = ServicesFactory.GetCustomerService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized).AddObject(ApiParm.DebugCx, testInfo);
                    var tmpReturn = ResultPack.GetResult<bool>(validable, (await svc.SetTestLicenceAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return false;
            }
        }


        /// <summary>
        /// Registers the current machine and user with customer care for remote support and returns
        /// the server's bool.
        /// </summary>
        public static async Task<bool> RegisterForRemoteSupportAsync(this IValidable validable, string identification, UserCredentials credentials)
        {
            using (var svc = ServicesFactory.GetCustomerService())
            {
                try
                {
                    // Machine name and user come from the credentials argument, while the request
                    // is authenticated with the static UserCredentials.Serialized. Available is
                    // always sent as true.
                    var info = new EvvaRex.Modelos.Shared.CustomerCare.EvvaRex_RemoteSupportInfo()
                    {
                        PcName = credentials.MachineName,
                        UserName = credentials.Usuario,
                        Available = true
                    };
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.Identificacion, identification)
                        .AddObject(ApiParm.RemoteSupportInfo, info);
                    var tmpReturn = ResultPack.GetResult<bool>(validable, (await svc.RegisterAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return false;
            }
        }


        /// <summary>
        /// Downloads the updated report definitions from customer care and parses them by hand
        /// instead of through ResultPack.
        /// </summary>
        public static async Task<List<ReportModel>> GetUpdatedReportsAsync(this IValidable validable, ReportRequest request, UserCredentials credentials)
        {
            List<ReportModel> reports = null;
            using (var svc = ServicesFactory.GetCustomerService())
            {
                try
                {
                    var respuesta = await svc.GetUpdatedReportsAsync(request.ToZJson());
                    // The response is a zipped base64 string. It is unzipped, then parsed as a
                    // EvvaRexSoaResult whose Result holds the JSON payload.
                    var result = Newtonsoft.Json.JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(respuesta));
                    // An invalid result leaves reports null, and nothing is added to validable.
                    if (result.IsValid)
                    {
                        // The payload must be a string to be parsed. Any other Result type also
                        // leaves reports null.
                        if (result.Result is string resultS)
                            reports = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ReportModel>>(resultS);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are not recorded on validable here. They are thrown again to the
                    // caller.
                    throw ex;
                }
            }
            return reports;
        }


        /// <summary>
        /// Single-report version of GetUpdatedReportsAsync, with the same unzip and parse steps.
        /// </summary>
        public static async Task<ReportModel> GetReportAsync(this IValidable validable, ReportRequest request, UserCredentials credentials)
        {
            using (var svc = ServicesFactory.GetCustomerService())
            {
                try
                {
                    var respuesta = await svc.GetReportAsync(request.ToZJson());
                    var result = Newtonsoft.Json.JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(respuesta));
                    // When the result is invalid or its payload is not a string, execution falls
                    // through to the final return null.
                    if (result.IsValid)
                    {
                        if (result.Result is string resultS)
                            return Newtonsoft.Json.JsonConvert.DeserializeObject<ReportModel>(resultS);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return null;
        }

        
        /// <summary>
        /// Asks FactE for the XML of an electronic document identified by its UUID.
        /// </summary>
        public static async Task<string> GetXmlByUUIDAsync(IValidable vld, string uuid)
        {
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new AppClient.FactE(svcClient);
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.UUID, uuid);
                    return ResultPack.GetResult<string>(vld, (await svc.GetXmlByUUIDAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia("", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Asks FactE to send an electronic document to its customer again, and returns the
        /// server's bool.
        /// </summary>
        public static async Task<bool> ReenviarDocElectronicoClienteAsync(this IValidable validable, string idDoc)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.IdDocumento, idDoc);
                    var tmpReturn = ResultPack.GetResult<bool>(validable, (await svc.FactE.SendFaceDocToCustomerAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return false;
            }
        }


        /// <summary>
        /// Sends an invoice synchronously through FactE and returns the server's response string,
        /// or null after an exception.
        /// </summary>
        public static async Task<string> EnviarFacturaDianAsync(this IValidable validable, string idDoc)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.IdDocumento, idDoc)
                        .Add(ApiParm.SenderGuid, string.Empty);
                    var tmpReturn = ResultPack.GetResult<string>(validable, (await svc.FactE.EnviarDocumentoSyncAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Imports the numbering ranges for electronic invoicing and returns the server's bool. It
        /// parses the response by hand, like the report methods.
        /// </summary>
        public static async Task<bool> ImportarResolucionesFace(this IValidable validable)
        {
            bool localResultObject = false;
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new AppClient.FactE(svcClient);
                try
                {
                    // The endpoint takes the raw serialized credentials instead of an
                    // ApiGenericModel.
                    string respuesta = await svc.ImportarRangosNumeracionAsync(UserCredentials.Serialized);
                    var result = Newtonsoft.Json.JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(respuesta));
                    // The server's inconsistencies are merged into validable whether or not the
                    // result is valid.
                    validable.EstadoValidar.JoinSimple(result.EstadoValidar);
                    // localResultObject stays false unless the payload is a string that parses to
                    // a bool.
                    if (result.Result is string resultS)
                        localResultObject = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(resultS);
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "TiposDocumentosVM.ExecuteImportReolucionesFace()", ex);
                }
                return localResultObject;
            }
        }


        /// <summary>
        /// Sends a replacement payroll document for a reporting period. It uses the creds argument
        /// instead of the static UserCredentials.
        /// </summary>
        public static async Task EnviarNominaReemplazoAsync(IValidable validable, string creds, string idPeriodoReporte, string idDoc, Ambiente ambiente)
        {
            Ocupar();
            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                try
                {
                    // The Ambiente enum is sent as its int value.
                    var model = new ApiGenericModel(creds)
                        .Add(ApiParm.PeriodoReporteNominaElectronica, idPeriodoReporte)
                        .Add(ApiParm.IdDocumento, idDoc)
                        .Add(ApiParm.Ambiente, (int)ambiente);
                    var svc = new AppClient.FactE(svcClient);
                    // The response string is not used, so results reach the caller only through
                    // validable.
                    string respuesta = ResultPack.GetResult<string>(validable, (await svc.EnviarNominaDeReemplazoAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "ApiFuncs[Docs.CreateDoc()]", ex);
                }
                DesOcupar();
            }
        }


        /// <summary>
        /// Same flow as the replacement call, but it sends a deletion payroll document to
        /// EnviarNominaEliminacionAsync.
        /// </summary>
        public static async Task EnviarNominaEliminacionAsync(IValidable validable, string creds, string idPeriodoReporte, string idDoc, Ambiente ambiente)
        {
            Ocupar();
            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(creds)
                        .Add(ApiParm.PeriodoReporteNominaElectronica, idPeriodoReporte)
                        .Add(ApiParm.IdDocumento, idDoc)
                        .Add(ApiParm.Ambiente, (int)ambiente);
                    var svc = new AppClient.FactE(svcClient);
                    string respuesta = ResultPack.GetResult<string>(validable, (await svc.EnviarNominaEliminacionAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "ApiFuncs[Docs.CreateDoc()]", ex);
                }
                DesOcupar();
            }
        }


        /// <summary>
        /// Sends the whole payroll of a period synchronously. This method has no busy messages and
        /// discards the response.
        /// </summary>
        public static async Task EnviarNominaElectronicaAsync(IValidable validable, string creds, string periodoReporte, Ambiente ambiente)
        {
            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new AppClient.FactE(svcClient);
                try
                {
                    var model = new ApiGenericModel(creds)
                        .Add(ApiParm.PeriodoReporteNominaElectronica, periodoReporte)
                        .Add(ApiParm.Ambiente, (int)ambiente);
                    string respuesta = ResultPack.GetResult<string>(validable, (await svc.EnviarNominaSyncAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", ex);
                }
            }
        }

        /// <summary>
        /// Sends the payroll of one contract (IdContratoNomina) for the given period. Its busy
        /// handling matches the replacement and deletion calls.
        /// </summary>
        public static async Task EnviarNominaUnTerceroAsync(IValidable validable, string creds, string idPeriodoReporte, decimal idContratoNomina, Ambiente ambiente)
        {
            Ocupar();
            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(creds)
                        .Add(ApiParm.PeriodoReporteNominaElectronica, idPeriodoReporte)
                        .Add(ApiParm.IdContratoNomina, idContratoNomina)
                        .Add(ApiParm.Ambiente, (int)ambiente);
                    var svc = new AppClient.FactE(svcClient);
                    string respuesta = ResultPack.GetResult<string>(validable, (await svc.EnviarNominaPorTerceroAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "ApiFuncs[Docs.CreateDoc()]", ex);
                }
                DesOcupar();
            }
        }


        #region Información local del API
        /// <summary>
        /// Extension method that reads the point-of-sale configuration from the Config client.
        /// </summary>
        public static async Task<PosModel> GetPosConfigAsync(this IValidable validable)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    var tmpReturn = ResultPack.GetResult<PosModel>(validable, (await svc.Config.GetPosConfigAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Lists the point-of-sale placeholder documents (dummies), with the module fixed to
        /// PuntoVenta. This method does not return null.
        /// </summary>
        public static async Task<List<DummieInfo>> GetPosDummiesAsync(this IValidable validable, bool todos)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.Modulo, (int)Modules.PuntoVenta)
                        .Add(ApiParm.Todos, todos);
                    // A missing result becomes an empty list, so AsignShortCut always runs on a
                    // real list.
                    var tmpReturn = ResultPack.GetResult<List<DummieInfo>>(validable, (await svc.Docs.GetDummiesAsync(model.ToZJson()))) ?? new List<DummieInfo>();
                    tmpReturn.AsignShortCut();
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return new List<DummieInfo>();
            }
        }


        /// <summary>
        /// Same shape as GetPosDummiesAsync, but it lists point-of-sale documents not yet collected
        /// and sends no module filter.
        /// </summary>
        public static async Task<List<DummieInfo>> GetPosDocsSinrecaudarAsync(this IValidable validable, bool todos)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.Todos, todos);
                    var tmpReturn = ResultPack.GetResult<List<DummieInfo>>(validable, (await svc.Docs.GetDocumentosPosSinRecaudarAsync(model.ToZJson()))) ?? new List<DummieInfo>();
                    tmpReturn.AsignShortCut();
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return new List<DummieInfo>();
            }
        }


        /// <summary>
        /// Saves the configuration of one station and returns the server's bool.
        /// </summary>
        public static async Task<bool> UpdatePosConfigAsync(this IValidable validable, Merlin_ParametrosEmpresa_Estaciones config)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .AddObject(ApiParm.ConfiguracionPOS, config);
                    var tmpReturn = ResultPack.GetResult<bool>(validable, (await svc.Config.UpdatePosConfigAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return false;
            }
        }


        /// <summary>
        /// Extension method that returns document statistics as a raw JSON string.
        /// </summary>
        public static async Task<string> GetDocStatsAsync(this IValidable validable)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    // GetJsonResult leaves the payload as JSON text instead of turning it into a
                    // type.
                    var tmpReturn = ResultPack.GetJsonResult(validable, (await svc.Docs.GetStatsAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Fetches the configuration of one card terminal, with its id sent under ApiParm.DeviceId.
        /// </summary>
        public static async Task<DatafonoConfig> GetConfigDatafonoAsync(this IValidable validable, int idDatafono)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.DeviceId, idDatafono);
                    var tmpReturn = ResultPack.GetResult<DatafonoConfig>(validable, (await svc.Devices.GetDatafonoByIdAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Lists the active prices of an item across price lists, with shortcuts assigned to each
        /// entry.
        /// </summary>
        public static async Task<List<Merlin_ListaPreciosdetalle>> GetPreciosActivosByItemAsync(this IValidable validable, decimal idItem)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.IdItem, idItem);
                    // On success the list is never null, because a missing result becomes empty.
                    // Null is returned only after an exception.
                    var tmpReturn = ResultPack.GetResult<List<Merlin_ListaPreciosdetalle>>(validable, (await svc.Items.GetPreciosByItemAsync(model.ToZJson()))) ?? new List<Merlin_ListaPreciosdetalle>();
                    tmpReturn.AsignShortCut();
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Confirms a point-of-sale document and returns the updated location info.
        /// </summary>
        public static async Task<InfoUbicacion> GenerarFacturaPOSAsync(this IValidable validable, DocModel docModel)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    // The DocModel is stored under the FieldName key.
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .AddObject(ApiParm.FieldName, docModel);
                    var tmpReturn = ResultPack.GetResult<InfoUbicacion>(validable, (await svc.Docs.ConfirmarDocPosAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Returns the electronic payment id for a document.
        /// </summary>
        public static async Task<string> GetIdPagoElectronicoAsync(this IValidable validable, string idDoc)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.IdDocumento, idDoc);
                    var tmpReturn = ResultPack.GetResult<string>(validable, (await svc.Docs.GetIdPagoElectronicoAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Changes the third party on a point-of-sale document and returns the updated DocModel.
        /// </summary>
        public static async Task<DocModel> CambiarTerceroPosAsync(this IValidable validable, string idDoc, decimal idTercero)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    // The inner DocModel carries no Creds of its own. Credentials travel on the
                    // outer ApiGenericModel.
                    var docModel = new DocModel() { PersonId = idTercero, IdDoc = idDoc };
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .AddObject(docModel);
                    var tmpReturn = ResultPack.GetResult<DocModel>(validable, (await svc.Docs.AjustarTerceroPOSAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }



        /// <summary>
        /// Creates a person and returns the resulting contract.
        /// </summary>
        public static async Task<Merlin_Contratos> CreatePersonAsync(this IValidable validable, EvvaRex_Person person, bool etiquetarFacePnaNatural)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    // Both the person and the flag are added without ApiParm keys, through the
                    // unkeyed AddObject and Add overloads.
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .AddObject(person)
                        .Add(etiquetarFacePnaNatural);
                    var tmpReturn = ResultPack.GetResult<Merlin_Contratos>(validable, (await svc.Person.CreatePersonAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Creates a person from scanned barcode data, passed as a plain object and added without a
        /// key.
        /// </summary>
        public static async Task<Merlin_Contratos> CreatePersonFromBarCodeAsync(this IValidable validable, object barcodeInfo)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(barcodeInfo);
                    var tmpReturn = ResultPack.GetResult<Merlin_Contratos>(validable, (await svc.Person.CreatePersonFromBarcodeAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Fetches the print data for an order ticket (comanda). The print option is added unkeyed
        /// as its int value.
        /// </summary>
        public static async Task<List<ComandaPrintInfo>> GetInfoImpresionComanda(this IValidable validable, string idComanda, PrintVersionOptions opcion)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    // The same model shape is reused by ImprimirComandaAbh below.
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.IdDocumento, idComanda)
                        .Add((int)opcion);
                    var tmpReturn = ResultPack.GetResult<List<ComandaPrintInfo>>(validable, (await svc.Printing.GetInfoComandaTirillaByDocAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Same request as GetInfoImpresionComanda, but it asks the server to print and returns the
        /// process state.
        /// </summary>
        public static async Task<EstadoProceso> ImprimirComandaAbh(this IValidable validable, string idComanda, PrintVersionOptions opcion)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.IdDocumento, idComanda)
                        .Add((int)opcion);
                    var tmpReturn = ResultPack.GetResult<EstadoProceso>(validable, (await svc.Printing.ImprimirComandaAbhAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }
        #endregion



        /// <summary>
        /// Buscar usuarios por nombre de terceros en nuestra base de datos
        /// </summary>
        /// <param name="vld"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public static async Task<List<SearchResults>> SearchPeople(this IValidable vld, string filtro, RolDelTercero[] roles, string aditionalFieldName, bool includePhoneDirInSearch = true)
        {
            // Free-text search for third parties filtered by roles. It returns an empty list, not
            // null, after an exception.
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                try
                {
                    // The roles are cast to their int values and passed through NumberListToString
                    // with "," as TextoGenerico1. A null roles array makes Cast throw, and the
                    // catch records that.
                    ApiGenericModel model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.NombreTercero, filtro)
                        .Add(ApiParm.TextoGenerico1, roles.Cast<int>().ToList().NumberListToString(","))
                        .Add(ApiParm.TextoGenerico2, aditionalFieldName)
                        .Add(ApiParm.Bool1, includePhoneDirInSearch);
                    var svc = new QuickSearch(svcClient);
                    return ResultPack.GetResult<List<SearchResults>>(vld, (await svc.SearchTerceroAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    // null is passed in the third argument slot of the four-argument overload.
                    vld.EstadoValidar.AddInconsistencia("", "", null, ex);
                }
                return new List<SearchResults>();
            }
        }


        /// <summary>
        /// Searches documents by id text within the given modules. The modules array is added
        /// without a key.
        /// </summary>
        public static async Task<List<SearchResults>> SearchDocument(this IValidable vld, string filtro, Modules[] modulos)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    // The filter text travels under the IdDocumento key even though it is a
                    // partial search string.
                    ApiGenericModel model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.IdDocumento, filtro)
                        .AddObject(modulos);
                    return ResultPack.GetResult<List<SearchResults>>(vld, (await svc.QuickSearch.SearchDocumentAsync(model.ToZJson())));
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia("", "", null, ex);
                }
                return new List<SearchResults>();
            }
        }


        /// <summary>
        /// Checks whether a security element is allowed, first in the static RecentElements cache
        /// and only then on the server.
        /// </summary>
        public static async Task<bool> IsOperationAllowedAsync(this IValidable validable, DnaElements element, string credentials)
        {
            // Recreates the cache if an earlier failure set it to null.
            RecentElements = RecentElements ?? new List<DnaObject>();
            DnaObject existe = null;
            try
            {
                // Returns the first entry for the element. An exception during the lookup drops
                // the whole cache.
                existe = RecentElements.FirstOrDefault(x => x.Element == element);
            }
            catch (Exception)
            {
                RecentElements = null;
            }
            // Cached answers are returned without a server call, both allowed and denied. A cached
            // state stays until the cache is dropped.
            if (existe != null)
                return existe.State;

            using (var svc = await ServicesFactory.GetAPIService())
            {
                var creds = GetCredentials(UserCredentials.Serialized);
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized).Add(ApiParm.DnaElement, (int)element);
                    var tmpReturn = ResultPack.GetResult<DummieObject>(validable, (await svc.Security.GetSecurityContextAsync(model.ToZJson())));
                    // A null Object is taken as not allowed. A non-bool Object fails the cast, the
                    // catch records it, false is returned and nothing is cached.
                    var isOk = tmpReturn.Object != null && (bool)tmpReturn.Object;
                    // Only answers that got this far are cached. Failures are retried on the next
                    // call.
                    RecentElements.Add(new DnaObject() { Element = element, State = isOk });
                    return isOk;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return false;
            }
        }


        /// <summary>
        /// Rebuilds a UserCredentials from its serialized form, which is a zipped base64 JSON
        /// string.
        /// </summary>
        public static UserCredentials GetCredentials(string creds)
        {
            // A null argument falls back to the current UserCredentials.Serialized.
            var tmpReturn = Newtonsoft.Json.JsonConvert.DeserializeObject<UserCredentials>(Zipper.UnzipBase64String(creds??UserCredentials.Serialized));
            return tmpReturn;
        }


        /// <summary>
        /// Static list shared by every caller for the life of the process. The only removal in this
        /// class is resetting it to null after a lookup failure.
        /// </summary>
        private static List<DnaObject> RecentElements = new List<DnaObject>();


        /// <summary>
        /// Requests an authorization ticket for a secured action.
        /// </summary>
        [Obsolete("Use LocalHost GraphQL getTicketForDocument / GetDocAuthorizeRequestAsync for document authorization tickets.")]
        public static async Task<AuthorizeRequest> GetAuthorizeRequestAsync(this IValidable validable, SecurityFlags flag, string requesterId, string logDetail, object keyValue)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    // The flag and the key value go through AddObject. The requester id is stored
                    // under UniqueId.
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .AddObject(ApiParm.SecurityFlag, flag)
                        .Add(ApiParm.UniqueId, requesterId)
                        .Add(ApiParm.LogDetail, logDetail)
                        .AddObject(ApiParm.KeyValue, keyValue);
                    var tmpReturn = ResultPack.GetResult<AuthorizeRequest>(validable, (await svc.Security.GetAuthorizeRequestAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Polls the server for the state of an authorization request. The request object is added
        /// unkeyed.
        /// </summary>
        public static async Task<TicketStatus> SuperviseTicketAsync(this IValidable validable, object atutRequest)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .AddObject(atutRequest);
                    var tmpReturn = ResultPack.GetResult<TicketStatus>(validable, (await svc.Security.SuperviseAuthorizeRequestAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Adds an entry to the activity log. The request id goes under the same UniqueId key that
        /// GetAuthorizeRequestAsync fills.
        /// </summary>
        public static async Task<bool> UpdateActivitiesLogAsync(this IValidable validable, string detalle, string requestId)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized)
                        .Add(ApiParm.Detalle, detalle)
                        .Add(ApiParm.UniqueId, requestId);
                    var tmpReturn = ResultPack.GetResult<bool>(validable, (await svc.Security.UpdateActivitiesLogAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return false;
            }
        }


        /// <summary>
        /// Asks the Config service to clear its cache. The local RecentElements permission cache is
        /// not touched.
        /// </summary>
        public static async Task<bool> CleanCacheAsync(this IValidable validable)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    var tmpReturn = ResultPack.GetResult<bool>(validable, (await svc.Config.CleanCacheAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return false;
            }
        }


        /// <summary>
        /// Creates a new cash cut (corte X) for the current credentials.
        /// </summary>
        public static async Task<Merlin_Movimientos_Caja_CteX_Enc> CreateCorteXAsync(this IValidable validable)
        { 
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    var tmpReturn = ResultPack.GetResult<Merlin_Movimientos_Caja_CteX_Enc>(validable, (await svc.Tesoreria.CreateCorteXAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Fetches the latest cash cuts through GetLast10CorteXAsync.
        /// </summary>
        public static async Task<List<Merlin_Movimientos_Caja_CteX_Enc>> GetLastCortesXAsync(this IValidable validable)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized);
                    var tmpReturn = ResultPack.GetResult<List<Merlin_Movimientos_Caja_CteX_Enc>>(validable, (await svc.Tesoreria.GetLast10CorteXAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Saves one detail row of a cash cut and returns the stored row.
        /// </summary>
        public static async Task<Merlin_Movimientos_Caja_CteX_Det> ProcessCorteXDetailAsync(this IValidable validable, Merlin_Movimientos_Caja_CteX_Det det)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized).AddObject(det);
                    var tmpReturn = ResultPack.GetResult<Merlin_Movimientos_Caja_CteX_Det>(validable, (await svc.Tesoreria.ProcessCorteXDetailAsync(model.ToZJson())));
                    // Copies the id assigned by the server back into the caller's det, so later
                    // edits of that row refer to the stored record.
                    if (tmpReturn != null)
                        det.NumId = tmpReturn.NumId;
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Fetches the detail rows of a cash cut and adds shortcut prefixes to the names of their
        /// payment methods.
        /// </summary>
        public static async Task<List<Merlin_Movimientos_Caja_CteX_Det>> GetCorteXDetailAsync(this IValidable validable, decimal idCorte)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized).Add(idCorte);
                    var tmpReturn = ResultPack.GetResult<List<Merlin_Movimientos_Caja_CteX_Det>>(validable, (await svc.Tesoreria.GetCorteXDetailAsync(model.ToZJson())));
                    tmpReturn.AsignShortCut();
                    // The shortcut belongs to the detail row, but the prefix is written onto the
                    // nested Merlin_MediosPago description. Rows with a null ShortCut keep their
                    // name as it was.
                    tmpReturn.ForEach(m => { m.Merlin_MediosPago.StrDescripcionMedioPago = m.ShortCut != null ? $"({m.ShortCut}) " + m.Merlin_MediosPago.StrDescripcionMedioPago : m.Merlin_MediosPago.StrDescripcionMedioPago; });
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Reopens a cash cut for editing. Only idCorteX is sent, under the CorteX key.
        /// </summary>
        public static async Task<Merlin_Movimientos_Caja_CteX_Enc> EditarCorteXAsync(this IValidable validable, decimal idCorteX, decimal idSupervision)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized).Add(ApiParm.CorteX, idCorteX);
                    var tmpReturn = ResultPack.GetResult<Merlin_Movimientos_Caja_CteX_Enc>(validable, (await svc.Tesoreria.EditarCorteXAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Fetches the rows to print for a cash cut.
        /// </summary>
        public static async Task<List<PrintingRow>> GetInfoImpresionCorteXAsync(this IValidable validable, decimal idCorteX)
        {
            using (var svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var model = new ApiGenericModel(UserCredentials.Serialized).Add(ApiParm.CorteX, idCorteX);
                    var tmpReturn = ResultPack.GetResult<List<PrintingRow>>(validable, (await svc.Tesoreria.ImprimirCorteXAsync(model.ToZJson())));
                    return tmpReturn;
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                return null;
            }
        }


        /// <summary>
        /// Returns the cash register linked to the current credentials.
        /// </summary>
        public static async Task<int> GetCajaAsociada(IValidable vld)
        {
            using (EvvaRexWebApiService svc = await ServicesFactory.GetAPIService())
            {
                try
                {
                    var respuesta = ResultPack.GetResult<int>(vld, (await svc.Tesoreria.GetCajaAsociadaAsync(UserCredentials.Serialized)));
                    return respuesta;
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia("", "", "", ex);
                }
                // 0 is also the failure value, so a result of 0 should be checked against
                // vld.EstadoValidar.
                return 0;
            }
        }
    }
}

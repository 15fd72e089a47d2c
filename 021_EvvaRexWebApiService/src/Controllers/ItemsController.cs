/*
 * ASP.NET Web API controller that serves item catalog data as JSON strings. Every action builds a
 * service context from the caller's credentials, calls business functions with that context and
 * serializes what they return. The GET actions take credentials and ids as query parameters and
 * serialize with Json.NET directly. The POST actions receive one string decoded by
 * Zipper.FromZJson into an ApiGenericModel, which carries the credentials and named parameters.
 * They return ResultPack.Pack of the data and an EstadoProceso, so exceptions come back as
 * inconsistencies instead of failed requests. GetInMemoryABHCatalog gathers lines, groups, tags,
 * conditions, permissions, items and POS data into a single response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http.Controllers;
using System.Data.SqlClient;
using System.Data;
using System.Linq.Expressions;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Etiquetas;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Security;
using Modelo = EvvaRex.Modelos.Shared.Transaccional;
using AutoMapper;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using static EvvaRex.BussinessObjects.Notifications.LocalNotificationFuncs;
using CacheInfo = EvvaRex.BussinessObjects.CacheInfo;
using LocalNotificationFuncs = EvvaRex.BussinessObjects.Notifications.LocalNotificationFuncs;
using Merlin_vw_BR_ConceptosFacturacion_Lineas = EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Lineas;
using Merlin_vw_BR_ConceptosFacturacion_Grupos = EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Grupos;
using EvvaRex_vw_TagsXItem = EvvaRex.Modelos.Shared.EvvaRex_vw_TagsXItem;
using EvvaRex_vw_BR_Tags = EvvaRex.Modelos.Shared.EvvaRex_vw_BR_Tags;
using Merlin_vw_BR_Condiciones = EvvaRex.Modelos.Shared.Merlin_vw_BR_Condiciones;
using EvvaRex_vw_ABH_SOA_FichatecnicaProduccion = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_vw_ABH_SOA_FichatecnicaProduccion;
using Merlin_BR_Tiempos = EvvaRex.Modelos.Shared.Merlin_BR_Tiempos;

namespace EvvaRex.WebApi.Service.Controllers {
    /// <summary>
    /// Has no fields, so actions share no instance state. Each action creates and disposes its own
    /// context, and the only state shared between calls goes through CacheInfo.Cache.
    /// </summary>
    public class ItemsController : System.Web.Http.ApiController {

        #region GETS

        [HttpGet]
        [Route("GetItem")]
        public async Task<string> GetItem(string credentials, decimal IdItem) {
            // The using declaration disposes the context when the method returns, which is after
            // serialization has finished.
            using var dpCx = await Infraestructure.GetServiceContext(credentials);
            var item = await ItemFuncs.GetItemAsync(IdItem, dpCx);
            // A missing item becomes a default-constructed object, so the caller gets a serialized
            // empty item instead of JSON null.
            if (item is null) item = new();
            // ReferenceLoopHandling.Ignore skips properties that would lead back to an object
            // already being written, so cyclic object graphs do not throw. The contract resolver
            // is built around the same instance that is being serialized.
            string itemS = JsonConvert.SerializeObject(item, Formatting.None, new JsonSerializerSettings() {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_ConceptosFacturacion>(item)
            });
            return itemS;
        }

        /// <summary>
        /// Este no devuelve condiciones ni tags
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("GetLineasBR")]
        public async Task<string> GetLineasBR(string credentials) {
            using var dpCx = await Infraestructure.GetServiceContext(credentials);
            var lineas = await ItemFuncs.GetLineasAsync<Merlin_vw_BR_ConceptosFacturacion_Lineas>(ItemsRequeridos.Todos, dpCx);
            string lineasS = JsonConvert.SerializeObject(lineas, Formatting.None, new JsonSerializerSettings() {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            });
            return lineasS;
        }

        [HttpGet]
        [Route("GetGruposBRByLinea")]
        public async Task<string> GetGruposBRByLinea(string credentials, decimal linea) {
            using var dpCx = await Infraestructure.GetServiceContext(credentials);
            var grupos = await ItemFuncs.GetGruposBR_ByLineaAsync(linea, dpCx);
            // The resolver receives only the first group, or null when the list is empty. The same
            // resolver instance is used for every element of the list.
            string gruposS = JsonConvert.SerializeObject(grupos, Formatting.None, new JsonSerializerSettings() {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                ContractResolver = new IgnoreNavPropertiesJSonContract<Modelo.Merlin_vw_BR_ConceptosFacturacion_Grupos>(grupos.FirstOrDefault())
            });
            return gruposS;
        }

        [HttpGet]
        [Route("GetItemsBRByGrupo")]
        public async Task<string> GetItemsBRByGrupo(string credentials, decimal grupo) {
            using var dpCx = await Infraestructure.GetServiceContext(credentials);

            #region // ITEMS
            var items = await ItemFuncs.GetItemsBR_ByGrupoAsync<Merlin_vw_BR_ConceptosFacturacion>(grupo, dpCx);
            // An empty group is replaced by one placeholder with id 0 and a message, so the
            // response always has at least one element. Callers must treat NumIdConcepto 0 as "no
            // items".
            if (items.Count == 0) items = [new() { NumIdConcepto = 0, StrDescripcionConcepto = "NO HAY ITEMS EN EL GRUPO" }];
            string itemsS = JsonConvert.SerializeObject(items, Formatting.None, new JsonSerializerSettings() {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            });
            return itemsS;
            #endregion// ITEMS
        }

        [HttpGet]
        [Route("GetFichaTecnicaProdById")]
        public async Task<string> GetFichaTecnicaProdById(string credentials, decimal idItem) {
            using var dpCx = await Infraestructure.GetServiceContext(credentials);
            // Unlike GetItem, no empty object is substituted here, so the serialized value is
            // whatever the lookup returned.
            var ficha = await ItemFuncs.GetFichaTecnicaByIdITemAsync<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion>(idItem, dpCx);
            string fichaS = JsonConvert.SerializeObject(ficha, Formatting.None, new JsonSerializerSettings() {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            });
            return fichaS;
        }

        /// <summary>
        /// Recupera el catalogo para trabajar todo en memoria en los SOAs
        /// </summary>
        /// <returns>JSON de EvvaRex_InMemoryCatalogAux con el catalogo para trabajar en api</returns>
        [HttpGet]
        [Route("GetInMemoryABHCatalog")]
        public async Task<string> GetInMemoryABHCatalog(string credentials) {
            var user = Infraestructure.GetUserCredentials(credentials);
            using var dpCx = await Infraestructure.GetServiceContext(credentials);

            #region Limpiar cache
            // Cleaning runs before any CacheInfo.Cache.GetParmAsync call in this method, so the
            // parameter reads below come after the cache has been cleaned.
            CacheInfo.Cache.CleanCache(dpCx);
            #endregion Limpiar cache

            #region Procedimiento
            // EstadoValidar collects every problem found while building the catalog. The result is
            // packed and returned even when sections failed, so callers must check the state
            // before trusting the data.
            EvvaRex_InMemoryCatalogAux result = new() { EstadoValidar = new EstadoProceso(string.Empty) };
            #region [CONCEPTO]
            #region[Conceptos de empaque]
            // A configured packaging item is kept only if a concept with that id exists and is
            // flagged as packaging material. For example, if the parameter is 15 but concept 15
            // has BitEsMaterialDeEmpaque false, the count is 0 and the id becomes null.
            var itemEmpaque = await CacheInfo.Cache.GetParmAsync<decimal?>("NumIdConceptoEmpaqueStandar", dpCx);
            int cantidadItemsEmpaque = 0;
            if (itemEmpaque.HasValue) {
                cantidadItemsEmpaque = await dpCx.SelectCount<Merlin_ConceptosFacturacion>()
                    .Where(x => x.NumIdConcepto == itemEmpaque && x.BitEsMaterialDeEmpaque == true).FirstOrDefaultAsync<int>();
                if (cantidadItemsEmpaque == 0) {
                    itemEmpaque = null;
                }
            }
            // A null value here covers both an unset parameter and an invalid one. This records an
            // inconsistency but does not stop the rest of the catalog from loading.
            if (!itemEmpaque.HasValue) {
                result.EstadoValidar.AddInconsistencia(Labels.LOGISTICA_DetalleEmpaque, Errores.PEDIDOS_ItemEmpaqueEstandarNoCreadoONoExiste);
            }
            #endregion[Conceptos de empaque]
            // The first exception skips every later section. Sections assigned before it stay in
            // the result, and later ones keep their initial values.
            try {
                #region[Lineas]
                result.Lineas = await ItemFuncs.GetLineasAsync<Merlin_vw_BR_ConceptosFacturacion_Lineas>(ItemsRequeridos.Todos, dpCx);
                #endregion[Lineas]
                #region[Grupos]
                result.Grupos = await ItemFuncs.GetGruposAsync<Merlin_vw_BR_ConceptosFacturacion_Grupos>(ItemsRequeridos.Todos, dpCx);
                #endregion[Grupos]
                #region[TAGS X ITEM]
                var tagsXItem = await Funcs.GetEtiquetasxItemAllAsync<EvvaRex_vw_TagsXItem>(dpCx);
                result.TagsXItem = tagsXItem;
                #endregion[TAGS X ITEM]
                #region[TAGS]
                result.Tags = await TagFuncs.GetTagsByGroupAsync<EvvaRex_vw_BR_Tags>(EvvaRexTagsGroups.TagGroupItemRestricion, dpCx);
                // Tags from two groups are merged into one list, restriction tags for items first
                // and then those for payment methods. AddRange relies on the first call returning
                // a list.
                result.Tags.AddRange(await TagFuncs.GetTagsByGroupAsync<EvvaRex_vw_BR_Tags>(EvvaRexTagsGroups.TagsGroup_MediosdePagoRestricciones, dpCx));
                #endregion[TAGS]
                #region[CONDICIONES COMERCIALES]
                result.Condiciones = await GrupoUbicacionFuncs.GetCondicionesAllAsync<Merlin_vw_BR_Condiciones>(0, dpCx);
                #endregion[CONDICIONES COMERCIALES]
                #region[PERMISOS]
                // The initializer awaits each entry in the order written. Security flags go
                // through SeguFuncs.AuthorizeAsync with the result object as its first argument,
                // and the remaining entries are plain cached parameters.
                result.Permisos = new() {
                    PuedeModificarPedidosConfirmados = await SeguFuncs.AuthorizeAsync(result, SecurityFlags.ModificarPedidosConfirmados, context: dpCx),
                    PuedeForzarLiberarBloqueo = await SeguFuncs.AuthorizeAsync(result, SecurityFlags.PuedeForzarLiberarBloqueo, context: dpCx),
                    PuedeDarDescuentos = await SeguFuncs.AuthorizeAsync(result, SecurityFlags.PuedeGenerarAutorizacionDescuento, context: dpCx),
                    PuedeDarObsequios = await SeguFuncs.AuthorizeAsync(result, SecurityFlags.PuedeGenerarAutorizacionObsequio, context: dpCx),
                    FacturarAlCheckIn = await CacheInfo.Cache.GetParmAsync<bool>("FacturarAlCheckIn", dpCx),
                    TrasladarPosCxC = await SeguFuncs.AuthorizeAsync(result, SecurityFlags.TrasladarPOS_CXC, context: dpCx),
                    PuedeCambiarListaAlojamiento = await SeguFuncs.AuthorizeAsync(result, SecurityFlags.Abh_CambioListaAlojamiento, context: dpCx),
                    RequerirTerceroAntesDeFacturarPos = await CacheInfo.Cache.GetParmAsync<bool>("RequerirTerceroAntesDeFacturarPos", dpCx),
                    LimitarBusquedaItemsACarta = await CacheInfo.Cache.GetParmAsync<bool>("LimitarBusquedaItemsACarta", dpCx),
                };
                #endregion[PERMISOS]
                #endregion [CONCEPTO]
                #region [ITEMS]
                // Items are built one group at a time, in the order of result.Grupos and then the
                // order returned for each group. That makes one query per group plus one technical
                // sheet query per qualifying item.
                var items = new List<Merlin_vw_BR_ConceptosFacturacion>();
                foreach (var grupo in result.Grupos) {
                    var itemsGrupo = await ItemFuncs.GetItemsBR_ByGrupoAsync<Merlin_vw_BR_ConceptosFacturacion>(grupo.NumIdGrupoProducto, dpCx);
                    foreach (var therow in itemsGrupo) {
                        #region[Fichas tecnicas]
                        // A technical sheet is attached only when an item is both produced and
                        // flagged to generate a production order on sale. Other items leave the
                        // property untouched.
                        if (therow.BitProducido && therow.BitGenerarOPAlvender) {
                            therow.EvvaRex_vw_ABH_SOA_FichatecnicaProduccion = await ItemFuncs.GetFichaTecnicaByIdITemAsync<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion>(therow.NumIdConcepto, dpCx);
                        }
                        #endregion[Fichas tecnicas]
                        items.Add(therow);
                    }
                }
                result.Items = items;
                #endregion [ITEMS]
                #region [TIEMPOS]
                result.Tiempos = await GrupoUbicacionFuncs.GetTiemposServirAsync<Merlin_BR_Tiempos>(dpCx);
                #endregion [TIEMPOS]
                #region [UBICACIONES]
                // The location type codes are passed as one comma-separated string.
                result.Ubicaciones = await GrupoUbicacionFuncs.GetGruposUbicacionesByTypeAsync<Merlin_BR_Ubicaciones>("A,C,D,H,M,P", dpCx);
                #endregion [UBICACIONES]
                #region [mEDIOS DE PAGO]
                result.MediosPago = await BussinessObjects.DocEngine.Validations.EngineFuncs.GetMediosPagoPosAsync(dpCx);
                #endregion [mEDIOS DE PAGO]
                #region [INFO EMPRESA]
                result.InfoEmpresa = await BussinessObjects.POS.PosFuncs.GetPosPrintingInfoAsync(0, dpCx);
                // Must run after InfoEmpresa is assigned, because the printing parameters are read
                // from it.
                result.PosPrintingParams = result.InfoEmpresa.PosPrintingFormatInfo;
                #endregion [INFO EMPRESA]
            } catch (Exception ex) {
                // The ?? guards against a null resource string, so the inconsistency is always
                // added with the exception attached.
                result.EstadoValidar.AddInconsistencia(Labels.ABH_Titulo, Errores.ABH_NoSePudoCargarElCatalogENMemoria ?? string.Empty, ex);
            }
            // The catalog and its validation state are packed into the single string returned to
            // the caller.
            string retorno = Modelos.Shared.ResultPack.Pack(result, result.EstadoValidar);
            #endregion
            return retorno;
        }

        #endregion GETS

        #region[SETS]
        [HttpGet]
        [Route("AdminCondicionesItem")]
        public async Task<string> AdminCondicionesItem(string credentials, string condicionJson, CrudOperation operation) {
            using var dpCx = await Infraestructure.GetServiceContext(credentials);
            // The condition is rebuilt from the JSON, but the delete path reads only its
            // IntIdCondicion.
            var cond = JsonConvert.DeserializeObject<Merlin_vw_BR_Condiciones>(condicionJson);
            EstadoProceso estado = new EstadoProceso(string.Empty);
            switch (operation) {
                case CrudOperation.Delete: // Delete
                    var mapper = TransMapper.Mapper;
                    var estadoBorrado = await GrupoUbicacionFuncs.DeleteCondicionByIdAsync(cond.IntIdCondicion, dpCx);
                    // The state returned by the deletion is converted to EstadoProceso through the
                    // shared TransMapper.Mapper before it is serialized.
                    estado = mapper.Map<EstadoProceso>(estadoBorrado);
                    break;
                default:
                    break;
            }
            string resultadoS = JsonConvert.SerializeObject(estado, new JsonSerializerSettings() {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            });
            return resultadoS;
        }

        #endregion[SETS]

        #region[Informacion basica de item]
        [HttpPost]
        [Route("GetInfoTransaccionalItem")]
        public async Task<string> GetInfoTransaccionalItem([FromBody] string genericModel) {
            // The request body is decoded into the generic model. The null-forgiving operator only
            // silences the compiler, and the context is then built from the credentials inside the
            // model.
            Modelos.Shared.Api.ApiGenericModel model = Zipper.FromZJson<Modelos.Shared.Api.ApiGenericModel>(genericModel)!;
            using var dpCx = await Infraestructure.GetServiceContext(model.Creds);
            // info starts as null, so when the lookup throws, Pack receives null data together
            // with the recorded exception.
            Modelos.Shared.Items.InfoBasicaItem? info = null; EstadoProceso estado = new();
            try {
                // The barcode is read from the model under the BarCodeItemEnVenta key.
                var parm = model.Get<string>(Modelos.Shared.Api.ApiParm.BarCodeItemEnVenta);
                info = await ItemFuncs.GetInfoTransaccionalItemByBarCodeAsync(parm, dpCx);
            } catch (Exception ex) {
                estado.AddInconsistencia(string.Empty, $"ItemsController.GetInfoTransaccionalItem()", ex);
            }
            var result = Modelos.Shared.ResultPack.Pack(info, estado);
            return result;
        }
        [HttpPost]
        [Route("GetInfoTransaccionalItemById")]
        public async Task<string> GetInfoTransaccionalItemById([FromBody] string genericModel) {
            Modelos.Shared.Api.ApiGenericModel model = Zipper.FromZJson<Modelos.Shared.Api.ApiGenericModel>(genericModel)!;
            using var dpCx = await Infraestructure.GetServiceContext(model.Creds);
            Modelos.Shared.Items.InfoBasicaItem? info = null; EstadoProceso estado = new();
            try {
                var parm = model.Get<decimal>(Modelos.Shared.Api.ApiParm.IdItem);
                // Resolves in two steps: the item is loaded by id first, and then that item, not
                // the id, is passed to build the transactional info.
                info = await ItemFuncs.GetInfoTransaccionalItemByItemIdAsync(await ItemFuncs.GetItemAsync(parm, dpCx), dpCx);
            } catch (Exception ex) {
                estado.AddInconsistencia(string.Empty, $"ItemsController.GetInfoTransaccionalItemById()", ex);
            }
            var result = Modelos.Shared.ResultPack.Pack(info, estado);
            return result;
        }
        #endregion[Informacion basica de item]

        #region[Precios]
        /// <summary>
        /// Busca cuantos precios de productos hay pendientes para generar una notificación. PARAMS NO NECESARIOS.
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("RevisarPreciosPorCambiar")]
        public async Task<string> RevisarPreciosPorCambiar([FromBody] string genericModel) {
            // Only the credentials in the model are used, because this action reads no other
            // parameters.
            Modelos.Shared.Api.ApiGenericModel model = Zipper.FromZJson<Modelos.Shared.Api.ApiGenericModel>(genericModel)!;
            using var dpCx = await Infraestructure.GetServiceContext(model.Creds);
            int cantidadPorCambiar = 0;
            EstadoProceso estado = new();
            try {
                // Counts cost rows whose PrecioActualizado is false. That number is returned and
                // also drives the notification.
                cantidadPorCambiar = await dpCx.SelectCount<Merlin_ConceptosFacturacion_Costos>().Where(x => x.PrecioActualizado == false).FirstOrDefaultAsync<int>();
                // Must come after the count, because the local function reads the captured
                // cantidadPorCambiar.
                await StartNotifyPendingPrices();
            } catch (Exception ex) {
                estado.AddInconsistencia(string.Empty, $"SvcName.RevisarPreciosPorCambiar()", ex);
            }
            var result = Modelos.Shared.ResultPack.Pack(cantidadPorCambiar, estado);
            return result;
            #region SubMetodos
            // The local function shares dpCx and cantidadPorCambiar with the enclosing method, and
            // any exception it throws is caught by the caller's try block.
            async Task StartNotifyPendingPrices() {
                var edad = await CacheInfo.Cache.GetParmAsync<bool>("BitSugerirCambioPrecioCompras", dpCx);
                // When the BitSugerirCambioPrecioCompras parameter is false, the notification is
                // left as it is.
                if (edad is false) {
                    return;
                }
                // With 3 pending prices, the PreciosPorCambiar notification gets
                // ITEMS_PrecioPorCambiar formatted with 3. With 0, its added options are removed,
                // a manual close command is added, and it is marked ended and for deletion with
                // GENERAL_TodoBienPorAca before the changes are saved.
                if (cantidadPorCambiar > 0) {
                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.Get(Notification.PreciosPorCambiar, dpCx), string.Format(Labels.ITEMS_PrecioPorCambiar, cantidadPorCambiar)));
                } else {
                    // No hay precios por cambiar
                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeToEndedAndMarkToDelete(LocalNotificationFuncs.AddManualCloseCommand(LocalNotificationFuncs.RemoveAddedOptions(LocalNotificationFuncs.Get(Notification.PreciosPorCambiar, dpCx))), Labels.GENERAL_TodoBienPorAca));
                }
            }
            #endregion SubMetodos
        }
        [HttpPost]
        [Route("GetPreciosByItem")]
        public async Task<string> GetPreciosByItem([FromBody] string genericModel) {
            Modelos.Shared.Api.ApiGenericModel model = Zipper.FromZJson<Modelos.Shared.Api.ApiGenericModel>(genericModel)!;
            using var dpCx = await Infraestructure.GetServiceContext(model.Creds);
            List<Merlin_ListaPreciosdetalle>? preciosdetalles = null; EstadoProceso estado = new();
            try {
                var parm = model.Get<decimal>(Modelos.Shared.Api.ApiParm.IdItem);
                // The list from the lookup is packed unchanged. If an exception occurs it stays
                // null and the error goes into the state.
                preciosdetalles = await ItemFuncs.GetPreciosActivosPorItem(parm, false, dpCx);
            } catch (Exception ex) {
                estado.AddInconsistencia(string.Empty, $"ItemsController.GetPreciosByItem()", ex);
            }
            var result = Modelos.Shared.ResultPack.Pack(preciosdetalles, estado);
            return result;
        }
        #endregion[Precios]
    }
}

/*
 * Links local data with an online store: it imports store categories as tags in group 41, matches
 * store products to local billing items by name, finds or creates customers for incoming orders,
 * decides the create/update/delete action per item, and queues worker calls that push item
 * updates. License status gates order processing, scheduling of item updates and creation of the
 * WordPress client. The store integration is picked from a company parameter, and WordPress media
 * calls go through a client built from CMS parameters. Database work runs on a connection cloned
 * from the passed context, with transactions committed on success and rolled back on exception.
 */
using DocumentFormat.OpenXml.Vml.Office;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Domilink;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Tasks;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using WooCommerce.NET.WordPress.v2;
using WooCommerceNET;
using Media = WooCommerce.NET.WordPress.v2.Media;
using EvvaRex_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags;

namespace EvvaRex.BussinessObjects.Domilink
{
    public static class ECommerceFuncs
    {
        /// <summary>
        /// Descargar las imagenes
        /// </summary>
        public static Task DownloadImages(EcommerceProduct product, Action action)
        {
            // The returned task is created but not started, so the caller must start it to begin
            // downloading.
            var task = new Task(async () =>
            {
                try
                {
                    // Iterates over a snapshot of the image list. Each image's Base64 is filled in
                    // turn, and the callback runs after each one, so a caller can report progress
                    // per image.
                    foreach (var image in product.Imagenes.ToList())
                    {
                        image.Base64 = await Funcs.DownloadImageToBase64(product, image.Url, image.Nombre);
                        action();
                    }
                }
                catch (Exception ex)
                {
                    // An exception on any image ends the loop, so later images keep their previous
                    // Base64. The error and its message are recorded on the product's validation
                    // state instead of being rethrown.
                    product.EstadoValidar.HandleError(true, Errors.GENERAL_ErrorActualizandoImagenECommerce, new object[] { ex.Message });
                }
            });
            return task;
        }

        public async static Task<Merlin_ListaPreciosdetalle> GetECommercePrice(int item, DapperContext context)
        {
            // Widens the item id to decimal and delegates to the decimal overload, so both
            // overloads use the same price list.
            return await GetECommercePrice(Convert.ToDecimal(item), context);
        }
        public async static Task<Merlin_ListaPreciosdetalle> GetECommercePrice(decimal item, DapperContext context)
        {
            // The price list comes from the company parameter ECommerceListaPrecios. The item's
            // active price in that list is returned, the same list used when new store customers
            // are created.
            var listaPrecios = await Cache.GetParmAsync<int>("ECommerceListaPrecios", context);
            var precio = await EngineFuncs.GetPrecioActivoByItemListaAsync(item, listaPrecios, context);
            return precio;
        }

        public async static Task ImportarCategorias(List<EcommerceCategory> categories, DapperContext context)
        {
            // Parent categories are placed before their children, so the lookup in tagsCreados can
            // find the parent's new IdTag; parents whose tag already existed are looked up in
            // tagsExistentes. A parent outside this import gives IdTagParent 0.
            var tmpCats = OrdenarPadresPrimero(categories);


            // Tags inserted in this run, searched by IdExterno (the store category id) when a
            // later child needs its parent.
            List<EvvaRex_Tags> tagsCreados = new();
            // Tags that already existed, keyed by the store category id, so children of an
            // existing category still get a parent.
            Dictionary<string, EvvaRex_Tags> tagsExistentes = new();
            var cmd = "select*" +
                      "    from EvvaRex_Tags" +
                      "    where IdGrupoTag = 41" +
                      "        and NombreTag = @NombreTag ";
            using (var dpCx = Cx.CloneOrDefault(context))
            using (var transaction = dpCx.BeginTransaction())
            {
                try
                {
                    // New tag ids start above 100000000. For example, a current max of 5 gives a
                    // first new id of 100000001, while a max of 100000050 gives 100000051.
                    var maxTag = await dpCx.SelectMax<EvvaRex_Tags>("IdTag").FirstOrDefaultAsync<int>();
                    maxTag = maxTag < 100000000 ? 100000000 : maxTag;
                    foreach (var cat in tmpCats)
                    {
                        // The counter advances for every category, even ones that already exist,
                        // so the inserted ids can have gaps.
                        maxTag += 1;
                        cat.Nombre = cat.Nombre.RemoveReturn();
                        // Existence is judged by the category name (after RemoveReturn) within
                        // group 41, not by the store id, so two store categories with the same
                        // name map to one tag.
                        var encontrado = (await dpCx.QueryAsync<EvvaRex_Tags>(cmd, new { NombreTag = cat.Nombre })).FirstOrDefault();
                        if (encontrado == null)
                        {
                            var tagParent = tagsCreados.Where(x => x.IdExterno == cat.Parent.ToString()).FirstOrDefault()
                                ?? (tagsExistentes.TryGetValue(cat.Parent.ToString(), out var existente) ? existente : null);
                            var tag = new EvvaRex_Tags
                            {
                                IdGrupoTag = 41,
                                IdTag = maxTag,
                                NombreTag = cat.Nombre,
                                Codigo = cat.Id.ToString(),
                                IdExterno = cat.Id.ToString(),
                                IdTagParent = tagParent == null ? 0 : tagParent.IdTag
                            };
                            await dpCx.InsertAsync(tag);
                            tagsCreados.Add(tag);
                        }
                        else
                        {
                            tagsExistentes[cat.Id.ToString()] = encontrado;
                        }

                    }
                    // All inserts are committed together. Any failure rolls back every tag created
                    // in this run.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // The error is recorded on the first category of the input list, whichever
                    // category actually failed.
                    categories.First().EstadoValidar.AddInconsistencia("", "", ex);
                    transaction.Rollback();
                }
            }

            using (var dpCx = Cx.CloneOrDefault(context))
            {
            }

        }
        /// <summary>
        /// Returns the categories ordered in rounds, so each category comes after its parent when
        /// that parent is in the list.
        /// </summary>
        private static List<EcommerceCategory> OrdenarPadresPrimero(List<EcommerceCategory> categories)
        {
            var ordenadas = new List<EcommerceCategory>();
            // Each round takes the pending categories whose parent is not itself still pending.
            // For example, A(Id 1, Parent 0), B(Id 2, Parent 1) and C(Id 3, Parent 2) come out as
            // A, then B, then C. The p != c test lets a category that names itself as parent be
            // taken at once.
            var pendientes = categories.OrderBy(o => o.Parent).ToList();
            while (pendientes.Count > 0)
            {
                var listas = pendientes.Where(c => !pendientes.Any(p => p != c && p.Id.ToString() == c.Parent.ToString())).ToList();
                // If no category is ready, as in a parent cycle, all remaining ones are added in
                // one round, which ends the loop instead of spinning forever.
                if (listas.Count == 0) listas = pendientes.ToList();
                ordenadas.AddRange(listas);
                pendientes = pendientes.Where(c => !listas.Contains(c)).ToList();
            }
            return ordenadas;
        }

        public async static Task EmparejarItemsConECommerce(List<EcommerceProduct> productos, DapperContext context, ProgresoTarea progreso)
        {
            using var dpCx = Cx.CloneOrDefault(context);
            using var transaction = dpCx.BeginTransaction();
            EcommerceProduct productoSeleccionado = null;
            try
            {
                // Progress is sized to the product count and advanced once per product, with the
                // product name as its label.
                progreso.IniciarProgreso(productos.Count());
                foreach (var producto in productos)
                {
                    progreso.ActualizarProgreso($"{producto.Nombre.Trim()}");
                    // Kept outside the loop body so the catch block can attach the error to the
                    // product that was being processed.
                    productoSeleccionado = producto;

                    // A product matches the first billing item whose StrDescripcionConcepto equals
                    // its name after RemoveReturn. Products with no match get an error and are
                    // marked as not syncable.
                    var encontrado = await dpCx.Select<Merlin_ConceptosFacturacion>().Where(producto.Nombre.RemoveReturn(), "StrDescripcionConcepto").FirstOrDefaultAsync<Merlin_ConceptosFacturacion>();
                    producto.ItemLocal = encontrado;
                    producto.EstadoValidar.HandleError(producto.ItemLocal == null, Errors.ITEMS_SeRequiereUnItem);
                    producto.SePuedeSincronizar = producto.ItemLocal != null;
                }
                progreso.FinalizarProgreso();
                transaction.Commit();
            }
            catch (Exception ex)
            {
                productoSeleccionado.EstadoValidar.AddInconsistencia("", "", ex);
                transaction.Rollback();
            }
        }

        public static IEcommerceIntegration GetIntegration(DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);
            // The integration id is read from the company parameter ECommerceIntegrationId (its
            // NumValue). An id that matches neither known provider gives null.
            var parametroConfiguracion = dpCx.Select<Merlin_parametrosEmpresa_Flex>().Where("ECommerceIntegrationId", "StrNombreParametro").Query<Merlin_parametrosEmpresa_Flex>().FirstOrDefault();
            var providerId = Convert.ToInt32(parametroConfiguracion.NumValue);
            return providerId switch
            {
                (int)ECommerceProviders.Domilink => new DomilinkIntegration(),
                (int)ECommerceProviders.WooCommerce => new WooCommerceIntegration(),
                _ => null,
            };
        }

        /// <summary>
        /// Maps whether the product exists in the store, and whether the item is flagged for the
        /// store, to an action. A flagged item is created when absent and updated when present. An
        /// unflagged item is deleted when present and gets READDELETE when absent. Any other lookup
        /// result gives NONE.
        /// </summary>
        public static CrudOperation GetItemOperation(ECommerceProductFound exists, Merlin_ConceptosFacturacion item, DapperContext context)
        {
            if (item.IncluirEnECommerce)
            {
                return exists switch
                {
                    ECommerceProductFound.No => CrudOperation.CREATE,
                    ECommerceProductFound.Yes => CrudOperation.UPDATE,
                    _ => CrudOperation.NONE,
                };
            }
            else
            {
                return exists switch
                {
                    ECommerceProductFound.No => CrudOperation.READDELETE,
                    ECommerceProductFound.Yes => CrudOperation.DELETE,
                    _ => CrudOperation.NONE,
                };
            }
        }

        public async static Task ProcesarOrdenesNuevas(IValidable validable, DapperContext context)
        {
            // Order processing only runs when the cached license status is active. Otherwise the
            // method returns without doing anything.
            bool licenciaEstado = (await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.LicenseStatus, context)).State;
            if (licenciaEstado)
            {
                using var dpCx = Cx.CloneOrDefault(context);
                using var transaction = dpCx.BeginTransaction();
                try
                {
                    var integration = GetIntegration(context);
                    var orders = await integration.GetNewOrders(context);
                    // Orders are imported one by one. The first failure records the exception on
                    // the validable and rolls back.
                    foreach (var order in orders)
                    {
                        await ImportarECommerceOrder(order, context);
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia("", "", ex);
                    transaction.Rollback();
                }
            }
        }

        public async static Task ImportarECommerceOrder(ECommerceOrder order, DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);
            // Starts from the standard sales-order document definition, set to dummy, programmatic
            // mode, so it is filled in code rather than by a user.
            var docDef = EngineFuncs.GetDocDefinitionPedidoDeVentaEstandar();
            docDef.Config.ModoDummie = EngineDocumentMode.Dummie;
            docDef.Config.ModoProcesamiento = ModoProcesamiento.Programatico;


            //Contrato
            docDef.Config.IdTercero = await GetIdTerceroFromOrderAsync(order, context);
            docDef.Config.Module = Modules.ECommerce;
            docDef.Config.Credentials = UserCredentials.Serialized;
            docDef.Config.FlagsModule = Modules.FacturacionVenta;
        }

        public async static Task<decimal> GetIdTerceroFromOrderAsync(ECommerceOrder order, DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);
            // Customer lookup falls back in order: store customer id, then identification equal to
            // the phone number, then the full name "First Last".
            var cliente = await TerceroFuncs.GetByECommerceId(order.Customer.ECommerceID, context);
            if (cliente == null) cliente = await TerceroFuncs.GetByIdentificacionAsync(order.Customer.PhoneNumber, context);
            if (cliente == null) cliente = await TerceroFuncs.GetByNombreAsync(order.Customer.FirstName + " " + order.Customer.LastName, context);
            if (cliente == null)
            {
                // A new customer uses the phone number as identification, telephone and mobile,
                // gets the store price list parameter and the default identification type, and is
                // flagged as a client.
                EvvaRex_Person tmpPerson = new()
                {

                    IntIdempresa = (await Cache.GetAsync<InfoEmpresa>(0, dpCx)).IntIdEmpresa,
                    NumIdContrato = 0,
                    NumContratoNumero = 0,
                    IntDigitoVerificacion = null,
                    StrNitUsuario = order.Customer.PhoneNumber,
                    PrimerNombre = TerceroFuncs.SepararNombres(order.Customer.FirstName)[0],
                    SegundoNombre = TerceroFuncs.SepararNombres(order.Customer.FirstName)[1],
                    PrimerApellido = TerceroFuncs.SepararNombres(order.Customer.LastName)[0],
                    SegundoApellido = TerceroFuncs.SepararNombres(order.Customer.LastName)[1],
                    IntIdListaPrecios = await Cache.GetParmAsync<int>("ECommerceListaPrecios", context),
                    StrEmail = order.Customer.EMail,
                    StrTelefono = order.Customer.PhoneNumber,
                    StrTeleFonoMoviltercero = order.Customer.PhoneNumber,
                    StrDireccion = order.Customer.Address,
                    IntIdTipoIdentificacion = await TerceroFuncs.GetTipoIdentificacionPredeterminado(context),
                    BitCliente = true,
                    ECommerceID = order.Customer.ECommerceID
                };
                var person = tmpPerson;
                cliente = await TerceroFuncs.CreateFrom(person, context);
            }
            // The contract id is returned whether the customer was found or newly created.
            return cliente.NumIdContrato;
        }


        public static async Task ProgramECommerceUpdateAllItems(DapperContext context)
        {
            bool licenciaEstado = (await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.LicenseStatus, context)).State;
            if (licenciaEstado)
            {
                using var dpCx = Cx.CloneOrDefault(context);
                var item = new Merlin_ConceptosFacturacion();
                // Only the NumIdConcepto of items flagged for the store is loaded, as decimals.
                var itemsToUpdate = await dpCx.Select<Merlin_ConceptosFacturacion>(nameof(item.NumIdConcepto)).Where(g => g.IncluirEnECommerce == true).ToListAsync<decimal>();
                foreach (var itemToUpdate in itemsToUpdate)
                {
                    // Each item id becomes one call to the WorkerUpdateECommerceItem worker, with
                    // the id passed as text. The calls are awaited one after another.
                    await TaskFuncs.CallInternalServiceWorkerAsync("WorkerUpdateECommerceItem", new string[] { itemToUpdate.ToString("G0") }, dpCx);
                }
            }
        }

        public static async Task ProgramEcommerceUpdateByPurchaseOrder(string purchaseOrderId, DapperContext context)
        {
            var licenciaEstado = (await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.LicenseStatus, context)).State;
            if (licenciaEstado)
            {
                using var dpCx = Cx.CloneOrDefault(context);
                // Picks items in the given document whose cost changed and whose unit cost is
                // above zero, so only items with a new positive cost get a store update.
                var cmd = "SELECT NumIdConcepto" +
                          "    FROM Merlin_vw_Inv_Costos_x_Documento" +
                          "    WHERE StrIdDocumento = @StrIdDocumento" +
                          "        AND NumValorCostoAnterior<> NumValorCostoActual" +
                          "        AND NumCostoUnitaro > 0 ";

                var itemsToUpdate = (await dpCx.QueryAsync<decimal>(cmd, new { StrIdDocumento = purchaseOrderId })).ToList();
                foreach (var itemToUpdate in itemsToUpdate)
                {
                    await TaskFuncs.CallInternalServiceWorkerAsync("WorkerUpdateECommerceItem", new string[] { itemToUpdate.ToString("G0") }, dpCx);
                }
            }
        }

        public static async Task<WPObject> GetWordPressObject(DapperContext context)
        {

            var licenciaEstado = (await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.LicenseStatus, context)).State;
            if (licenciaEstado)
            {
                // The WordPress REST client is built from three company parameters: API URL, user
                // and password. An inactive license returns null instead of a client.
                var url = await Cache.GetParmAsync<string>("ECommerceCMSApiURL", context);
                var usr = await Cache.GetParmAsync<string>("ECommerceCMSUser", context);
                var pwd = await Cache.GetParmAsync<string>("ECommerceCMSUserPassword", context);

                var api = new RestAPI(url, usr, pwd);
                var client = new WPObject(api);
                return client;
            }
            return null;

        }

        public static async Task<Media> WpCreateImage(string name, string path, DapperContext context)
        {
            try
            {
                var client = await GetWordPressObject(context);

                var tmpName = GetImageName(name, path);
                // Uploads the file at path under a unique, web-safe name built from the given
                // name.
                var media = await client.Media.Add(tmpName.GetWebAcceptableString(), path);
                return media;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static string GetImageName(string name, string path)
        {
            // Puts a new GUID between the base name and the extension. For example, "foto.jpg"
            // becomes "foto" + GUID + ".jpg", so repeated uploads of the same name do not collide.
            // The path argument does not affect the name.
            return $"{System.IO.Path.GetFileNameWithoutExtension(name)}{System.Guid.NewGuid()}{System.IO.Path.GetExtension(name)}";
        }

        public static async Task<Media> WpUpdateImage(int imageId, string name, string path, DapperContext context)
        {
            try
            {
                var client = await GetWordPressObject(context);
                // Replacing an image means deleting the old media, if it exists, and uploading a
                // new one. The returned media therefore has a new id that callers must store in
                // place of imageId.
                var media = await client.Media.Get(imageId);
                var resultadoS = JsonConvert.SerializeObject(media);
                if (media != null) media = await client.Media.Delete(imageId, true);
                var tmpName = GetImageName(name, path);
                media = await client.Media.Add(tmpName.GetWebAcceptableString(), path);
                return media;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static async Task WpDeleteImage(int id, DapperContext context)
        {
            var client = await GetWordPressObject(context);
            // Passes force=true so WordPress removes the media permanently instead of expecting a
            // trash step. The result is discarded.
            var media = await client.Media.Delete(id, true);
        }

        public static async Task WpGetImage(int id, DapperContext context)
        {
            var client = await GetWordPressObject(context);
            // Fetches the media by id and discards the result, so a call only checks that the
            // request succeeds.
            var media = await client.Media.Get(id);
        }





    }
}

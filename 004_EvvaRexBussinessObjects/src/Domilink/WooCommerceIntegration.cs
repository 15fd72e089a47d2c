/*
 * Links local items to a WooCommerce shop: it publishes items as products with their price and
 * image, writes the shop id back to the item, reads orders, customers, products and categories
 * into the program's own types, creates shop categories from tags, and queues product image
 * downloads. Every call that talks to the shop builds a new client from the settings through
 * GetClientAsync. The only state kept between calls is the download queue, its image count and the
 * shared Progreso, so ProgramarDescaga must fill the queue before IniciarDescargas starts it.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using WooCommerceNET;
using WooCommerceNET.WooCommerce.v3;
using EvvaRex_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags;

namespace EvvaRex.BussinessObjects.Domilink
{
    /// <summary>
    /// WooCommerce shop sync over its REST API: the shop URL (wp-json/wc/v3/), key and secret are the
    /// ECommerceIntegrationURL, ECommerceToken and ECommerceSecret settings. Items are linked to shop
    /// products by Merlin_ConceptosFacturacion.ECommerceId and carry their concept id as sku.
    /// </summary>
    public class WooCommerceIntegration : BaseModel, IEcommerceIntegration
    {
        /// <summary>
        /// Products whose images wait to be downloaded; ProgramarDescaga adds to it, and
        /// IniciarDescargas or a restart empties it.
        /// </summary>
        private readonly List<EcommerceProduct> descargas = new List<EcommerceProduct>();

        public WooCommerceIntegration()
        {
            // One progress object is created here and reused by PublicarEmparejamiento and
            // IniciarDescargas, each of which restarts it with its own total.
            Progreso = new ProgresoTarea { RealTimeMode = true, ModoContador = true };
        }

        private ProgresoTarea _Progreso;
        public ProgresoTarea Progreso { get => _Progreso; set => SetProperty(ref _Progreso, value); }

        private decimal _CantidadImagenesDescargar;
        /// <summary>
        /// Number of images queued so far; IniciarDescargas uses it as the progress total, and only
        /// a restart sets it back to 0.
        /// </summary>
        public decimal CantidadImagenesDescargar { get => _CantidadImagenesDescargar; set => SetProperty(ref _CantidadImagenesDescargar, value); }

        private bool _DownLoadingImages;
        public bool DownLoadingImages { get => _DownLoadingImages; set => SetProperty(ref _DownLoadingImages, value); }

        /// <summary>
        /// The three settings are read again on each call, so a changed URL, key or secret takes
        /// effect on the next call.
        /// </summary>
        private static async Task<WCObject> GetClientAsync(DapperContext context) =>
            new WCObject(new RestAPI(await Cache.GetParmAsync<string>("ECommerceIntegrationURL", context),
                await Cache.GetParmAsync<string>("ECommerceToken", context),
                await Cache.GetParmAsync<string>("ECommerceSecret", context)));

        public async Task<bool> IsServiceAvailable(DapperContext context)
        {
            try
            {
                // Asking for a single product is enough to prove that the URL and credentials
                // work; any exception is logged and reported as unavailable.
                await (await GetClientAsync(context)).Product.GetAll(new Dictionary<string, string> { ["per_page"] = "1" });
                return true;
            }
            catch (Exception ex)
            {
                this.WriteToLog(Errors.GENERAL_ErrorContactandoServicioECommerce.Descripcion, ex);
                return false;
            }
        }

        /// <summary>
        /// Item and price as a shop product. A regular (list) price above the sale price publishes the
        /// item on sale at the sale price; otherwise the sale price is the regular price and no sale is set.
        /// </summary>
        public static Product ToWooProduct(Merlin_ConceptosFacturacion item, Merlin_ListaPreciosdetalle precio)
        {
            // Example: regular 12000 and sale 10000 give regular_price "12000" and sale_price
            // "10000"; regular 9000 and sale 10000 give regular_price "10000" and an empty
            // sale_price. "0.##" keeps at most two decimals, so 10.456 is sent as "10.46".
            var enOferta = precio.PrecioRegular > precio.NumValorFacturacion;
            return new Product
            {
                name = item.StrDescripcionConcepto,
                description = item.StrDescripcionConcepto,
                sku = item.NumIdConcepto.ToString("0", CultureInfo.InvariantCulture),
                regular_price = (enOferta ? precio.PrecioRegular : precio.NumValorFacturacion).ToString("0.##", CultureInfo.InvariantCulture),
                sale_price = enOferta ? precio.NumValorFacturacion.ToString("0.##", CultureInfo.InvariantCulture) : "",
            };
        }

        /// <summary>
        /// No when the item has no shop id or the shop answers 404; NetworkError when the shop cannot be asked.
        /// </summary>
        public async Task<ECommerceProductFound> ExistsInECommerce(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            // An item with no shop id is reported as absent without contacting the shop.
            if (item.ECommerceId == null) return ECommerceProductFound.No;
            try
            {
                await (await GetClientAsync(context)).Product.Get(item.ECommerceId.Value);
                return ECommerceProductFound.Yes;
            }
            catch (Exception ex)
            {
                // Only a 404 status means the product is gone; any other status, or a message with
                // no status, is taken as a network problem.
                return GetStatus(ex) == 404 ? ECommerceProductFound.No : ECommerceProductFound.NetworkError;
            }
        }

        private static int GetStatus(Exception ex)
        {
            // The exception message is read as a WooCommerce error JSON and data.status is taken
            // from it; a message that is not such JSON, or has no status, gives 0.
            try { return JsonConvert.DeserializeObject<WooCommerceMessage>(ex.Message)?.data?.status ?? 0; }
            catch (JsonException) { return 0; }
        }

        /// <summary>
        /// Creates, updates or deletes the item's shop product as ECommerceFuncs.GetItemOperation decides
        /// and keeps the shop id on the item; a failure is left on item.EstadoValidar so the caller retries.
        /// </summary>
        public async Task UpdateProduct(Merlin_ConceptosFacturacion item, Merlin_ListaPreciosdetalle precio, bool incluirImagenes, DapperContext context)
        {
            try
            {
                var client = await GetClientAsync(context);
                // The operation comes from the existence check, so the same call both probes the
                // shop and decides between create, update and delete.
                var operacion = ECommerceFuncs.GetItemOperation(await ExistsInECommerce(item, context), item, context);
                if (operacion == CrudOperation.NONE)
                {
                    item.EstadoValidar.HandleError(true, Errors.GENERAL_ErrorContactandoServicioECommerce);
                    return;
                }
                // Only DELETE removes the product from the shop; true is passed as the force
                // argument.
                if (operacion == CrudOperation.DELETE) await client.Product.Delete(item.ECommerceId.Value, true);
                // DELETE and READDELETE both clear the item's shop id; READDELETE does so without
                // calling the shop.
                if (operacion == CrudOperation.DELETE || operacion == CrudOperation.READDELETE)
                {
                    await GuardarECommerceId(item, null, context);
                    return;
                }
                // Callers may pass a null price (PublicarEmparejamiento does), and then the item's
                // shop price is looked up.
                precio ??= await ECommerceFuncs.GetECommercePrice(item.NumIdConcepto, context);
                var product = ToWooProduct(item, precio);
                // The image is attached to the product before the request is sent, so its media id
                // travels in the same create or update.
                if (incluirImagenes) await AdjuntarImagen(item, product, context);
                // Any operation that is not CREATE and reaches this point updates the existing
                // shop id. The id the shop returns is saved, which is how a new product becomes
                // linked to the item.
                var result = operacion == CrudOperation.CREATE ? await client.Product.Add(product) : await client.Product.Update(item.ECommerceId.Value, product);
                await GuardarECommerceId(item, result.id, context);
            }
            catch (Exception ex)
            {
                // Any failure is recorded as an inconsistency on the item instead of being thrown;
                // PublicarEmparejamiento reads it through TieneInconsistencias.
                item.EstadoValidar.AddInconsistencia("", "", ex);
            }
        }

        private static async Task AdjuntarImagen(Merlin_ConceptosFacturacion item, Product product, DapperContext context)
        {
            // The error from an earlier attempt is cleared first, so a successful upload leaves no
            // stale image error on the item.
            item.EstadoValidar.RemoveError(Errors.GENERAL_ErrorActualizandoImagenECommerce);
            try
            {
                var path = await Funcs.GetImageToTemporalPath(item, ItemFuncs.GetPrefijoImagenes(item), ImagenesEstandar.eCommerce, context);
                // The media file is named from the trimmed product name plus the extension of the
                // temporary image, e.g. "Café" and ".jpg" give "Café.jpg".
                var media = await ECommerceFuncs.WpCreateImage(product.name.Trim() + System.IO.Path.GetExtension(path), path, context);
                product.images = new List<ProductImage> { new ProductImage { id = media.id } };
            }
            catch (Exception ex)
            {
                // The product is still sent without its image.
                item.EstadoValidar.HandleError(true, Errors.GENERAL_ErrorActualizandoImagenECommerce, new object[] { ex.ToString() });
            }
        }

        private static async Task GuardarECommerceId(Merlin_ConceptosFacturacion item, int? id, DapperContext context)
        {
            // The in-memory item is updated too, so later calls in the same flow see the new id;
            // PublicarEmparejamiento relies on this before calling UpdateProduct.
            item.ECommerceId = id;
            item.EcommerceLastUpdatedDate = DateTime.Now;
            using var dpCx = Cx.CloneOrDefault(context);
            await dpCx.ExecuteAsync("update Merlin_ConceptosFacturacion set ECommerceId = @ECommerceId, EcommerceLastUpdatedDate = @EcommerceLastUpdatedDate where NumIdConcepto = @NumIdConcepto",
                new { item.ECommerceId, item.EcommerceLastUpdatedDate, item.NumIdConcepto });
        }

        public async Task DeleteProduct(int id, DapperContext context)
        {
            await (await GetClientAsync(context)).Product.Delete(id, true);
        }

        public async Task<List<ECommerceOrder>> GetNewOrders(DapperContext context)
        {
            // Only orders in "processing" status are read, and a single page of at most 100,
            // unlike ReadAll.
            var orders = await (await GetClientAsync(context)).Order.GetAll(new Dictionary<string, string> { ["status"] = "processing", ["per_page"] = "100" });
            return orders.Select(ToECommerceOrder).ToList();
        }

        public async Task<ECommerceOrder> GetPurchaceOrder(int orderId, DapperContext context)
        {
            return ToECommerceOrder(await (await GetClientAsync(context)).Order.Get(orderId));
        }

        private static ECommerceOrder ToECommerceOrder(Order order)
        {
            // Null ids from the shop become 0.
            var result = new ECommerceOrder { ECommerceID = order.id ?? 0, Customer = ToCustomer(order.customer_id ?? 0, order.billing, order.shipping) };
            // The sku is turned back into the concept id that ToWooProduct wrote; a sku that is
            // not a number gives item id 0.
            result.Items.AddRange((order.line_items ?? new List<OrderLineItem>()).Select(l => new ECommerceOrderItem
            {
                ItemId = decimal.TryParse(l.sku, NumberStyles.Number, CultureInfo.InvariantCulture, out var id) ? id : 0,
                ItemName = l.name,
                ECommerceID = l.product_id ?? 0,
                Quantity = l.quantity ?? 0,
                Price = l.price ?? 0,
            }));
            // Each shipping line becomes one extra item with quantity 1, its price parsed from the
            // total text, and marked IsShipping.
            result.Items.AddRange((order.shipping_lines ?? new List<OrderShippingLine>()).Select(s => new ECommerceOrderItem
            {
                ItemName = s.method_title,
                Quantity = 1,
                Price = decimal.TryParse(s.total, NumberStyles.Number, CultureInfo.InvariantCulture, out var total) ? total : 0,
                IsShipping = true,
            }));
            return result;
        }

        private static ECommerceCustomer ToCustomer(int id, OrderAddress billing, OrderAddress shipping)
        {
            // A missing billing address becomes an empty one, so the customer fields end up null
            // instead of throwing; a missing shipping address leaves ShippingInfo null.
            billing ??= new OrderAddress();
            return new ECommerceCustomer
            {
                ECommerceID = id,
                PhoneNumber = billing.phone,
                EMail = billing.email,
                FirstName = billing.first_name,
                LastName = billing.last_name,
                Address = billing.address_1,
                Department = billing.state,
                City = billing.city,
                PostalCode = billing.postcode,
                Country = billing.country,
                ShippingInfo = shipping == null ? null : new ECommerceShipingInfo
                {
                    FirstName = shipping.first_name,
                    LastName = shipping.last_name,
                    Address = shipping.address_1,
                    Department = shipping.state,
                    City = shipping.city,
                    PostalCode = shipping.postcode,
                    Country = shipping.country,
                },
            };
        }

        public async Task<ECommerceCustomer> GetCustomer(int id, DapperContext context)
        {
            var customer = await (await GetClientAsync(context)).Customer.Get(id);
            var result = ToCustomer(customer.id ?? 0, customer.billing, customer.shipping);
            // When the billing address has no e-mail, the account's e-mail is used.
            result.EMail ??= customer.email;
            return result;
        }

        /// <summary>The items whose cost the purchase changed are queued to be updated on the shop.</summary>
        public Task UpdatePurchaseOrder(string idDocumento, DapperContext context)
        {
            return ECommerceFuncs.ProgramEcommerceUpdateByPurchaseOrder(idDocumento, context);
        }

        /// <summary>Every product and category of the shop, read page by page.</summary>
        public async Task<EcommerceProductsInfo> GetProductsInfo(DapperContext context)
        {
            var client = await GetClientAsync(context);
            // Products and then categories are read over all of their pages with ReadAll.
            var productos = await ReadAll(client.Product);
            var categorias = await ReadAll(client.Category);
            return new EcommerceProductsInfo
            {
                Categorias = categorias.Select(c => new EcommerceCategory { Id = c.id ?? 0, Nombre = c.name, Parent = c.parent }).ToList(),
                Productos = productos.Select(p => new EcommerceProduct
                {
                    Id = p.id ?? 0,
                    Nombre = p.name,
                    Sku = p.sku,
                    Precio = ParsePrice(string.IsNullOrEmpty(p.sale_price) ? p.regular_price : p.sale_price),
                    PrecioRegular = ParsePrice(p.regular_price),
                    Categorias = new System.Collections.ObjectModel.ObservableCollection<EcommerceCategory>((p.categories ?? new List<ProductCategoryLine>()).Select(c => new EcommerceCategory { Id = c.id ?? 0, Nombre = c.name })),
                    Imagenes = (p.images ?? new List<ProductImage>()).Select(i => new ECommerceImage { Id = i.id ?? 0, Nombre = i.name, Url = i.src }).ToList(),
                }).ToList(),
            };
        }

        private static decimal ParsePrice(string price) =>
            decimal.TryParse(price, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0;

        private static async Task<List<T>> ReadAll<T>(WCItem<T> resource)
        {
            var result = new List<T>();
            // Pages of 100 are requested until one comes back shorter. With 250 products the pages
            // hold 100, 100 and 50, which is three requests; with exactly 200, a third request
            // returns an empty page and ends the loop.
            for (var page = 1; ; page++)
            {
                var items = await resource.GetAll(new Dictionary<string, string> { ["page"] = page.ToString(), ["per_page"] = "100" });
                result.AddRange(items);
                if (items.Count < 100) return result;
            }
        }

        /// <summary>
        /// Paired products keep their shop id on the local item and are published from it (description,
        /// price, sku); products with no local item are deleted from the shop.
        /// </summary>
        public async Task PublicarEmparejamiento(EcommerceProductsInfo info, DapperContext context)
        {
            // The progress total is the number of products, and it advances by one per product,
            // whichever branch that product takes.
            Progreso.IniciarProgreso(info.Productos.Count);
            foreach (var producto in info.Productos)
            {
                Progreso.ActualizarProgreso(producto.Nombre);
                // The shop id is saved before UpdateProduct, so the existence check asks the shop
                // for that paired id. The update then sends the item's shop price without images.
                if (producto.SePuedeSincronizar)
                {
                    await GuardarECommerceId(producto.ItemLocal, producto.Id, context);
                    await UpdateProduct(producto.ItemLocal, null, false, context);
                    // The product's status follows from whether UpdateProduct left inconsistencies
                    // on the paired item.
                    producto.Estado = producto.ItemLocal.EstadoValidar.TieneInconsistencias ? ECommerceSyncStatus.NoSincronizado : ECommerceSyncStatus.Sincronizado;
                }
                else
                {
                    // A product that cannot be synchronised is deleted from the shop, and no local
                    // item changes.
                    await DeleteProduct(producto.Id, context);
                    producto.Estado = ECommerceSyncStatus.Eliminado;
                }
            }
            Progreso.FinalizarProgreso();
        }

        /// <summary>The tag becomes a shop category under its parent's category; the new category id is returned.</summary>
        public async Task<int> CreateCategory(EvvaRex_Tags tag, DapperContext context)
        {
            var client = await GetClientAsync(context);
            using var dpCx = Cx.CloneOrDefault(context);
            // The parent tag is looked up only when the tag has one (IdTagParent not 0). The
            // parent's IdExterno is read as the shop id of its category.
            var parent = tag.IdTagParent == 0 ? null : (await dpCx.QueryAsync<EvvaRex_Tags>("select * from EvvaRex_Tags where IdTag = @IdTagParent", new { tag.IdTagParent })).FirstOrDefault();
            var categoria = await client.Category.Add(new ProductCategory
            {
                name = tag.NombreTag,
                parent = int.TryParse(parent?.IdExterno, out var idParent) ? idParent : null,
            });
            // A missing or non-numeric parent IdExterno creates the category at the top level
            // (parent null), and a missing id in the answer returns 0.
            return categoria.id ?? 0;
        }

        /// <summary>Queues a product's images; restart empties the queue first.</summary>
        public void ProgramarDescaga(EcommerceProduct product, bool restart = false)
        {
            // A restart only empties the queue and resets the count; the product passed with it is
            // not queued.
            if (restart)
            {
                descargas.Clear();
                CantidadImagenesDescargar = 0;
                return;
            }
            descargas.Add(product);
            // A product with no image list adds 0 to the count.
            CantidadImagenesDescargar += product.Imagenes?.Count ?? 0;
        }

        /// <summary>Starts the downloads of the queued products; the progress advances by one per image.</summary>
        public void IniciarDescargas()
        {
            Progreso.IniciarProgreso(CantidadImagenesDescargar);
            // The loop runs over a copy of the queue. Each product's download task is started here
            // and not awaited, so the method returns while the downloads still run, and the
            // callback advances the progress once per image.
            foreach (var product in descargas.ToList())
            {
                ECommerceFuncs.DownloadImages(product, () => Progreso.ActualizarProgreso(product.Nombre)).Start();
            }
            // The queue is emptied once the tasks are started, so a later call does not start them
            // again; CantidadImagenesDescargar keeps its value until a restart.
            descargas.Clear();
        }
    }
}

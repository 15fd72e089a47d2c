/*
 * Sends catalogue items from the billing side to the Domilink store. The four-argument
 * UpdateProduct fetches a client, builds a Domilink product from a billing concept and sends it as
 * JSON with the context's credentials. Building the product looks up the e-commerce price and then
 * attaches the item's eCommerce image. The image is fetched to a temporary path, zipped to base64,
 * uploaded through UpdateMediaAsync, and the media the server returns is added to the product
 * before it is sent. Image failures are recorded on the item's validation state rather than
 * thrown, so the product update still goes out.
 */
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Domilink;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using EvvaRex_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags;
namespace EvvaRex.BussinessObjects.Domilink
{
    public class DomilinkIntegration : BaseModel, IEcommerceIntegration
    {
        public DomilinkIntegration()
        {
            // Progress is created at construction in real-time, counter mode, so Progreso is never
            // null before first use.
            Progreso = new ProgresoTarea { RealTimeMode = true, ModoContador = true };
        }

        /// <summary>
        /// These backing fields are set through BaseModel.SetProperty rather than assigned
        /// directly.
        /// </summary>
        private ProgresoTarea _Progreso;
        public ProgresoTarea Progreso { get => _Progreso; set => SetProperty(ref _Progreso, value); }

        private decimal _CantidadImagenesDescargar;
        public decimal CantidadImagenesDescargar { get => _CantidadImagenesDescargar; set => SetProperty(ref _CantidadImagenesDescargar, value); }

        private bool _DownLoadingImages;
        public bool DownLoadingImages { get => _DownLoadingImages; set => SetProperty(ref _DownLoadingImages, value); }

        public Task<int> CreateCategory(EvvaRex_Tags tag, DapperContext context)
        {
            throw new NotImplementedException();
        }

        public Task DeleteProduct(int id, DapperContext context)
        {
            throw new NotImplementedException();
        }

        public Task<ECommerceProductFound> ExistsInECommerce(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            throw new NotImplementedException();
        }

        public Task<ECommerceCustomer> GetCustomer(int id, DapperContext context)
        {
            throw new NotImplementedException();
        }

        public Task<List<ECommerceOrder>> GetNewOrders(DapperContext context)
        {
            throw new NotImplementedException();
        }

        public Task<EcommerceProductsInfo> GetProductsInfo(DapperContext context)
        {
            throw new NotImplementedException();
        }

        public Task<ECommerceOrder> GetPurchaceOrder(int orderId, DapperContext context)
        {
            throw new NotImplementedException();
        }

        public void IniciarDescargas()
        {
            throw new NotImplementedException();
        }

        public void ProgramarDescaga(EcommerceProduct product, bool restart = false)
        {
            throw new NotImplementedException();
        }

        public Task PublicarEmparejamiento(EcommerceProductsInfo info, DapperContext context)
        {
            throw new NotImplementedException();
        }

        public Task UpdateProduct(Merlin_ConceptosFacturacion item, Merlin_ListaPreciosdetalle precio, DapperContext context)
        {
            throw new NotImplementedException();
        }

        public async Task UpdateProduct(Merlin_ConceptosFacturacion item, Merlin_ListaPreciosdetalle precio, bool incluirImagenes, DapperContext context)
        {
            var client = ServicesFactory.GetDomilinkClient();


            // The product is built first because its image upload adds the server's media entry to
            // product.Media, which must be in place before serialization.
            var product = await GetDomilinkProductFromMerlinIten(item, true, context);

            // The whole product, media included, is serialized with ToZJson and sent with the
            // credentials from the data context.
            await client.UpdateProductAsync(context.GetCredentials(), product.ToZJson());


        }

        public Task UpdatePurchaseOrder(string idDocumento, DapperContext context)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Name and Description both take StrDescripcionConcepto. Id is the billing concept's
        /// NumIdConcepto.
        /// </summary>
        static async Task<global::EvvaRex.Modelos.Shared.Domilink.Products> GetDomilinkProductFromMerlinIten(Merlin_ConceptosFacturacion item, bool inlcuirImagenes, DapperContext context)
        {
            // Price carries the selling value (NumValorFacturacion), and RegularPrice carries
            // PrecioRegular, both from the same lookup.
            var price = await ECommerceFuncs.GetECommercePrice(item.NumIdConcepto, context);

            var product = new Modelos.Shared.Domilink.Products
            {
                Id = item.NumIdConcepto,
                Name = item.StrDescripcionConcepto,
                Description = item.StrDescripcionConcepto,
                Price = price.NumValorFacturacion,
                RegularPrice = price.PrecioRegular,
              

            };

            // Images are attached after the fields are set, because the image file name is taken
            // from product.Name.
            await AdjuntarImagenes(item, product, context);

            return product;
        }

        private static async Task AdjuntarImagenes(Merlin_ConceptosFacturacion item, Modelos.Shared.Domilink.Products product, DapperContext context)
        {
            // Any earlier image error is cleared first, so a successful retry leaves no stale
            // error; a new failure adds it back in the catch below.
            item.EstadoValidar.RemoveError(Errors.GENERAL_ErrorActualizandoImagenECommerce);

            try
            {
                var picotogramaPath = await Funcs.GetImageToTemporalPath(item, ItemFuncs.GetPrefijoImagenes(item), ImagenesEstandar.eCommerce, context);

                await AttachDomilinkProductImage(product, picotogramaPath, context);
            }
            catch(Exception ex)
            {
                // The full exception text is stored as the error argument and nothing is rethrown,
                // so the caller goes on to send the product without the new image.
                item.EstadoValidar.HandleError(true, Errors.GENERAL_ErrorActualizandoImagenECommerce, new object[] { ex.ToString() });
            }
        }

        private static async Task AttachDomilinkProductImage(Modelos.Shared.Domilink.Products product, string path, DapperContext context)
        {
            // Surrounding spaces are trimmed and the source file's extension is kept, e.g. Name "
            // Cafe 500g " and path "/tmp/a1.png" give "Cafe 500g.png".
            var imageName = product.Name.Trim() + Path.GetExtension(path);

            // An empty collection replaces null so FirstOrDefault and Add below can run.
            product.Media = product.Media ?? new System.Collections.ObjectModel.ObservableCollection<Media>(new List<Media>());

            // The first existing media entry is reused when present, carrying its Id and Url into
            // the request; otherwise a blank Media is sent.
            var media = product.Media.FirstOrDefault() ?? new Media();

            media.Id = media.Id;
            media.Name = imageName;
            media.Url = media.Url;
            media.B64Content = Zipper.ZipFileToBase64(path);

            var client = ServicesFactory.GetDomilinkClient();

            // The raw string reply is parsed as an EvvaRexSoaResult and unwrapped into the Media
            // the server stored.
            string resultString = await client.UpdateMediaAsync(context.GetCredentials(), media.ToZJson());

            var result = ServicesFactory.GetResultFromEvvaRexSoaresult<Media>(resultString.FromZJson<EvvaRexSoaResult>());

            // The returned media is appended; the entry used for the request stays in the
            // collection as well.
            product.Media.Add(result);
        }


        public async Task<bool> IsServiceAvailable(DapperContext context)
        {
            throw new NotImplementedException();

        }
    }
}

/*
 * View model that pairs e-commerce products with local items and publishes that pairing. Product
 * and category data come either from Integration.GetProductsInfo or from text files that
 * SaveSyncFile writes to an ECommerce documents folder and LoadSyncFile reads back. Each product
 * that still lacks a local item gets a search whose callback, ItemEncontradoSenderCallBack, looks
 * up the chosen item and marks the product syncable. Publishing takes two steps: PublicarCambios
 * sets Confirmar, and ConfirmarPublicacion clears it and sends the pairing through Integration.
 * Every property change raised by this object re-queries the CanExecute state of four commands.
 */
using System.Windows.Input;
using System.ComponentModel;
using System.Threading.Tasks;
using EvvaRex.Modelos.Base;
using System.Linq;
using EvvaRex.BussinessObjects.Domilink;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Recursos.Lenguaje;
using System.IO;
using EvvaRex.Helpers;
using EvvaRex.FileManager;
using eCommerceFuncs = EvvaRex.BussinessObjects.Domilink.ECommerceFuncs;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class ItemsSincronizarECommerceVM : BaseModel
    {
        public ItemsSincronizarECommerceVM()
        {
            Init(Cx.CloneOrDefault(null));
        }

        public ItemsSincronizarECommerceVM(DapperContext context)
        {
            Init(context);
        }

        /// <summary>
        /// Shared by both constructors. The order matters: commands are created first, because
        /// setting TextoConfirmarPublicar and ArchivoSync after the subscription raises
        /// PropertyChanged, and that calls RefreshCommands, which dereferences the commands.
        /// </summary>
        void Init(DapperContext context)
        {
            DelegateCommands();
            Context = context;
            // Integration has to be set before the subscription below, because RefreshCommands
            // evaluates CanExecuteDownloadImages, which reads Integration.DownLoadingImages.
            Integration = eCommerceFuncs.GetIntegration(Context);
            this.PropertyChanged += ItemsSincronizarECommerceVM_PropertyChanged;
            TextoConfirmarPublicar = Labels.ECOMMERCE_Sincronizar;
            // Only a file name. GetSyncFileName joins it to the ECommerce documents folder.
            ArchivoSync = "ECommerceSyncFile.txt";
        }

        private void ItemsSincronizarECommerceVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any notifying property triggers this. For example, assigning EcommerceProductsInfo
            // re-evaluates SeleccionarNoSyncCommand, which is enabled only once that value is
            // non-null.
            RefreshCommands();
            // Toggling SeleccionarTodo overwrites SePuedeSincronizar on every product, including
            // ones without a local item. Before any products are loaded there is nothing to mark.
            if (e.PropertyName == nameof(SeleccionarTodo) && EcommerceProductsInfo?.Productos != null)
            {
                foreach (EcommerceProduct prod in EcommerceProductsInfo.Productos)
                    prod.SePuedeSincronizar = SeleccionarTodo;
            }
        }

        /// <summary>
        /// Not a notifying property. Every data call in this class, including the search callback,
        /// uses this context.
        /// </summary>
        DapperContext Context { get; set; }
        public IEcommerceIntegration Integration { get; set; }

        EcommerceProductsInfo _EcommerceProductsInfo;
        /// <summary>
        /// Null until GetProductsInfo or LoadSyncFile assigns a new instance. Each assignment
        /// replaces the whole product and category set.
        /// </summary>
        public EcommerceProductsInfo EcommerceProductsInfo { get => _EcommerceProductsInfo; set => SetProperty(ref _EcommerceProductsInfo, value); }

        string _TextoConfirmarPublicar;
        public string TextoConfirmarPublicar { get => _TextoConfirmarPublicar; set => SetProperty(ref _TextoConfirmarPublicar, value); }

        bool _Confirmar;
        /// <summary>
        /// Set by PublicarCambios and cleared by CancelarPublicar or ConfirmarPublicacion. This is
        /// the pending state between asking for and confirming a publication.
        /// </summary>
        public bool Confirmar { get => _Confirmar; set => SetProperty(ref _Confirmar, value); }

        private string _ArchivoSync;

        /// <summary>
        /// When this is null, the ?? "" in GetSyncFileName makes the path resolve to the folder
        /// itself.
        /// </summary>
        public string ArchivoSync { get => _ArchivoSync; set => SetProperty(ref _ArchivoSync, value); }

        bool _SeleccionarTodo;
        public bool SeleccionarTodo { get => _SeleccionarTodo; set => SetProperty(ref _SeleccionarTodo, value); }

        /// <summary>
        /// The task is returned unstarted and the caller must call Start. The delegate is async
        /// void, so the task completes at the first await, not when the products are loaded; a
        /// failure is therefore reported in EstadoValidar rather than through the task.
        /// </summary>
        public Task GetProductsInfo() => new Task(async () =>
        {
            Ocupado = true;
            try
            {
                EcommerceProductsInfo = await Integration.GetProductsInfo(Context);
                foreach (EcommerceProduct prod in EcommerceProductsInfo.Productos)
                {
                    // The product itself is passed as the sender argument. That lets the shared
                    // callback tell which product the selected search result belongs to.
                    prod.BuscarItem = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.Item, null, null, (s, r, c) => ItemEncontradoSenderCallBack(s, r, c as DapperContext),prod);
                    // A product with no local item starts with the ITEMS_SeRequiereUnItem error on
                    // its own validation state.
                    prod.EstadoValidar.HandleError(prod.ItemLocal == null, Errors.ITEMS_SeRequiereUnItem);
                }
            }
            catch (Exception ex)
            {
                // The error is attached to the view model's EstadoValidar. Nothing propagates
                // through the returned task.
                EstadoValidar.AddInconsistencia("", "", ex);
            }
            finally
            {
                // Runs on both success and failure, so the busy flag never stays set after the
                // load ends.
                Ocupado = false;
            }
        });

        /// <summary>
        /// Runs when the user picks a search result for a product. result.Key is cast to decimal
        /// and loaded through ItemFuncs. Senders that are not an EcommerceProduct are ignored, and
        /// the method returns true in every case.
        /// </summary>
        private async Task<bool> ItemEncontradoSenderCallBack(object sender, SearchResults result, DapperContext context)
        {
            EcommerceProduct ecommProd = sender as EcommerceProduct;


            if (ecommProd != null)
            {
                ecommProd.ItemLocal = await ItemFuncs.GetItemAsync((decimal)result.Key, Context);

                // The product becomes syncable only when the lookup found an item. When nothing is
                // found, the flag is set back to false.
                ecommProd.SePuedeSincronizar = ecommProd.ItemLocal != null;
                ecommProd.EstadoValidar.HandleError(ecommProd.ItemLocal == null, Errors.ITEMS_SeRequiereUnItem);
            }
            return true;
        }

        /// <summary>
        /// Reverses SaveSyncFile. It reads the index file, then Categorias.txt, then each page file
        /// named in the index, in that order. The progress indicator is finalized even when no sync
        /// file exists.
        /// </summary>
        public async Task LoadSyncFile()
        {
            Integration.Progreso.IniciarProgreso(20, 2, "");
            var AesPublicKey = await Cache.GetParm<int>("AesPublicKey", Context);
            string syncFile = GetSyncFileName();
            // When the index file is missing, EcommerceProductsInfo is left as it was and nothing
            // is read.
            if (File.Exists(syncFile))
            {
                // ArchivosProductos holds the full page paths written by SaveSyncFile, so the
                // pages are read from exactly where they were saved.
                InfoSync sync = JsonConvert.DeserializeObject<InfoSync>(File.ReadAllText(syncFile));
                EcommerceProductsInfo = new EcommerceProductsInfo();
                EcommerceProductsInfo.Categorias = JsonConvert.DeserializeObject<List<EcommerceCategory>>(File.ReadAllText(GetCategoriasFileName()));
                EcommerceProductsInfo.Productos = new List<EcommerceProduct>();
                foreach (string pagina in sync.ArchivosProductos)
                {
                    string paginaContent = File.ReadAllText(pagina);
                    // Pages are appended in index order. A product list saved as Productos_1,
                    // Productos_2 and so on is rebuilt in its original order.
                    EcommerceProductsInfo.Productos.AddRange(JsonConvert.DeserializeObject<List<EcommerceProduct>>(paginaContent));
            }
                //// Se busca Item
                foreach (EcommerceProduct item in EcommerceProductsInfo.Productos)
                {
                    // BuscarItem is excluded when the files are written, so it has to be recreated
                    // here. Products already marked syncable get no search.
                    if (!item.SePuedeSincronizar)
                        item.BuscarItem = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.Item, null, null, (s, r, c) => ItemEncontradoSenderCallBack(s, r, c as DapperContext), item);
                }
            }
            Integration.Progreso.FinalizarProgreso();
        }

        private string GetSyncFileName()
        {
            var docsFolder = BussinessObjects.FilesBO.FileHelper.DocumentsFolder("ECommerce");
            return System.IO.Path.Combine(docsFolder, ArchivoSync ?? "");
        }

        /// <summary>
        /// Page numbers start at 1 in SaveSyncFile. For example, the third page is written to
        /// Productos_3.txt.
        /// </summary>
        private string GetPageFileName(int page)
        {
            var docsFolder = BussinessObjects.FilesBO.FileHelper.DocumentsFolder("ECommerce");
            return System.IO.Path.Combine(docsFolder, $"Productos_{page}.txt");
        }

        /// <summary>
        /// One cached file per image Id, holding that image's Base64 text. ExecuteDownloadImages
        /// reads this file before it queues a download.
        /// </summary>
        private string GetImageFileName(int ecommerceImgID)
        {
            var docsFolder = BussinessObjects.FilesBO.FileHelper.DocumentsFolder("ECommerce");
            return System.IO.Path.Combine(docsFolder, $"Image_{ecommerceImgID}.B64Img");
        }

        private string GetCategoriasFileName()
        {
            var docsFolder = BussinessObjects.FilesBO.FileHelper.DocumentsFolder("ECommerce");
            return System.IO.Path.Combine(docsFolder, "Categorias.txt");
        }

        /// <summary>
        /// The progress indicator starts as soon as this is called, but the file work runs only
        /// when the caller starts the returned task.
        /// </summary>
        public Task SaveSyncFile()
        {
            Integration.Progreso.IniciarProgreso(1, 0, "");
            return new Task(() =>
            {
                InfoSync sync = new InfoSync() { ArchivosProductos = new List<string>() };
                string syncFile = GetSyncFileName();
                // Each page that Paginate(50) yields goes to its own numbered file, and its path
                // is recorded in the index.
                var paginas = EcommerceProductsInfo.Productos.Paginate(50);
                var paginaNum = 1;
                foreach (var pagina in paginas)
                {
                    Integration.Progreso.ActualizarProgreso(0, null);
                    string fileName = GetPageFileName(paginaNum);
                    paginaNum++;
                    sync.ArchivosProductos.Add(fileName);
                    // QuickSearchParms, BuscarItem and Base64 are left out. As a result, image
                    // data never lands in the page files, and the search parameters are rebuilt
                    // when the files are loaded.
                    var serializedProducts = JsonConvert.SerializeObject(pagina, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore, ContractResolver = new IgnoreNavPropertiesJSonContract<EcommerceProduct>(new List<string> { "QuickSearchParms", "BuscarItem", "Base64" }) });
                    File.Delete(fileName);
                    File.WriteAllText(fileName, serializedProducts);
                }
                var serializedCategories = JsonConvert.SerializeObject(EcommerceProductsInfo.Categorias, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
                File.Delete(GetCategoriasFileName());
                File.WriteAllText(GetCategoriasFileName(), serializedCategories);
                // The index is written after every page file and the categories file, and it lists
                // the page paths produced above.
                string s = JsonConvert.SerializeObject(sync, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore, ContractResolver = new IgnoreNavPropertiesJSonContract<EcommerceProduct>(new List<string> { "QuickSearchParms", "BuscarItem", "Base64" }) });
                File.Delete(syncFile);
                File.WriteAllText(syncFile, s);

                //// Por último hacemos el descargue de todas las imágenes
                foreach (EcommerceProduct dr in EcommerceProductsInfo.Productos)
                {
                    Integration.Progreso.ActualizarProgreso(0, null);
                    if (dr.Imagenes.FirstOrDefault() != null)
                    {
                        if(!dr.Imagenes.First().Base64.IsNullOrEmptyOrWhiteSpace())
                        {
                            var imgFile = GetImageFileName(dr.Imagenes.First().Id);
                            if(!File.Exists(imgFile))
                                File.WriteAllText(imgFile, dr.Imagenes.First().Base64);
                        }
                    }
                }
                Integration.Progreso.FinalizarProgreso();
            });
        }

        #region DelegateCommands


        /// <summary>
        /// Descargar la configuración de categorías y productos del eCommerce
        /// </summary>
        public DelegateCommand DescargarInfoItemsECommerceCommand { get; set; }
        public bool CanExecuteDescargarInfoItemsECommerce(object p)
        {
            return true;
        }
        public void ExecuteDescargarInfoItemsECommerce(object p)
        {
            // GetProductsInfo returns an unstarted task, and Start schedules it. Because its
            // delegate is async void, this command returns before the products arrive.
            var t = GetProductsInfo();
            t.Start();
        }

        /// <summary>
        /// Emparejar Items de Dom y de eCommerce usando nombre de referencia
        /// </summary>
        public DelegateCommand EmparejarAutmaticoCommand { get; set; }
        public bool CanExecuteEmparejarAutmatico(object p)
        {
            return true;
        }
        public async void ExecuteEmparejarAutmatico(object p)
        {
            Ocupado = true;
            // ModoContador is switched off during automatic matching and set back to true
            // afterward.
            Integration.Progreso.ModoContador = false;
            // Runs with the full product list. The method does not check whether
            // EcommerceProductsInfo has been loaded.
            await eCommerceFuncs.EmparejarItemsConECommerce(EcommerceProductsInfo.Productos,Context, Integration.Progreso);
            Integration.Progreso.ModoContador = true;
            Ocupado = false;
        }

        /// <summary>
        /// Confirmar la publicacion
        /// </summary>
        public DelegateCommand PublicarCambiosCommand { get; set; }
        public bool CanExecutePublicarCambios(object p)
        {
            return true;
        }
        /// <summary>
        /// Only raises the confirmation state. The actual publication happens in
        /// ExecuteConfirmarPublicacion.
        /// </summary>
        public void ExecutePublicarCambios(object p)
        {
            Confirmar = true;
        }

        /// <summary>
        /// Programar en ECommerce Actualización Masiva de Articulos
        /// </summary>
        public DelegateCommand ActualizacionMasivaItemsCommand { get; set; }
        public bool CanExecuteActualizacionMasivaItems(object p)
        {
            return true;
        }
        public async void ExecuteActualizacionMasivaItems(object p)
        {
            await eCommerceFuncs.ProgramECommerceUpdateAllItems(Context);
            // The success message is added only after the scheduling call completes.
            EstadoValidar.AddInconsistencia("", Labels.ITEMS_SeProgramoLaActualizacionEnECommerce, TipoInconsistencia.Exitoso);
        }

        /// <summary>
        /// Aceptar los cambios
        /// </summary>
        public DelegateCommand ConfirmarPublicacionCommand { get; set; }
        public bool CanExecuteConfirmarPublicacion(object p)
        {
            return true;
        }
        public async void ExecuteConfirmarPublicacion(object p)
        {
            Ocupado = true;
            // Confirmar is cleared before the await, so the confirmation state closes as soon as
            // publishing begins.
            Confirmar = false;
            await Integration.PublicarEmparejamiento(EcommerceProductsInfo,Context);
            Ocupado = false;
        }

        /// <summary>
        /// Cancelar la publicacion
        /// </summary>
        public DelegateCommand CancelarPublicarCommand { get; set; }
        public bool CanExecuteCancelarPublicar(object p)
        {
            return true;
        }
        public void ExecuteCancelarPublicar(object p)
        {
            Confirmar = false;
        }

        /// <summary>
        /// Importar las categorias
        /// </summary>
        public DelegateCommand ImportarCategoriasCommand { get; set; }
        public bool CanExecuteImportarCategorias(object p)
        {
            return true;
        }
        public async void ExecuteImportarCategorias(object p)
        {
            Ocupado = true;
            await eCommerceFuncs.ImportarCategorias(EcommerceProductsInfo.Categorias, Context);
            Ocupado = false;
        }

        /// <summary>
        /// Descargar las imágenes de todos los productos
        /// </summary>
        public DelegateCommand DownloadImagesCommand { get; set; }
        public bool CanExecuteDownloadImages(object p)
        {
            // Disabled while Integration reports image downloads in progress.
            // ExecuteDownloadImages sets that flag around its own work.
            return !Integration.DownLoadingImages;
        }
        public void ExecuteDownloadImages(object p)
        {
            // Setting the flag and then refreshing disables this command while the loop below
            // runs.
            Integration.DownLoadingImages = true;
            RefreshCommands();
            Integration.ProgramarDescaga(new EcommerceProduct(), true);
            foreach (EcommerceProduct dr in EcommerceProductsInfo.Productos)
            {
                // A product qualifies if it has images and at least one has null Base64, or if it
                // carries a previous image-update error. For example, a product with two images,
                // one of them missing Base64, qualifies.
                if ((dr.Imagenes.Count() > 0 && dr.Imagenes.Where(s => s.Base64 == null).Count() > 0) || dr.EstadoValidar.HasError(Errors.GENERAL_ErrorActualizandoImagenECommerce))
                {
                    // Any earlier failure is cleared before the retry, so a later error reflects
                    // only this attempt.
                    dr.EstadoValidar.RemoveError(Errors.GENERAL_ErrorActualizandoImagenECommerce);
                    // A cached image file is used when present and fills only the first image.
                    // Otherwise the product is queued through ProgramarDescaga.
                    if (File.Exists(GetImageFileName(dr.Imagenes.First().Id)))
                        dr.Imagenes.First().Base64 = File.ReadAllText(GetImageFileName(dr.Imagenes.First().Id));
                    else
                        Integration.ProgramarDescaga(dr);
                }
            }
            // Queued downloads begin here. The flag is reset once IniciarDescargas returns, and
            // the command is re-enabled.
            Integration.IniciarDescargas();
            Integration.DownLoadingImages = false;
            RefreshCommands();
        }

        /// <summary>
        /// Guardar el archivo sincronizado
        /// </summary>
        public DelegateCommand GuardarCambiosActualesCommand { get; set; }
        public bool CanExecuteGuardarCambiosActuales(object p)
        {
            return true;
        }
        public void ExecuteGuardarCambiosActuales(object p)
        {
            // SaveSyncFile returns an unstarted task. The files are written only after Start.
            var t = this.SaveSyncFile();
            t.Start();
        }

        /// <summary>
        /// Carga el archivo sincronizado
        /// </summary>
        public DelegateCommand LoadFileCommand { get; set; }
        public bool CanExecuteLoadFile(object p)
        {
            // Rechecked every time RefreshCommands runs, so this command becomes enabled once a
            // sync file exists on disk.
            return File.Exists(GetSyncFileName());
        }
        public async void ExecuteLoadFile(object p)
        {
            await LoadSyncFile();
        }

        public DelegateCommand SeleccionarNoSyncCommand { get; set; }
        public bool CanExecuteSeleccionarNoSync(object p)
        {
            return EcommerceProductsInfo != null;
        }
        /// <summary>
        /// Marks only products whose Estado is Unknown and unmarks all the others.
        /// </summary>
        public void ExecuteSeleccionarNoSync(object p)
        {
            foreach(var prod in EcommerceProductsInfo.Productos)
            {
                prod.SePuedeSincronizar = prod.Estado == ECommerceSyncStatus.Unknown;
            }
        }

        /// <summary>
        /// Pairs each command with its execute and can-execute methods. This must run before
        /// anything raises PropertyChanged, because RefreshCommands uses four of these properties.
        /// </summary>
        void DelegateCommands()
        {
            DescargarInfoItemsECommerceCommand = new DelegateCommand(ExecuteDescargarInfoItemsECommerce, CanExecuteDescargarInfoItemsECommerce);
            EmparejarAutmaticoCommand = new DelegateCommand(ExecuteEmparejarAutmatico, CanExecuteEmparejarAutmatico);
            PublicarCambiosCommand = new DelegateCommand(ExecutePublicarCambios, CanExecutePublicarCambios);
            ImportarCategoriasCommand = new DelegateCommand(ExecuteImportarCategorias, CanExecuteImportarCategorias);
            DownloadImagesCommand = new DelegateCommand(ExecuteDownloadImages, CanExecuteDownloadImages);
            ConfirmarPublicacionCommand = new DelegateCommand(ExecuteConfirmarPublicacion, CanExecuteConfirmarPublicacion);
            CancelarPublicarCommand = new DelegateCommand(ExecuteCancelarPublicar, CanExecuteCancelarPublicar);
            GuardarCambiosActualesCommand = new DelegateCommand(ExecuteGuardarCambiosActuales, CanExecuteGuardarCambiosActuales);
            LoadFileCommand = new DelegateCommand(ExecuteLoadFile, CanExecuteLoadFile);
            SeleccionarNoSyncCommand = new DelegateCommand(ExecuteSeleccionarNoSync, CanExecuteSeleccionarNoSync);
            ActualizacionMasivaItemsCommand = new DelegateCommand(ExecuteActualizacionMasivaItems, CanExecuteActualizacionMasivaItems);
        }

        /// <summary>
        /// Only these four commands have conditions that can change. The others always report true.
        /// </summary>
        void RefreshCommands()
        {
            DownloadImagesCommand.RaiseCanExecuteChanged();
            LoadFileCommand.RaiseCanExecuteChanged();
            SeleccionarNoSyncCommand.RaiseCanExecuteChanged();
            ActualizacionMasivaItemsCommand.RaiseCanExecuteChanged();
        }

        #endregion

        /// <summary>
        /// Shape of the index file. It holds the list of full page file paths written by
        /// SaveSyncFile.
        /// </summary>
        class InfoSync
        {
            public List<string> ArchivosProductos { get; set; }
        }
    }
}

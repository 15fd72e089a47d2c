/*
 * Backs an image editor that takes a JPEG from disk or from a camera capture, lets the user crop
 * it either evenly or side by side by percentages, and writes the result back into an entity's
 * images. Every property change goes through one PropertyChanged handler. A new ImagenPath resets
 * all crop percentages, a percentage change recomputes the crop lines, and a new Entity loads its
 * image info and selects its first group. ModoActual switches between viewer, edit and photo modes
 * and controls when cropping is allowed. Saving regenerates the selected group's images only when
 * it starts from edit mode.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.Common;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Imagenes;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cache = EvvaRex.BussinessObjects.CacheInfo.Cache;
using ImageFuncs = EvvaRex.Helpers.ImageHelper;


namespace EvvaRex.Administrativo.BO.ViewModel
{
  public class ImageEditorVM : BaseModel
  {
    #region Constructores

    public ImageEditorVM()
    {
      // Both constructors end in Init, so any setup change belongs there and applies to both.
      Init(Cx.CloneOrDefault.Invoke(null));
    }

    public ImageEditorVM(DapperContext context)
    {
      Init(Cx.CloneOrDefault.Invoke(context));
    }

    void Init(DapperContext context)
    {
      #region Verificar la existencia de la imagen 'Dummi' Esta la imagen por defecto que se usa cuando un producto no tiene imagenes
      /// Asegurarnos de que siempre exista la imagen 'Dummi'. Esta la imagen por defecto que se usa cuando un producto no tiene imagenes
      string dummiPath = Path.Combine(FileHelper.DocumentsFolder("Media", "Items"), "Dummie.jpg");
      // The file is created only when it is missing, so later sessions reuse it. Starting
      // ImagenPath on it gives the view an image before anything is loaded.
      if(!File.Exists(dummiPath))
        ImageFuncs.CreateDummiImage(dummiPath);

      ImagenPath = dummiPath;  
      #endregion

      // The handler is attached after the first ImagenPath assignment, so that assignment does not
      // reset the crop values. DelegateCommands must run before any later property set, because
      // the handler calls RefreshCommands, which uses the command objects.
      PropertyChanged += ImageEditorVM_PropertyChanged;
      Context = context;
      DelegateCommands();
      ModoAsimetrico = true;
    } 
    #endregion

    /// <summary>
    /// Property sets made inside this handler can bring it back through their own change
    /// notifications. For example, setting ImagenPath in the FotoTomada branch leads into the
    /// ImagenPath branch.
    /// </summary>
    async private void ImageEditorVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {

      // This runs when FotoTomada changes in either direction. RutaFotoTomada must already hold
      // the captured file's path.
      if(e.PropertyName == nameof(FotoTomada))
      {
        ModoActual = ModoEditorImagenes.Edicion;
        DetenerCamara = true;
        ImagenPath = RutaFotoTomada;
      }

      if(e.PropertyName == nameof(ImagenPath))
      {
        // Setting each value to zero may recompute the crop lines through its own notification.
        // The explicit CalcularCrop call at the end still lays the lines over the whole image when
        // the values were already zero. For an 800×600 image this gives left 0, right 800, top 0
        // and bottom 600.
        HCropPercent = 0;
        VCropPercent = 0;

        CropLeftPercent = 0;
        CropRightPercent = 0;
        CropTopPercent = 0;
        CropBottomPercent = 0;
        ModoAsimetrico = true;
        CalcularCrop(HCropPercent, VCropPercent);
      }

      if(e.PropertyName == nameof(VCropPercent) || e.PropertyName == nameof(HCropPercent))
        CalcularCrop(HCropPercent, VCropPercent);

      if(e.PropertyName == nameof(CropLeftPercent) ||
        e.PropertyName == nameof(CropRightPercent) ||
        e.PropertyName == nameof(CropTopPercent) ||
        e.PropertyName == nameof(CropBottomPercent))
        CalcularCropAsimetrico();

      if(e.PropertyName == nameof(Entity))
      {
        // Setting Entity to null leaves the mode and the selected group as they are. A non-null
        // Entity must have at least one group, because First() is used.
        if(Entity != null)
        {
          ModoActual = ModoEditorImagenes.Visor;
          await Funcs.GetImageInfo(Entity, true, Context);
          GrupoDeImagenesSeleccionado = Entity.Groups.First();
        }
      }

      // This runs after every property change. It does not refresh the mode-switch or web-search
      // commands.
      RefreshCommands();
    }

    #region Propiedades

    #region ModoAsimetrico
    /// <summary>
    /// In symmetric mode this is the total percentage removed from the width. CalcularCrop splits
    /// it in half for each side. VCropPercent does the same for the height.
    /// </summary>
    private int _HCropPercent;
    public int HCropPercent
    {
      get { return _HCropPercent; }
      set { SetProperty(ref _HCropPercent, value); }
    }

    private int _VCropPercent;
    public int VCropPercent
    {
      get { return _VCropPercent; }
      set { SetProperty(ref _VCropPercent, value); }
    }

    private bool _ModoAsimetrico;
    public bool ModoAsimetrico
    {
      get { return _ModoAsimetrico; }
      set { SetProperty(ref _ModoAsimetrico, value); }
    }

    /// <summary>
    /// The four per-side percentages are used only when ModoAsimetrico is true, both in
    /// CalcularCropAsimetrico and in ExecuteCortar.
    /// </summary>
    private int _CropLeftPercent;
    public int CropLeftPercent
    {
      get { return _CropLeftPercent; }
      set { SetProperty(ref _CropLeftPercent, value); }
    }

    private int _CropRightPercent;
    public int CropRightPercent
    {
      get { return _CropRightPercent; }
      set { SetProperty(ref _CropRightPercent, value); }
    }

    private int _CropTopPercent;
    public int CropTopPercent
    {
      get { return _CropTopPercent; }
      set { SetProperty(ref _CropTopPercent, value); }
    }

    private int _CropBottomPercent;
    public int CropBottomPercent
    {
      get { return _CropBottomPercent; }
      set { SetProperty(ref _CropBottomPercent, value); }
    }
    #endregion

    #region Medidas del Crop

    /// <summary>
    /// These are crop line positions in the same units as ImageWidth and ImageHeigth. HCropRight
    /// and VCropBotton are measured from the left and top edges, not from the right and bottom.
    /// </summary>
    private double _HCropLeft;
    public double HCropLeft
    {
      get { return _HCropLeft; }
      set { SetProperty(ref _HCropLeft, value); }
    }

    private double _HCropRight;
    public double HCropRight
    {
      get { return _HCropRight; }
      set { SetProperty(ref _HCropRight, value); }
    }

    private double _VCropTop;
    public double VCropTop
    {
      get { return _VCropTop; }
      set { SetProperty(ref _VCropTop, value); }
    }

    private double _VCropBotton;
    public double VCropBotton
    {
      get { return _VCropBotton; }
      set { SetProperty(ref _VCropBotton, value); }
    }

    #endregion

    #region Dimensiones de la imagen

    /// <summary>
    /// These stay at 0 until Resize supplies the view's image size. Until then every crop line
    /// computes to 0.
    /// </summary>
    private double _ImageHeigth;
    public double ImageHeigth
    {
      get { return _ImageHeigth; }
      set { SetProperty(ref _ImageHeigth, value); }
    }

    private double _ImageWidth;
    public double ImageWidth
    {
      get { return _ImageWidth; }
      set { SetProperty(ref _ImageWidth, value); }
    }

    #endregion

    #region Canvas

    /// <summary>
    /// Resize stores the canvas limits here for binding. The crop calculations in this class do not
    /// read them.
    /// </summary>
    private double _CanvasMaxHeight;
    public double CanvasMaxHeight
    {
      get { return _CanvasMaxHeight; }
      set { SetProperty(ref _CanvasMaxHeight, value); }
    }

    private double _CanvasMaxWidth;
    public double CanvasMaxWidth
    {
      get { return _CanvasMaxWidth; }
      set { SetProperty(ref _CanvasMaxWidth, value); }
    }
    #endregion
    #endregion


    #region Propiedades normales

    private DapperContext Context
    {
      get;
      set;
    }

    private string _FiltroBusqueda;
    public string FiltroBusqueda
    {
      get { return _FiltroBusqueda; }
      set { SetProperty(ref _FiltroBusqueda, value); }
    }

    private string _ImagenPath;
    public string ImagenPath
    {
      get { return _ImagenPath; }
      set { SetProperty(ref _ImagenPath, value); }
    }

    /// <summary>
    /// LoadParms fills these from cached parameters the first time a load or photo command runs.
    /// </summary>
    private int _ProductImageWidth;
    public int ProductImageWidth
    {
      get { return _ProductImageWidth; }
      set { SetProperty(ref _ProductImageWidth, value); }
    }

    private int _ProductImageHeight;
    public int ProductImageHeight
    {
      get { return _ProductImageHeight; }
      set { SetProperty(ref _ProductImageHeight, value); }
    }

    private string _RutaImagenes;
    public string RutaImagenes
    {
      get { return _RutaImagenes; }
      set { SetProperty(ref _RutaImagenes, value); }
    }

    /// <summary>
    /// This class only ever sets IniciarCamara and DetenerCamara to true.
    /// </summary>
    private bool _IniciarCamara;
    public bool IniciarCamara
    {
      get { return _IniciarCamara; }
      set { SetProperty(ref _IniciarCamara, value); }
    }

    private bool _DetenerCamara;
    public bool DetenerCamara
    {
      get { return _DetenerCamara; }
      set { SetProperty(ref _DetenerCamara, value); }
    }

    /// <summary>
    /// When this flag changes, the handler switches to edit mode, stops the camera and loads
    /// RutaFotoTomada.
    /// </summary>
    private bool _FotoTomada;
    public bool FotoTomada
    {
      get { return _FotoTomada; }
      set { SetProperty(ref _FotoTomada, value); }
    }

    private string _RutaFotoTomada;
    public string RutaFotoTomada
    {
      get { return _RutaFotoTomada; }
      set { SetProperty(ref _RutaFotoTomada, value); }
    }

    private ModoEditorImagenes _ModoActual;
    public ModoEditorImagenes ModoActual
    {
      get { return _ModoActual; }
      set { SetProperty(ref _ModoActual, value); }
    }

    /// <summary>
    /// This prefix is used in exported file names, in temporary file names and in the names of
    /// regenerated files.
    /// </summary>
    private string _ImagePrefixName;
    public string ImagePrefixName
    {
      get { return _ImagePrefixName; }
      set { SetProperty(ref _ImagePrefixName, value); }
    }

    private ICaptureImages _Entity;
    public ICaptureImages Entity
    {
      get { return _Entity; }
      set { SetProperty(ref _Entity, value); }
    }

    private GrupoDeImagenes _GrupoDeImagenesSeleccionado;
    public GrupoDeImagenes GrupoDeImagenesSeleccionado
    {
      get { return _GrupoDeImagenesSeleccionado; }
      set { SetProperty(ref _GrupoDeImagenesSeleccionado, value); }
    }
    #endregion




    #region Comandos

    /// <summary>
    /// Each command pairs an Execute method with a CanExecute method defined below.
    /// </summary>
    private void DelegateCommands()
    {
      CargarImagenCommand = new DelegateCommandBase(ExecuteCargarImagen, CanExecuteCargarImagen);
      TomarFotoCommand = new DelegateCommandBase(ExecuteTomarFoto, CanExecuteTomarFoto);
      CortarCommand = new DelegateCommandBase(ExecuteCortar, CanExecuteCortar);
      GuardarCommand = new DelegateCommandBase(ExecuteGuardar, CanExecuteGuardar);
      ExportarCommand = new DelegateCommandBase(ExecuteExportar, CanExecuteExportar);
      EliminarCommand = new DelegateCommandBase(ExecuteEliminar, CanExecuteEliminar);
      ModoEdicionCommand = new DelegateCommandBase(ExecuteModoEdicion, CanExecuteModoEdicion);
      ModoVisorCommand = new DelegateCommandBase(ExecuteModoVisor, CanExecuteModoVisor);
      BuscarWebCommand = new DelegateCommandBase(ExecuteBuscarWeb, CanExecuteBuscarWeb);
    }

    void RefreshCommands()
    {
      CargarImagenCommand.RaiseCanExecuteChanged();
      TomarFotoCommand.RaiseCanExecuteChanged();
      CortarCommand.RaiseCanExecuteChanged();
      GuardarCommand.RaiseCanExecuteChanged();
      ExportarCommand.RaiseCanExecuteChanged();
      EliminarCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// This flag is set by LoadParms so the cached size parameters are read only once per view
    /// model.
    /// </summary>
    private bool _Loaded = false;

    #region Cargar Imagen

    public DelegateCommandBase CargarImagenCommand
    {
      get; set;
    }

    public bool CanExecuteCargarImagen(object p)
    {
      return true;
    }

    /// <summary>
    /// The steps run in this order: switch to edit mode, stop the camera, load the parameters, then
    /// open the file dialog. If the dialog is cancelled, the current ImagenPath is kept. Only .jpg
    /// files are offered.
    /// </summary>
    async public void ExecuteCargarImagen(object p)
    {
      ModoActual = ModoEditorImagenes.Edicion;
      DetenerCamara = true;
      await LoadParms();

      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = "Imágenes (*.jpg)|*.jpg";
      if(openFileDialog.ShowDialog() == DialogResult.OK)
      {
        ImagenPath = openFileDialog.FileName;
      }

    }
    #endregion

    #region Tomar Foto

    public DelegateCommandBase TomarFotoCommand
    {
      get; set;
    }

    public bool CanExecuteTomarFoto(object p)
    {
      return true;
    }

    /// <summary>
    /// The camera is started only after the size parameters have been loaded.
    /// </summary>
    async public void ExecuteTomarFoto(object p)
    {
      ModoActual = ModoEditorImagenes.Foto;
      await LoadParms();
      IniciarCamara = true;
    }
    #endregion

    #region Cortar
    public DelegateCommandBase CortarCommand
    {
      get; set;
    }

    /// <summary>
    /// Cropping is allowed only in edit mode. RefreshCommands updates this state after ModoActual
    /// changes.
    /// </summary>
    public bool CanExecuteCortar(object p)
    {
      return ModoActual == ModoEditorImagenes.Edicion;
    }

    public void ExecuteCortar(object p)
    {
      // Each crop writes to a new temporary file with a GUID in its name, so the source file is
      // not overwritten. Assigning the result to ImagenPath resets all percentages, so the next
      // crop starts from zero on the already cropped image.
      string newFileName = FileHelper.TemporalFile("Img_" + Guid.NewGuid().ToString(), "jpg").LocalPath;
      if(ModoAsimetrico)
        ImagenPath = ImageFuncs.CropAsimetricPercent(ImagenPath, CropLeftPercent, CropRightPercent, CropTopPercent, CropBottomPercent, newFileName);
      else
        ImagenPath = ImageFuncs.CropSimetricPercent(ImagenPath, HCropPercent, VCropPercent, newFileName);
    }
    #endregion

    #region Guardar

    public DelegateCommandBase GuardarCommand
    {
      get; set;
    }

    public bool CanExecuteGuardar(object p)
    {
      return true;
    }

    /// <summary>
    /// SaveToDatabase catches its own exceptions and records them on the entity.
    /// </summary>
    async public void ExecuteGuardar(object p)
    {
      await SaveToDatabase();
    }
    #endregion

    #region Exportar

    public DelegateCommandBase ExportarCommand
    {
      get; set;
    }

    public bool CanExecuteExportar(object p)
    {
      return true;
    }

    public void ExecuteExportar(object p)
    {
      // Without an entity there is nothing to export.
      if(Entity == null) return;

      using(FolderBrowserDialog dlg = new FolderBrowserDialog())
      {
        var result = dlg.ShowDialog();
        if(result == DialogResult.OK && !string.IsNullOrWhiteSpace(dlg.SelectedPath))
        {
          // Each image's Base64 data is decoded and written to the chosen folder as
          // prefix_name.jpg. File.Create replaces any existing file with the same name.
          foreach(var img in Entity.Images)
          {
            using(var ms = new MemoryStream(Convert.FromBase64String(img.Base64Img)))
            {
              string path = Path.Combine(dlg.SelectedPath, ImagePrefixName + "_" + img.Name + ".jpg");
              using(var file = File.Create(path))
              {
                ms.Seek(0, SeekOrigin.Begin);
                ms.CopyTo(file);
              }
            }
          }
          FileHelper.OpenFileFolder(Path.Combine(dlg.SelectedPath, "Test.jpg"));
        }
      }
    }
    #endregion

    #region Eliminar
    public DelegateCommandBase EliminarCommand
    {
      get; set;
    }

    public bool CanExecuteEliminar(object p)
    {
      return true;
    }

    public void ExecuteEliminar(object p)
    {
    }
    #endregion

    #region CambiarModos
    public DelegateCommandBase ModoEdicionCommand
    {
      get; set;
    }

    public bool CanExecuteModoEdicion(object p)
    {
      return true;
    }

    /// <summary>
    /// This loads the first image whose Proposito belongs to the selected group. It writes the
    /// image to a uniquely named temporary file and makes that file the editable image. Any
    /// exception is recorded on Entity. If Entity itself is null, the exception is dropped, because
    /// Entity?. has nothing to record it on.
    /// </summary>
    public void ExecuteModoEdicion(object p)
    {
      try
      {
        ModoActual = ModoEditorImagenes.Edicion;
        if (Entity.Images != null)
        {
          // GrupoDeImagenesSeleccionado must be set here. It normally is once Entity has been
          // assigned.
          var imgInfo = Entity.Images.Where(x => GrupoDeImagenesSeleccionado.Imagenes.Contains(x.Proposito)).FirstOrDefault();
          if (imgInfo != null && imgInfo.Base64Img != null)
          {
            string tempPath = FileHelper.TemporalFile($"{ImagePrefixName}_{imgInfo.Name}{Guid.NewGuid()}", "jpg").LocalPath;

            using (var ms = new MemoryStream(Convert.FromBase64String(imgInfo.Base64Img)))
            {
              using (var file = File.Create(tempPath))
              {
                ms.Seek(0, SeekOrigin.Begin);
                ms.CopyTo(file);
              }
            }
            System.Threading.Thread.Sleep(500);
            ImagenPath = tempPath;
          }
        }
      } catch (Exception ex)
      {
        Entity?.EstadoValidar.AddInconsistencia("", "", ex);
      }

    } 



    public DelegateCommandBase ModoVisorCommand
    {
      get; set;
    }

    public bool CanExecuteModoVisor(object p)
    {
      return true;
    }

    /// <summary>
    /// Only the mode changes. ImagenPath and the crop values stay as they are.
    /// </summary>
    public void ExecuteModoVisor(object p)
    {
      ModoActual = ModoEditorImagenes.Visor;
    }

    #endregion

    #region Buscar Web

    public DelegateCommandBase BuscarWebCommand
    {
      get; set;
    }

    public bool CanExecuteBuscarWeb(object p)
    {
      return true;
    }

    async public void ExecuteBuscarWeb(object p)
    {
      if(this.Entity == null) return;
      // The parameter is a URL template with a <<QUERY>> marker. The description is escaped so
      // spaces and '&' stay inside the query. A null Descripcion is searched as an empty query.
      Process.Start((await Cache.GetParmAsync<string>("UrlBusquedaImagenes", Context)).Replace("<<QUERY>>", Uri.EscapeDataString(Entity.Descripcion ?? string.Empty)));
    }

    /// <summary>
    /// This sends FiltroBusqueda to the Google Custom Search JSON API and writes each result's
    /// title and link to the console. The results are not kept on the view model.
    /// </summary>
    public void GetImagesFromGoogle()
    {
      WebClient client = new WebClient();
      string CustomSearchApiKey = "<GOOGLE_API_KEY>";

      // Your searchEngineId
      string SearchEngineID = "<SEARCH_ENGINE_ID>";

      // Your searchText
      string SearchString = FiltroBusqueda;

      // Searchresult - Get the response and read it to a variable.
      string SearchResultjson = client.DownloadString(
           $"https://www.googleapis.com/customsearch/v1?key={CustomSearchApiKey}&cx={SearchEngineID}&q={SearchString}&alt=json");

      //Deserialize searchResult from json.
      var searchResult = Newtonsoft.Json.Linq.JObject.Parse(SearchResultjson);


      var items = searchResult["items"];

      // Loop through the search result
      foreach(var item in items)
      {
        Console.WriteLine("Title: {0}", item["title"]);
        Console.WriteLine("Link: {0}", item["link"]);
        Console.WriteLine();
      }
    }
    #endregion



    /// <summary>
    /// _Loaded is set before the awaits, so a second command that runs while the first is still
    /// awaiting does not read the parameters again.
    /// </summary>
    private async Task LoadParms()
    {
      if(!_Loaded)
      {
        _Loaded = true;
        ProductImageWidth = await Cache.GetParmAsync<int>("ProductImageWidth", Context);
        ProductImageHeight = await Cache.GetParmAsync<int>("ProductImageHeight", Context);
      }
    }
    #endregion

    #region Calculos

    /// <summary>
    /// Half of the percentage is taken from each side. For example, with ImageWidth 800 and
    /// hCropPercent 20, hAncho is 800 × 0.2 / 2 = 80, giving HCropLeft 80 and HCropRight 720. With
    /// ImageHeigth 600 and vCropPercent 10, the result is VCropTop 30 and VCropBotton 570.
    /// </summary>
    public void CalcularCrop(double hCropPercern, double vCropPercent)
    {
      // Porcentaje de ancho, 2 para la mitad
      double hAncho = ImageWidth * (hCropPercern / 100.0) / 2.0;


      // Porcentaje de alto, 2 para la mitad
      double vAncho = ImageHeigth * (vCropPercent / 100.0) / 2.0;

      VCropTop = vAncho;
      VCropBotton = (ImageHeigth) - vAncho;

      HCropLeft = hAncho;
      HCropRight = (ImageWidth) - hAncho;
    }

    /// <summary>
    /// Each side uses its own percentage. With ImageWidth 800, CropLeftPercent 10 and
    /// CropRightPercent 25, HCropLeft is 80 and HCropRight is 800 − 200 = 600. Top and bottom are
    /// computed from ImageHeigth in the same way.
    /// </summary>
    public void CalcularCropAsimetrico()
    {
      HCropLeft = ImageWidth * (CropLeftPercent / 100.0);
      HCropRight = ImageWidth - ImageWidth * (CropRightPercent / 100.0);
      VCropTop = ImageHeigth * (CropTopPercent / 100.0);
      VCropBotton = ImageHeigth - ImageHeigth * (CropBottomPercent / 100.0);
    }

    /// <summary>
    /// After storing the new sizes, this always recomputes the lines from the symmetric
    /// percentages, even when ModoAsimetrico is true. Any per-side lines are replaced until a
    /// per-side percentage changes again.
    /// </summary>
    public void Resize(double imageW, double imageH, double canvasMaxHeigth, double canvasMaxWidth)
    {
      CanvasMaxHeight = canvasMaxHeigth;
      ImageHeigth = imageH;
      ImageWidth = imageW;
      CanvasMaxWidth = canvasMaxWidth;

      CalcularCrop(HCropPercent, VCropPercent);
    }
    #endregion

    #region Metodos


    /// <summary>
    /// regenerar is captured before ModoActual is switched to Visor. After the switch, the
    /// edit-mode check could no longer be made.
    /// </summary>
    async Task SaveToDatabase()
    {
      try
      {
        bool regenerar = ModoActual == ModoEditorImagenes.Edicion;
        ModoActual = ModoEditorImagenes.Visor;

        if (Entity != null)
        {

          foreach (var imgInfo in Entity.Images)
          {
            // Only images whose Proposito is in the selected group are rebuilt. Each one is made
            // from the current ImagenPath at that image's own Width and Height, stored through
            // UpdateFileAsync, and given the FileId it returns.
            if (regenerar && GrupoDeImagenesSeleccionado.Imagenes.Contains(imgInfo.Proposito))
            {
              string file = FileHelper.TemporalFile(ImagePrefixName + "_" + imgInfo.Name, "jpg").LocalPath;
              ImageFuncs.GetThumbNail(ImagenPath, file, imgInfo.Width, imgInfo.Height, 255, 255, 255);
              imgInfo.FileId = await ArchivoFuncs.UpdateFileAsync(Context, imgInfo.FileId, file, @".\Graphics\Editor", Path.GetFileName(file));
            }
          }
          // The image info is saved and then reloaded. This refreshes Entity with what the save
          // produced.
          await Funcs.SaveImageInfo(Entity, Context);
          await Funcs.GetImageInfo(Entity, true, Context);
        }
      }
      catch(Exception ex)
      {

        Entity?.EstadoValidar.AddInconsistencia("", "", ex);
      }
    }

    #endregion
  }
}

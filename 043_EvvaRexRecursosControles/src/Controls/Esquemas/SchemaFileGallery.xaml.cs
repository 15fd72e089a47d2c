/*
 * Gallery control that holds a list of image, PDF and signature entries and keeps it serialized in
 * the schema item's Value. On load, SetValue builds Files either by deserializing a JSON array or
 * by splitting '~'-separated text into items according to TipoObjeto. It then writes each PDF's
 * base64 data to a temporary file and subscribes to the collection. From then on, each change to
 * Files, such as the open, delete and sign paths add or remove, re-serializes Files to JSON
 * through SerializeToValue, except while LockGuardar batches several adds. Commands follow
 * IsEnabledHandler and are refreshed when it changes, and a template selector chooses each item's
 * template by file type.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.IO;
using EvvaRex.Modelos.Base;
using System.Windows.Input;
using System.Collections.ObjectModel;
using EvvaRex.Recursos.Controles.Shared;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Printing;

namespace EvvaRex.Recursos.Controles.Controls.Esquemas
{
    /// <summary>
    /// Lógica de interacción para SchemaFileGallery.xaml
    /// </summary>
    public partial class SchemaFileGallery : SchemaControlBase
    {
        #region Miembros
        /// <summary>
        /// Extensions accepted as images by GetTipoArchivoGaleria, compared in lower case. '.pdf'
        /// is listed, but PDF paths are classified before this array is consulted.
        /// </summary>
        string[] ExtensionesImagenes = new string[]
        {
            ".bmp" , 
            ".jpg" , 
            ".png" , 
            ".jpeg", 
            ".pdf",

        };
        #endregion
        #region Initialization

        public SchemaFileGallery()
        {
            // Commands are created before InitializeComponent, so they already exist when the XAML
            // and its bindings are loaded; these properties raise no change notification.
            DelegateCommands();
            InitializeComponent();
        }

        #endregion

        #region DependencyProperties
        #region SignatureMode
        //SignatureMode
        public static readonly DependencyProperty SignatureModeProperty = DependencyProperty.Register("SignatureMode", typeof(bool), typeof(SchemaFileGallery), new PropertyMetadata(false));

        public bool SignatureMode
        {
            get { return (bool)GetValue(SignatureModeProperty); }
            set { SetValue(SignatureModeProperty, value); }
        }
        #endregion
         #region files
        //Files
        public static readonly DependencyProperty FilesProperty = DependencyProperty.Register("Files", typeof(ObservableCollection<FileGalleryHolder>), typeof(SchemaFileGallery), new PropertyMetadata(null));

        public AsyncObservableCollection<FileGalleryHolder> Files
        {
            get { return (AsyncObservableCollection<FileGalleryHolder>)GetValue(FilesProperty); }
            set { SetValue(FilesProperty, value); }
        }
        #endregion
        #endregion
        #region Event Handler
        public override void LoadProperties()
        {
            base.LoadProperties();
        }

        public override void SetValue()
        {
            string jsonSt = SchemaItem.Value;

            if (jsonSt != null)
            {
                // && binds tighter than ||, so this branch is taken when the text is non-blank and
                // does not start with '[', or whenever it contains '~'. For example, "abc~def" and
                // "abc" take this branch, while "[{...}]" with no '~' is deserialized as JSON
                // below.
                if (!string.IsNullOrWhiteSpace(jsonSt) && jsonSt.Substring(0, 1) != "[" ||  jsonSt.Contains("~"))
                {
                    // With a TipoObjeto other than "image" or "pdfholder" Files is left empty
                    // here.
                    switch (SchemaItem.TipoObjeto)
                    {
                        case "image":
                            GetVfpImages(); 
                            break;
                        case "pdfholder":
                            GetPdfFiles();
                            break;
                        default:
                            Files = new AsyncObservableCollection<FileGalleryHolder>();
                            break;
                    }

                }
                else
                {
                    // Empty text gives an empty gallery; anything else is parsed as a JSON list of
                    // FileGalleryHolder.
                    if (string.IsNullOrEmpty(jsonSt)) Files = new AsyncObservableCollection<FileGalleryHolder>();
                    else
                        Files = new AsyncObservableCollection<FileGalleryHolder>(Newtonsoft.Json.JsonConvert
                            .DeserializeObject<List<FileGalleryHolder>>(jsonSt));
                }
                    
                
                // Each PDF entry gets a fresh temporary path, and its base64 FileData is decoded
                // and written there so the file exists on disk.
                foreach (var item in Files)
                {
                    if (item.Type == TipoArchivoGaleria.PdfFile)
                    {
                        item.TemporalPath = GetTemporalPath("pdf");
                        File.WriteAllBytes(item.TemporalPath.AbsolutePath, Convert.FromBase64String(item.FileData));
                    }
                }
            }
            else
                Files = new AsyncObservableCollection<FileGalleryHolder>();


            // Subscribed only after Files is filled, so building the list does not trigger
            // GuardarCambios. Each SetValue call creates a new collection and attaches the handler
            // to that one.
            Files.CollectionChanged += Files_CollectionChanged;

        }
        #endregion


        #region Commands
        #region Private
        /// <summary>
        /// Registering all the commands in the control, is required to set that when a command is registered, the RefreshCommands method should be added
        /// </summary>
        private void DelegateCommands()
        {
            TakePictureCommand = new DelegateCommand(ExecuteTakePicture, CanExecuteTakePicture,Key.Escape);
            OpenFileCommand = new DelegateCommand(ExecuteOpenFile, CanExecuteOpenFile, Key.Escape);
            OpenPdfCommand = new DelegateCommand(ExecuteOpenPdf, CanExecuteOpenPdf, Key.Escape);
            DeleteFileCommand = new DelegateCommand(ExecuteDeleteFile, CanExecuteDeleteFile, Key.Escape);
            EditFileCommand = new DelegateCommand(ExecuteEditFile, CanExecuteEditFile, Key.Escape);
        }

        /// <summary>
        /// Refresh all the commands of the control
        /// </summary>
        private void RefreshCommands()
        {
            // Raising CanExecuteChanged makes bound controls re-query CanExecute, which for most
            // commands reads IsEnabledHandler.
            TakePictureCommand.RaiseCanExecuteChanged();
            OpenFileCommand.RaiseCanExecuteChanged();
            OpenPdfCommand.RaiseCanExecuteChanged();
            DeleteFileCommand.RaiseCanExecuteChanged();
            EditFileCommand.RaiseCanExecuteChanged();
        }
        #endregion
        #region Command Definition.TakePictureCommand

        /// <summary>
        /// Allows taking pictures of the camera
        /// </summary>
        public DelegateCommand TakePictureCommand { get; set; }

        /// <summary>
        /// Validate if the command can be executed
        /// </summary>
        /// <param name="p">Command parameter, not used</param>
        /// <returns>Indicate if the command is able or disable</returns>
        public bool CanExecuteTakePicture(object p)
        {
            return IsEnabledHandler;
        }

        /// <summary>
        /// Execute command
        /// </summary>
        /// <param name="p">Command parameter, not used</param>
        public void ExecuteTakePicture(object p)
        {
        }

        #endregion
        #region Command Definition.OpenFileCommand
        public DelegateCommand OpenFileCommand { get; set; }

        /// <summary>
        /// Validate if the command can be executed
        /// </summary>
        /// <param name="p">Command parameter, not used</param>
        /// <returns>Indicate if the command is able or disable</returns>
        public bool CanExecuteOpenFile(object p)
        {
            return IsEnabledHandler;
        }

        /// <summary>
        /// Execute command
        /// </summary>
        /// <param name="p">Command parameter, not used</param>
        public void ExecuteOpenFile(object p)
        {
            // Multiselect lets several files be added at once; CreateNewFiles still filters them
            // by extension.
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Imagen/Pdf (*.jpg,*.bmp,*.png,*.jpeg,*.pdf)|*.jpg;*.png;*.bmp;*.jpeg;*.pdf", Multiselect = true, ValidateNames = true };
            if (dialog.ShowDialog() == true)
            {
                CreateNewFiles(dialog.FileNames);
            }
        }

        #endregion

        #region Command Definition.OpenPdfCommand
        public DelegateCommand OpenPdfCommand { get; set; }

        /// <summary>
        /// Validate if the command can be executed
        /// </summary>
        /// <param name="p">Command parameter, not used</param>
        /// <returns>Indicate if the command is able or disable</returns>
        public bool CanExecuteOpenPdf(object p)
        {
            return IsEnabledHandler;
        }

        /// <summary>
        /// Execute command
        /// </summary>
        /// <param name="p">Command parameter, not used</param>
        public void ExecuteOpenPdf(object p)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Pdf Files (*.pdf)|*.pdf", Multiselect = true, ValidateNames = true };
            if (dialog.ShowDialog() == true)
            {
                CreateNewFiles(dialog.FileNames);
            }
        }

        #endregion

        #region Command Definition.DeleteFileCommand
        public DelegateCommand DeleteFileCommand { get; set; }

        /// <summary>
        /// Validate if the command can be executed
        /// </summary>
        /// <param name="p">Command parameter, not used</param>
        /// <returns>Indicate if the command is able or disable</returns>
        public bool CanExecuteDeleteFile(object p)
        {
            return IsEnabledHandler;
        }

        /// <summary>
        /// Execute command
        /// </summary>
        /// <param name="p">Command parameter, not used</param>
        public void ExecuteDeleteFile(object p)
        {
            // Only a FileGalleryHolder parameter is removed; anything else is ignored. Removal
            // fires CollectionChanged, which re-serializes Files.
            if (!(p is FileGalleryHolder cuff)) return;
            Files.Remove(cuff);
        }

        #endregion

        #region Command Definition.EditFileCommand
        public DelegateCommand EditFileCommand { get; set; }

        /// <summary>
        /// Validate if the command can be executed
        /// </summary>
        /// <param name="p">Command parameter, not used</param>
        /// <returns>Indicate if the command is able or disable</returns>
        public bool CanExecuteEditFile(object p)
        {
            // Unlike the other commands, this one does not depend on IsEnabledHandler.
            return true; // todas se pueden editar
        }

        /// <summary>
        /// Execute command
        /// </summary>
        /// <param name="p">Command parameter, not used</param>
        public void ExecuteEditFile(object p)
        {
        }

        #endregion

        #endregion

        #region Public
        /// <summary>
        /// Adds a signature entry from a zipped base64 string after Zipper.UnzipBase64String
        /// expands it. Name and description are random GUIDs, and the SignatureFile type makes the
        /// template selector use SignDataTemplate. Any exception is recorded in the returned
        /// EstadoProceso instead of being thrown.
        /// </summary>
        public EstadoProceso Firmar(string fileData)
        {
            var res = new EstadoProceso();
            try
            {
                fileData = Zipper.UnzipBase64String(fileData);

                var file = new FileGalleryHolder
                {
                    FileData = fileData,
                    Name = Guid.NewGuid().ToString(),
                    Descripcion = Guid.NewGuid().ToString(),
                    Date = DateTime.Now,
                    TemporalPath = new Uri($@"c:\Tests\sign.png"),
                    Type = TipoArchivoGaleria.SignatureFile
                };
                // Adding fires CollectionChanged, so the new signature is saved into Value at once
                // unless LockGuardar is set.
                Files.Add(file);
            }
            catch (Exception ex)
            {
                res.AddInconsistencia("", "", ex);
            }
            return res;
        }

        public void CreateNewFiles(string[] fileNames)
        {

            // LockGuardar suppresses the per-add save. Picking three files raises three
            // CollectionChanged events that save nothing, and the single GuardarCambios call below
            // serializes all three together.
            LockGuardar = true;
            foreach (var file in fileNames)
            {
                // Paths that no longer exist, or whose extension GetTipoArchivoGaleria rejects,
                // are skipped silently.
                if (File.Exists(file))
                {
                    var type = GetTipoArchivoGaleria(file);
                    if (type == TipoArchivoGaleria.UneableToOpen) continue;
                    var cuff = new FileGalleryHolder
                    {
                        FileData = Convert.ToBase64String(File.ReadAllBytes(file)),
                        Name = Path.GetFileName(file),
                        Descripcion = Path.GetFileName(file),
                        Date = DateTime.Now,
                        TemporalPath = new Uri(file),
                        Type = type
                    };
                    Files.Add(cuff);
                }
            }
            LockGuardar = false;
            GuardarCambios();
        }

        private TipoArchivoGaleria GetTipoArchivoGaleria(string fileName)
        {
            // The extension is lower-cased first, so "scan.PDF" gives PdfFile, "photo.Png" gives
            // ImageFile and "doc.gif" gives UneableToOpen.
            var extension = Path.GetExtension(fileName).ToLower();
            if (extension.ToLower() == ".pdf") return TipoArchivoGaleria.PdfFile;

            if (ExtensionesImagenes.Contains(extension)) return TipoArchivoGaleria.ImageFile;
            return TipoArchivoGaleria.UneableToOpen;
        }
        private Uri GetTemporalPath(string extension)
        {
            return FileHelper.TemporalFile(Guid.NewGuid().ToString() ?? "", "pdf");
        }

        public bool LockGuardar { get; set; }
        private void GuardarCambios()
        {
            if (!LockGuardar)
            {
                // These names are passed to IgnorePropertiesContract; the list holds view-side
                // members such as TemporalPath and IsSelected.
                SerializeToValue(Files.ToList(), new List<string> { "FileStream", "IsSelected", "TemporalPath", "SignatureMode", "Files" });
            }
        }

        private void GetPdfFiles()
        {
            #region ConfigurarFiles
            Files = new AsyncObservableCollection<FileGalleryHolder>();
            // Text before the first '~' becomes the name and description, and the text after it
            // becomes the base64 data. Parts after a second '~' are not read.
            var imagesSt = SchemaItem.Value.Split('~');
 
                var input = new FileGalleryHolder
                {
                    FileData = imagesSt[1],
                    Name = imagesSt[0],
                    Descripcion = imagesSt[0],
                    Date = DateTime.Now,
                    Type = GetFileType()

                };

                Files.Add(input);
            #endregion


        }
        private void GetVfpImages()
        {
            #region ConfigurarFiles
            Files = new AsyncObservableCollection<FileGalleryHolder>();
            // Each '~'-separated segment becomes one entry whose FileData is that segment.
            var imagesSt = SchemaItem.Value.Split('~');
            var count = 1;
            foreach (var image in imagesSt)
            {
                // Names come from the trimmed TipoObjeto and a 1-based counter: TipoObjeto "image
                // " with two segments gives "image_1" and "image_2". The per-item flags are read
                // with the 0-based index count - 1.
                Files.Add(new FileGalleryHolder
                {
                    FileData = image,
                    Name = $"{SchemaItem.TipoObjeto.Trim()}_{count}",
                    Descripcion = $"{SchemaItem.TipoObjeto.Trim()}_{count}",
                    Date = DateTime.Now,
                    TemporalPath = FileHelper.TemporalFile(Guid.NewGuid().ToString() ?? "", "pdf"),
                    CanBeDeleted = SchemaItem.GetObjectPropValue<bool>("CanBeDeleted", count - 1),
                    CanBeEdited = SchemaItem.GetObjectPropValue<bool>("CanBeEdited", count - 1),
                    HideTitle = SchemaItem.GetObjectPropValue<bool>("HideTitle", count - 1),
                    Type = GetFileType()

                });
                count++;
            }
            #endregion


        }

        /// <summary>
        /// Maps TipoObjeto to an entry type for the '~' formats; any value other than "pdfholder"
        /// yields ImageFile.
        /// </summary>
        private TipoArchivoGaleria GetFileType()
        {
            switch (SchemaItem.TipoObjeto)
            {
                case "image":
                    return TipoArchivoGaleria.ImageFile;
                case "pdfholder":
                    return TipoArchivoGaleria.PdfFile;
                default:
                    return TipoArchivoGaleria.ImageFile;

            }

        }
        #endregion

        public override void IsEnabledHandling()
        {
            // Only re-queries the commands. Unlike the base implementation, it does not set
            // IsEnabled, so the control stays enabled and just its commands follow
            // IsEnabledHandler.
            RefreshCommands();
        }


        private void ThisSchemaFileGallery_Unloaded(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Every change to Files re-serializes it into Value, which in turn updates SchemaItem and
        /// raises ValueChanged.
        /// </summary>
        private void Files_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            GuardarCambios();
        }
    }

    #region Converters
    public class SchemaFileGalleryTemplateSelector : System.Windows.Controls.DataTemplateSelector
    {
        /// <summary>
        /// Chooses the resource by entry type. Entries typed UneableToOpen, and items that are not
        /// FileGalleryHolder, get null. FindResource searches upward from the container and throws
        /// if the key is not found.
        /// </summary>
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            System.Windows.FrameworkElement element = container as System.Windows.FrameworkElement;
            if (item is FileGalleryHolder cuff)
            {
                switch (cuff.Type)
                {
                    case TipoArchivoGaleria.ImageFile:
                        return element.FindResource("ImgDataTemplate") as System.Windows.DataTemplate;
                    case TipoArchivoGaleria.PdfFile:
                        return element.FindResource("PdfDataTemplate") as System.Windows.DataTemplate;
                    case TipoArchivoGaleria.SignatureFile:
                        return element.FindResource("SignDataTemplate") as System.Windows.DataTemplate;

                }
            }

            return null;
        }
    }
    #endregion
}

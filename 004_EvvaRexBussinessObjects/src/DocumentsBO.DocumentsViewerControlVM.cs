using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// ViewModel para controles que requieran presentar documentos o incorporarlos
    /// </summary>
    public class DocumentsViewerControlVM : EvvaRexViewModelBase
    {
        #region Constructores       
        // Constructores        

        public DocumentsViewerControlVM(InteractiveDocumentsBO doc)
            : base()
        {
            IdModulo = ((int)doc.DocType);
            IdDocumento = string.Empty;
            Documento = doc;
            // The validation behaviors are taken from the supplied document, since LoadDocument
            // skips BehaviorAssign whenever Documento is already set.
            VldDetailBehavior = Documento.ValidarDetalleBehavior;
            VldHeaderBehavior = Documento.ValidarEncabezadoBehavior;
            Init();
        }
        public DocumentsViewerControlVM(Modules idModulo, string idDocumento)
            : base()
        {
            IdModulo = ((int)idModulo);
            IdDocumento = idDocumento;
            Init();
        }
        public DocumentsViewerControlVM(string idModulo, string idDocumento)
            : base()
        {
            // int.Parse throws on a non-numeric module id, so the view model is never built in
            // that case.
            IdModulo = int.Parse(idModulo);
            IdDocumento = idDocumento;
            Init();
        }

        private void Init()
        {
            // A document passed in brings its own context, so the view model shares that Db
            // instead of opening Credentials.Db, and both work on the same transactional context.
            if (Documento == null)
                Db = Credentials.Db;
            else Db = Documento.Db;

            // Order matters here: LoadDocument may create Documento, the commands read Documento
            // in their CanExecute checks, and the PropertyChanged handler calls RefreshComands,
            // which needs the commands to exist already.
            LoadDocument();
            DelegateCommands();
            this.PropertyChanged += DocumentoGenericoVM_PropertyChanged;
        }

        #endregion Constructores

        #region Variables y propiedades

        /// <summary>
        /// Id del Módulo del documento a presentar
        /// </summary>
        public int IdModulo { get; set; }

        /// <summary>
        /// Id del documento interactivo con el que se implementa el control
        /// </summary>
        public string IdDocumento { get; set; }

        /// <summary>
        /// Contexto comun para operar transaccionalmente las acciones del control
        /// </summary>
        public EvvaRexEntities Db { get; set; }


        /// <summary>
        /// Módulo del documento interactivo
        /// </summary>
        private Merlin_Modulos _Modulo;
        public Merlin_Modulos Modulo { get => _Modulo; set => SetProperty(ref _Modulo, value); }


        /// <summary>
        /// Comportamiento encargado de centralizar las validaciones asociadas a la cabecera Doc Gestor interactivo.
        /// </summary>
        public IValidarEncabezadoBehavior VldHeaderBehavior { get; set; }

        /// <summary>
        /// Comportamiento encargado de centralizar las validaciones asociadas al detalle Doc Gestor interactivo.
        /// </summary>
        public IValidarDetalleBehavior VldDetailBehavior { get; set; }


        private InteractiveDocumentsBO _Documento;
        public InteractiveDocumentsBO Documento
        {
            get => _Documento;
            set => SetProperty(ref _Documento, value);
        }

        /// <summary>
        /// Oculta la barra de herramientas del control de visualizacion de documentos
        /// De esta forma se pueden crear otros botones con comandos especificos
        /// </summary>
        private bool _OcultarToolBar;
        public bool OcultarToolBar
        {
            get => _OcultarToolBar;
            set => SetProperty(ref _OcultarToolBar, value);
        }


        #endregion Variables y propiedades


        #region Delegados Eventos

        private void DocumentoGenericoVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshComands();
        }

        private void Documento_DocumentDetailChanged(object sender, DocumentDetailChangedEventArgs e)
        {
            RefreshComands();
        }

        private void Documento_DocumentHeaderChanged(object sender, DocumentHeaderChangedEventArgs e)
        {
            RefreshComands();
        }

        #endregion Delegados Eventos


        #region Comandos
        //Comandos 

        #region Metodos Estandar


        public void DelegateCommands()
        {
            // All four commands are bound to Key.Escape.
            SaveCommand = new DelegateCommand(ExecuteSave, CanExecuteSave, Key.Escape);
            ExitCommand = new DelegateCommand(ExecuteExit, CanExecuteExit, Key.Escape);
            LoadInvoicesCommand = new DelegateCommand(ExecuteLoadInvoices, CanExecuteLoadInvoices, Key.Escape);
            CancelarCommand = new DelegateCommand(ExecuteCancelar, CanExecuteCancelar, Key.Escape);

        }
        /// <summary>
        /// Called after any property change and after document header, detail or protection
        /// changes, so every command re-evaluates its CanExecute. The commands must already exist
        /// when this runs.
        /// </summary>
        public void RefreshComands()
        {
            SaveCommand.RaiseCanExecuteChanged();
            ExitCommand.RaiseCanExecuteChanged();
            LoadInvoicesCommand.RaiseCanExecuteChanged();
            CancelarCommand.RaiseCanExecuteChanged();

        }

        #endregion Metodos Estandar


        #region Comando SaveCommand
        public DelegateCommand SaveCommand { get; set; }
        public bool CanExecuteSave(object p)
        {
            if (Documento != null)
                return Documento.CanExecuteSave(p);
            else return false;
        }
        public async void ExecuteSave(object p)
        {
            // CanExecuteSave is checked again because the command can be invoked without the
            // binding's CanExecute having run.
            if (Documento.CanExecuteSave(p))
            {
                // SaveDocument is awaited before its result is read, because EstadoValidar
                // reflects the outcome only after saving has finished.
                await Documento.SaveDocument(true);

                //Detenemos la operación si algo sale mal en el guardado
                if (!Documento.EstadoValidar.TieneInconsistencias)
                    Documento.ShutDown = true;
            }
        }
        #endregion Comando SaveCommand


        #region Comando ExitCommand
        public DelegateCommand ExitCommand { get; set; }

        /// <summary>
        /// Exit and cancel are allowed whenever a document exists, even one with inconsistencies or
        /// write protection.
        /// </summary>
        public bool CanExecuteExit(object p)
        {
            if (Documento != null)
                return true;
            else return false;
        }

        public void ExecuteExit(object p)
        {
            if (Documento != null)
                Documento.ShutDown = true;
        }
        #endregion Comando ExitCommand


        #region Comando LoadInvoicesCommand
        public DelegateCommand LoadInvoicesCommand { get; set; }

        public bool CanExecuteLoadInvoices(object p)
        {
            if (Documento != null)
                return Documento.CanExecuteLoadInvoices(p);
            else return false;
        }

        public void ExecuteLoadInvoices(object p)
        {
            if (Documento.CanExecuteLoadInvoices(p))
            {
                Documento.ExecuteLoadInvoices(p);
            }
        }
        #endregion Comando LoadInvoicesCommand

        #region Comando CancelarCommand
        public DelegateCommand CancelarCommand { get; set; }

        public bool CanExecuteCancelar(object p)
        {
            return Documento != null;
        }

        public void ExecuteCancelar(object p)
        {
            if (Documento != null)
            {
                // The cancel logic runs before ShutDown is set, so it still has an open document
                // to work on.
                Documento.ExecuteCancelar(new object());
                Documento.ShutDown = true;
            }
        }


        #endregion Comando CancelarCommand
        //Comandos 
        #endregion Comandos



        #region Comportamientos
        #region Procesos Estandar Encabezado


        #region BehaviorsAssign
        /// <summary>
        /// Asignación de comportamientos de acuerdo al modulo
        /// </summary>

        private void BehaviorAssign()
        {
            var modulo = (Modules)IdModulo;

            switch (modulo)
            {
                case Modules.Compras:
                    VldHeaderBehavior = new ValidarComprasEncabezadoBehavior();
                    VldDetailBehavior = new ValidarComprasDetalleBehavior();
                    break;
                case Modules.Ventas:
                    VldHeaderBehavior = new ValidarFacturaVentasEncabezadoBehavior();
                    VldDetailBehavior = new ValidarFacturaVentasDetalleBehavior();
                    break;
                case Modules.Inventario:
                    VldHeaderBehavior = new ValidarInventarioEntradasSalidasEncabezadoBehavior();
                    VldDetailBehavior = new ValidarInventarioEntradasSalidasDetalleBehavior();
                    break;
                case Modules.Remisiones:
                    VldHeaderBehavior = new ValidarRemisionesEncabezadoBehavior();
                    VldDetailBehavior = new ValidarRemisionesDetalleBehavior();
                    break;
                default:
                    // An unsupported module leaves both behaviors unchanged, records an error and
                    // sets NotSuportedDocument, which in turn stops LoadDocument from building a
                    // document.
                    EstadoValidar.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentosInteractivo, Errores.DOCUMENTOS_TipoDocNoSoportadoDocumentoGenerico, TipoInconsistencia.Error, GrupoInconsistencias.Todas);
                    NotSuportedDocument = true;
                    break;

            }

        }
        #endregion BehaviorAssign

        #region DocumentProtection
        public bool NotSuportedDocument
        {
            get => _NotSuportedDocument;
            set => SetProperty(ref _NotSuportedDocument, value);
        }
        private bool _NotSuportedDocument;
        #endregion DocumentProtection


        #region LoadDocument

        /// <summary>
        /// Este es el método que carga un documento a demanda de la aplicacion creadora del control
        /// </summary>
        private void LoadDocument()
        {
            if (Documento == null)
            {
                Merlin_MovimientoDocumentosFacturacion_Enc doc = null;
                if (string.IsNullOrEmpty(IdDocumento) || string.IsNullOrWhiteSpace(IdDocumento))
                {
                    if (IdModulo <= 0)
                        EstadoValidar.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentosInteractivo, Errores.DOCUMENTOS_NoSeIndicoElModuloParaGenerarDoc, TipoInconsistencia.Error, GrupoInconsistencias.Todas);
                    else
                    {
                        //Asignamos los comportamientos de acuerdo al módulo
                        BehaviorAssign();

                        //Evitamos sobreescribir en el Documento Interactico Generico inconsistencias asociadas a que no se logró asociar un comportamiento válido.
                        if (!EstadoValidar.TieneInconsistencias)
                        {
                            //LoadBaseConfiguration
                            var configuracion = new InteractiveDocumentsBOConfig((Modules)IdModulo)
                            {
                                HeaderBehavior = VldHeaderBehavior,
                                DetailBehavior = VldDetailBehavior,
                                ForzarConservarDummies = true
                            };
                            Documento = new InteractiveDocumentsBO(Db, configuracion);

                        }
                    }
                }
                else
                {
                    using (Credentials.Db)
                    {
                        // The module id is read from the stored header before the behaviors are
                        // picked, so BehaviorAssign uses the module the document was saved under
                        // rather than the one passed in. If no header matches, FirstOrDefault
                        // yields 0 and BehaviorAssign takes its default branch.
                        IdModulo = Db.Merlin_MovimientoDocumentosFacturacion_Enc.Where
                        (
                           x => x.StrIdDocumento == IdDocumento
                        )
                        .Select(x => x.IntIdModulo).FirstOrDefault();
                    }

                    doc = DocumentsRepository.GetByID(IdDocumento, 0m, Db, false);
                    // The document is only wrapped when the fetched header carries the requested
                    // id; otherwise Documento stays null and no protection, header or detail
                    // handlers are attached.
                    if (doc.StrIdDocumento == IdDocumento)
                    {
                        //AssignmentHeaderBehaviors
                        BehaviorAssign();
                        //LoadBaseConfiguration
                        var configuracion = new InteractiveDocumentsBOConfig(doc)
                        {
                            HeaderBehavior = VldHeaderBehavior,
                            DetailBehavior = VldDetailBehavior,
                            OrigenMov = DocumentsRepository.DeterminarOrigen((Modules)doc.IntIdModulo)
                        };
                        Documento = new InteractiveDocumentsBO(Db, configuracion, doc);
                    }
                }
                // The protection handler is attached only to documents built here; a document
                // passed to the constructor does not get it.
                if (Documento != null)
                    Documento.DocumentProtectionChanged += new DocumentProtectionChangedHandler(Documento_DocumentProtectionChanged);
            }

            //Contineue sólo sí:
            if (EstadoValidar.IsValid)
            {                //Configuramos el módulo del documento
                // Modulo is looked up by IdModulo, which for an opened document was just replaced
                // by the module stored on its header.
                Modulo = ModulosRepository.GetById((Modules)IdModulo);
                //Escuchamos las configuraciones de cambio en el enca.
                if (Documento != null)
                {
                    Documento.DocumentHeaderChanged += Documento_DocumentHeaderChanged;
                    Documento.DocumentDetailChanged += Documento_DocumentDetailChanged;
                }
            }
        }

        //Eventos
        private void Documento_DocumentProtectionChanged(object sender, DocumentProtectionChangedEventArgs e)
        {
            this.RefreshComands();
        }

        #endregion LoadDocument
        #endregion Procesos Estandar Encabezado

        #endregion Comportamientos
    }

    public partial class InteractiveDocManager : EvvaRexViewModelBase
    {
        public InteractiveDocManager(InteractiveDocumentsBOConfig config, DateTime? FechaDocumento = null)
        {

        }

        public override void Register(string oName)
        {
            // The passed name is ignored; every manager registers under the InteractiveDocumentsBO
            // name.
            base.Register(nameof(InteractiveDocumentsBO));
        }
        public override async void Listened(GenericMessage msg)
        {
            // Dummies are loaded only for the creation message addressed to this manager's own
            // MyGuid, so other managers that receive the same broadcast ignore it.
            if (msg.MessageType == MsgEventTypes.InteractiveDocCreado && msg.Message == MyGuid) await LoadDummiesAsync();
        }
        /// <summary>
        /// Configuración Base de Gestor de Documentos Interactivos
        /// </summary>
        public InteractiveDocumentsBOConfig Config { get; set; }


        /// <summary>
        /// Gestor de Documento de extensión con el que se crea un documento o con el que se abre
        /// </summary>
        public DocumentsBO DocManager { get; set; }


        /// <summary>
        /// Tercero del documento
        /// </summary>
        private Merlin_Contratos _Tercero;
        public Merlin_Contratos Tercero { get => _Tercero; set => SetProperty(ref _Tercero, value); }

        /// <summary>
        /// Asks for the document load when the manager holds none, as InteractiveDocumentsBO.LoadDummies does.
        /// </summary>
        private Task LoadDummiesAsync()
        {
            if (DocManager?.Doc == null)
                MessengerInstance.Send(new GenericMessage(MsgEventTypes.SolicitarCargaDocMayor, MyGuid), MsgEventTypes.SolicitarCargaDocMayor, DifundirAOtrasSessiones.No, null);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Creates a new dummy document of the configured module for the party.
        /// </summary>
        public async Task CreateDocument(decimal tercero)
        {
            await DocManager.NewDocumentAsync(Config.Module, tercero, DummieDoc.si, "");
        }

        public async Task<InteractiveDocManager> Clonar(EvvaRexEntities context, bool crearDoc)
        {
            // With no context given, the clone falls back to the shared credentials context.
            if (context == null)
                context = Credentials.Db;
            // The clone is built from the same Config instance, so assigning OrigenMov through
            // NuevoGestor.Config also changes the original's configuration.
            InteractiveDocManager NuevoGestor = new InteractiveDocManager(Config);
            NuevoGestor.Config.OrigenMov = Config.OrigenMov;
            if (crearDoc)
            {
                NuevoGestor.DocManager.ForzarConservarDummies = true;
                // A new document for the clone is created for the current Tercero, and the seller
                // is copied from the source document afterwards.
                await NuevoGestor.CreateDocument(Tercero.NumIdContrato);
                NuevoGestor.DocManager.Doc.NumIdTerceroVendedor = DocManager.Doc.NumIdTerceroVendedor;
            }
            return NuevoGestor;
        }
    }
        #region Eventos
        /// <summary>
        /// Carries the document's write-protection state to its listeners; this view model uses it
        /// to refresh its commands.
        /// </summary>
        public class DocumentProtectionChangedEventArgs : EventArgs
    {
        public DocumentProtectionChangedEventArgs(bool ProtectionState)
        {
            IsProtected = ProtectionState;
        }
        /// <summary>
        /// Establece si se encuentra protegido en escritura el documento
        /// </summary>
        public bool IsProtected { get; set; }
    }

    /// <summary>
    /// IsValid is true when the document has no errors and false when it has errors.
    /// </summary>
    public class DocumentStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="state">Estado del documento</param>
        public DocumentStateChangedEventArgs(bool state)
        {
            IsValid = state;
        }
        /// <summary>
        /// Establece el estado de validez del documento TRUE = ok / FALSE = Errores
        /// </summary>
        public bool IsValid { get; set; }
    }

    public class ItemDeletedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Idetalle">Item Detalle</param>
        public ItemDeletedEventArgs(IDetalleMovimiento Idetalle)
        {
            IDetalle = Idetalle;
        }
        /// <summary>
        /// IDetalle que se está borrando
        /// </summary>
        public IDetalleMovimiento IDetalle { get; set; }
    }

    /// <summary>
    /// TotalesDoc carries the document totals; Idetalle is null when the change is not tied to a
    /// single detail line.
    /// </summary>
    public class DocumentDetailChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="e"></param>
        public DocumentDetailChangedEventArgs(object e)
        {
            TotalesDoc = e;
            Idetalle = null;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="e"></param>
        /// <param name="Idet"></param>
        public DocumentDetailChangedEventArgs(object e, object Idet)
        {
            TotalesDoc = e;
            Idetalle = Idet;
        }
        /// <summary>
        /// totales del documento
        /// </summary>
        public object TotalesDoc { get; set; }
        /// <summary>
        /// IDetalle asociado al cambio
        /// </summary>
        public object Idetalle { get; set; }
    }

    /// <summary>
    /// Carries the header as it was before and after a change, the kind of change and the name of
    /// the changed property.
    /// </summary>
    public class DocumentHeaderChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oldDoc">Documento antes de cambiar</param>
        /// <param name="newDoc">Documento despues de cambiar</param>
        /// <param name="changeType">Tipo de cambio del documento</param>
        /// <param name="propName">Nombre de la propiedad cambio</param>
        public DocumentHeaderChangedEventArgs(Merlin_MovimientoDocumentosFacturacion_Enc oldDoc, Merlin_MovimientoDocumentosFacturacion_Enc newDoc, DocumentHeaderChangedChangeType changeType, string propName)
        {
            OldDoc = oldDoc;
            NewDoc = newDoc;
            ChangeType = changeType;
            PropName = propName;
        }

        /// <summary>
        /// Documento antes de cambiar
        /// </summary>
        public Merlin_MovimientoDocumentosFacturacion_Enc OldDoc { get; set; }
        /// <summary>
        /// Documento despues de cambiar
        /// </summary>
        public Merlin_MovimientoDocumentosFacturacion_Enc NewDoc { get; set; }
        /// <summary>
        /// Tipo de Cambio en el Doc
        /// </summary>
        public DocumentHeaderChangedChangeType ChangeType { get; set; }
        public string PropName { get; set; }
    }
    #endregion Eventos
}

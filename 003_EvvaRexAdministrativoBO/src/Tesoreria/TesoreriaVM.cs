// Modelo de la vista Tesorería
// Coordina terceros, cuentas de cartera y acciones de tesorería.

using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.MediosDePago;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Tesoreria;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Administrativo.BO.Tesoreria
{
    /// <summary>
    /// View model for the treasury screen. Picking a counterparty in the search loads its
    /// currencies and selects one. That currency change runs PrepararTransaccion, which loads the
    /// counterparty's treasury transaction, builds or reconfigures the engine document through
    /// EngineGuiHelper, checks for unfinished drafts of the module and binds the transaction into
    /// the document. Mode commands and messenger messages either rebuild or reset this chain.
    /// </summary>
    public class TesoreriaVM : BaseModel
    {
        private bool _MostrarPanelDetalleTesoreria;
        private bool _AjustarGrupos;
        private ProgresoTarea _Progreso;
        private ObservableCollection<DummieInfo> _Dummies;
        private bool _SeleccionarDummie;
        private IEasySearchParms _BusqTerceros;
        private IEasySearchParms _BusqTipoDocumento;
        private Merlin_Contratos _TerceroSeleccionado;
        private TesoreriaObject _TransaccionTesoreria;
        private ObservableCollection<Merlin_Monedas> _Monedas;
        private Merlin_Monedas _MonedaSeleccionada;
        private EngineGuiHelper _GuiHelper;
        private string _Header;
        /// <summary>
        /// Kept across reinitialisations, so the date the user picked carries over to each new
        /// document.
        /// </summary>
        private DateTime _UltimafechaSeleccionada;
        private DetalleCarteraBase _DetalleCarteraSeleccionado;
        private bool _CapturarDescuentosRetenciones;
        /// <summary>
        /// Set by CrearEngineDocumentTesoreria; PrepararTransaccion reads its module to look for
        /// drafts.
        /// </summary>
        private EngineDocDefinition DocDefinition { get; set; }

        public bool MostrarPanelDetalleTesoreria
        {
            get => _MostrarPanelDetalleTesoreria;
            set => SetProperty(ref _MostrarPanelDetalleTesoreria, value);
        }

        /// <summary>
        /// Indica que la sección de grupos de la transacción debe refrescarse.
        /// </summary>
        public bool AjustarGrupos
        {
            get => _AjustarGrupos;
            set => SetProperty(ref _AjustarGrupos, value);
        }

        /// <summary>
        /// Manda progreso en texto progreso porcentaje cuando se esta cargander un documento
        /// </summary>
        public ProgresoTarea Progreso
        {
            get => _Progreso;
            set => SetProperty(ref _Progreso, value);
        }

        /// <summary>
        /// Observable con todos los dummies si hay un dummies y el tipeo es monoestación
        /// eso quiere decir que existe un documento no terminado
        /// </summary>
        public ObservableCollection<DummieInfo> Dummies
        {
            get => _Dummies;
            set => SetProperty(ref _Dummies, value);
        }

        /// <summary>
        /// Indica que se seleccione un dummie
        /// </summary>
        public bool SeleccionarDummie
        {
            get => _SeleccionarDummie;
            set => SetProperty(ref _SeleccionarDummie, value);
        }

        private DapperContext Context { get; set; }

        public IEasySearchParms BusqTerceros { get => _BusqTerceros; set => SetProperty(ref _BusqTerceros, value); }
        public IEasySearchParms BusqTipoDocumento { get => _BusqTipoDocumento; set => SetProperty(ref _BusqTipoDocumento, value); }

        /// <summary>
        /// Assigning a counterparty opens the detail panel and switches the helper to Causados mode
        /// in PagoConCruceCuentasVM_PropertyChanged.
        /// </summary>
        public Merlin_Contratos TerceroSeleccionado { get => _TerceroSeleccionado; set => SetProperty(ref _TerceroSeleccionado, value); }

        public TesoreriaObject TransaccionTesoreria { get => _TransaccionTesoreria; set => SetProperty(ref _TransaccionTesoreria, value); }

        public ObservableCollection<Merlin_Monedas> Monedas { get => _Monedas; set => SetProperty(ref _Monedas, value); }

        /// <summary>
        /// Assigning a currency rebuilds the whole transaction through PrepararTransaccion.
        /// </summary>
        public Merlin_Monedas MonedaSeleccionada { get => _MonedaSeleccionada; set => SetProperty(ref _MonedaSeleccionada, value); }

        public EngineGuiHelper GuiHelper
        {
            get => _GuiHelper;
            set => SetProperty(ref _GuiHelper, value);
        }

        public string Header
        {
            get => _Header; set => SetProperty(ref _Header, value);
        }

        /// <summary>
        /// A change is pushed into the document header when one exists; CrearTransaccion also
        /// applies it to every new document.
        /// </summary>
        public DateTime UltimafechaSeleccionada { get => _UltimafechaSeleccionada; set => SetProperty(ref _UltimafechaSeleccionada, value); }

        public DetalleCarteraBase DetalleCarteraSeleccionado
        {
            get => _DetalleCarteraSeleccionado;
            set => SetProperty(ref _DetalleCarteraSeleccionado, value);
        }

        public bool CapturarDescuentosRetenciones
        {
            get => _CapturarDescuentosRetenciones;
            set => SetProperty(ref _CapturarDescuentosRetenciones, value);
        }

        /// <summary>
        /// This constructor does not register for Tesoreria messages; only the context constructor
        /// does.
        /// </summary>
        public TesoreriaVM()
        {
            InicializarObjetos();
        }

        /// <summary>
        /// Registers ListenedAsync for Tesoreria-wide messages before the objects are initialised.
        /// </summary>
        public TesoreriaVM(DapperContext context) : base()
        {
            Context = context;
            Messenger.Default.Register<GenericMessage>(this, MessageType.Tesoreria, ListenedAsync);
            InicializarObjetos();
        }

        /// <summary>
        /// Central reaction to this view model's own property changes; InicializarObjetos attaches
        /// it. Every change, even an unrelated one, ends by refreshing all commands.
        /// </summary>
        private async void PagoConCruceCuentasVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every time a new transaction is assigned, the header sync handler is attached to it;
            // the previous one is detached in InicializarObjetos and PrepararTransaccion.
            if (e.PropertyName == nameof(TransaccionTesoreria))
                if (TransaccionTesoreria != null)
                    TransaccionTesoreria.PropertyChanged += TransaccionTesoreria_PropertyChanged;
            // OnTerceroSeleccionado sets the currency after loading the counterparty, so choosing
            // a counterparty ends up here and rebuilds the transaction.
            if (e.PropertyName == nameof(MonedaSeleccionada))
            {
                await PrepararTransaccion();
            }

            if (e.PropertyName == nameof(UltimafechaSeleccionada))
            {
                if (GuiHelper?.Document?.Header != null)
                {
                    await EngineFuncs.ModificarFechaAsync(GuiHelper.Document, UltimafechaSeleccionada);
                }
            }

            // Any new counterparty restarts in Causados mode before the currency change triggers
            // the rebuild.
            if (e.PropertyName == nameof(TerceroSeleccionado))
            {
                MostrarPanelDetalleTesoreria = true;
                GuiHelper?.SeleccionarModoTesoreria(ModosTesoreriaEnum.Causados);
            }
            await RefreshCommands();
        }

        /// <summary>
        /// Keeps the document header's rounding adjustment in step with the transaction's
        /// AjusteAlPeso.
        /// </summary>
        private void TransaccionTesoreria_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(TesoreriaObject.AjusteAlPeso))
                GuiHelper.Document.Header.ValorAjusteAlPeso = TransaccionTesoreria.AjusteAlPeso;
        }

        #region commands

        /// <summary>
        /// Runs on every InicializarObjetos, so the command instances are replaced each time and
        /// bindings must read the properties again.
        /// </summary>
        private void DelegateCommands()
        {
            RetencionesDescuentosCommand = new DelegateCommandBase(ExecuteRetencionesDescuentos, CanExecuteRetencionesDescuentos);
            CerrarDummiesCommand = new DelegateCommandBase(ExecuteCerrarDummies, CanExecuteCerrarDummies);
            NuevaTransaccionCommand = new DelegateCommandBase(ExecuteNuevaTransaccion, CanExecuteNuevaTransaccion);
            CausadosCommand = new DelegateCommandBase(ExecuteCausados, CanExecuteCausados);
            OtrosIngresosCommand = new DelegateCommandBase(ExecuteOtrosIngresos, CanExecuteOtrosIngresos);
            OtrosEgresosCommand = new DelegateCommandBase(ExecuteOtrosEgresos, CanExecuteOtrosEgresos);
            AnticiposCxCCommand = new DelegateCommandBase(ExecuteAnticiposCxC, CanExecuteAnticiposCxC);
            AnticiposCxPCommand = new DelegateCommandBase(ExecuteAnticiposCxP, CanExecuteAnticiposCxP);
            DocumentoAutomaticoCommand = new DelegateCommandBase(ExecuteDocumentoAutomatico, CanExecuteDocumentoAutomatico);
        }

        /// <summary>
        /// Refreshes the document's own commands first, then raises CanExecuteChanged on all nine
        /// commands of this view model.
        /// </summary>
        private async Task RefreshCommands()
        {
            if (GuiHelper?.Document != null)
                await GuiHelper.Document.RefreshCommands();
            RetencionesDescuentosCommand.RaiseCanExecuteChanged();
            CerrarDummiesCommand.RaiseCanExecuteChanged();
            NuevaTransaccionCommand.RaiseCanExecuteChanged();
            CausadosCommand.RaiseCanExecuteChanged();
            OtrosIngresosCommand.RaiseCanExecuteChanged();
            OtrosEgresosCommand.RaiseCanExecuteChanged();
            AnticiposCxCCommand.RaiseCanExecuteChanged();
            AnticiposCxPCommand.RaiseCanExecuteChanged();
            DocumentoAutomaticoCommand.RaiseCanExecuteChanged();
        }

        #region RetencionesDescuentos
        public DelegateCommandBase RetencionesDescuentosCommand { get; set; }
        public bool CanExecuteRetencionesDescuentos(object p)
        {
            return true;
        }
        /// <summary>
        /// Puts a cartera line into discount and withholding capture: its applied value is zeroed,
        /// it is deselected and it is locked. The handler is subscribed before the lock is set.
        /// Setting IsLocked to true raises it, but the handler only acts on an unlock, so capture
        /// stays open.
        /// </summary>
        public void ExecuteRetencionesDescuentos(object p)
        {
            if (p is DetalleCarteraBase detalleCartera)
            {
                DetalleCarteraSeleccionado = detalleCartera;
                CapturarDescuentosRetenciones = true;
                DetalleCarteraSeleccionado.PropertyChanged += DetalleCarteraSeleccionado_PropertyChanged;
                DetalleCarteraSeleccionado.ValorAplicado = 0;
                DetalleCarteraSeleccionado.IsSelected = false;
                DetalleCarteraSeleccionado.IsLocked = true;
            }
        }
        /// <summary>
        /// Unlocking the line ends capture by clearing the selected line and hiding the capture
        /// panel.
        /// </summary>
        private void DetalleCarteraSeleccionado_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DetalleCarteraSeleccionado.IsLocked) &&
                DetalleCarteraSeleccionado != null &&
                !DetalleCarteraSeleccionado.IsLocked)
            {
                DetalleCarteraSeleccionado = null;
                CapturarDescuentosRetenciones = false;
            }
        }
        #endregion

        #region CerrarDummies
        public DelegateCommandBase CerrarDummiesCommand { get; set; }
        public bool CanExecuteCerrarDummies(object p)
        {
            return true;
        }
        /// <summary>
        /// Only hides the draft picker; drafts are left as they are.
        /// </summary>
        public void ExecuteCerrarDummies(object p)
        {
            SeleccionarDummie = false;
        }
        #endregion

        #region NuevaTransaccion
        public DelegateCommandBase NuevaTransaccionCommand { get; set; }
        public bool CanExecuteNuevaTransaccion(object p)
        {
            return true;
        }

        /// <summary>
        /// The parameter must be an IntEnumList whose Key is cast to ModosTesoreriaEnum; any other
        /// argument, or no helper yet, does nothing.
        /// </summary>
        public async void ExecuteNuevaTransaccion(object p)
        {
            if (p is IntEnumList eum)
            {
                if (GuiHelper != null)
                {
                    GuiHelper.SeleccionarModoTesoreria((ModosTesoreriaEnum)eum.Key);
                    await PrepararTransaccion();
                }
            }
        }
        #endregion

        #region Causados
        public DelegateCommandBase CausadosCommand { get; set; }
        public bool CanExecuteCausados(object p)
        {
            return true;
        }
        /// <summary>
        /// Causados, OtrosIngresos, OtrosEgresos and both advance modes share
        /// GenerarTransaccionDesdeComando and differ only in the mode passed.
        /// </summary>
        public async void ExecuteCausados(object p)
        {
            await GenerarTransaccionDesdeComando(ModosTesoreriaEnum.Causados);
        }

        #endregion

        #region OtrosIngresos
        public DelegateCommandBase OtrosIngresosCommand { get; set; }

        public bool CanExecuteOtrosIngresos(object p)
        {
            return true;
        }
        public async void ExecuteOtrosIngresos(object p)
        {

            await GenerarTransaccionDesdeComando(ModosTesoreriaEnum.OtrosIngresos);
        }
        #endregion

        #region OtrosEgresos
        public DelegateCommandBase OtrosEgresosCommand { get; set; }

        public bool CanExecuteOtrosEgresos(object p)
        {
            return true;
        }
        public async void ExecuteOtrosEgresos(object p)
        {
            await GenerarTransaccionDesdeComando(ModosTesoreriaEnum.OtrosEgresos);
        }

        #endregion

        #region AnticiposCxC
        public DelegateCommandBase AnticiposCxCCommand { get; set; }

        /// <summary>
        /// Always false, so a bound control keeps this command disabled; the same applies to
        /// AnticiposCxP.
        /// </summary>
        public bool CanExecuteAnticiposCxC(object p)
        {
            return false;
        }
        public async void ExecuteAnticiposCxC(object p)
        {
            await GenerarTransaccionDesdeComando(ModosTesoreriaEnum.AC);
        }
        #endregion

        #region AnticiposCxP
        public DelegateCommandBase AnticiposCxPCommand { get; set; }
        public bool CanExecuteAnticiposCxP(object p)
        {
            return false;
        }
        public async void ExecuteAnticiposCxP(object p)
        {
            await GenerarTransaccionDesdeComando(ModosTesoreriaEnum.AP);
        }
        #endregion

        #region DocumentoAutomatico
        public DelegateCommandBase DocumentoAutomaticoCommand { get; set; }

        public bool CanExecuteDocumentoAutomatico(object p)
        {
            return true;
        }
        /// <summary>
        /// Clears any manually chosen document type so the transaction uses its automatic one
        /// again.
        /// </summary>
        public void ExecuteDocumentoAutomatico(object p)
        {
            ResetTipoDocumentoManual();
        }
        #endregion

        #endregion commands

        #region methods

        /// <summary>
        /// Resets the screen state. Repeated calls must not stack handlers, so the self handler is
        /// removed before it is added. The header sync handler is also detached from the old
        /// transaction before an empty TesoreriaObject replaces it. That assignment raises
        /// PropertyChanged, which attaches the sync handler to the new object.
        /// </summary>
        private void InicializarObjetos()
        {
            Progreso = new ProgresoTarea();
            // The first call finds the default date and uses DateTime.Now; later calls keep the
            // date already chosen.
            UltimafechaSeleccionada = UltimafechaSeleccionada == default(DateTime) ? DateTime.Now : UltimafechaSeleccionada;
            Context = Cx.Default.Invoke();
            DelegateCommands();
            PropertyChanged -= PagoConCruceCuentasVM_PropertyChanged;
            PropertyChanged += PagoConCruceCuentasVM_PropertyChanged;
            // The person search gets a one-element array holding the default value of
            // RolDelTercero, and OnTerceroSeleccionado as its selection callback.
            BusqTerceros = SearchFuncs.GetSearchPersonParms(Context, new RolDelTercero[1], null, OnTerceroSeleccionado);
            BusqTipoDocumento = SearchFuncs.GetSearchTipoDocumentoParms(Context, OnTipoDocumentoSeleccionadoManualmente, null);
            if (TransaccionTesoreria != null)
                TransaccionTesoreria.PropertyChanged -= TransaccionTesoreria_PropertyChanged;

            TransaccionTesoreria = new TesoreriaObject();
        }

        // consulta inicial del tercero seleccionado
        private async Task PrepararTransaccion()
        {
            // Re-entry guard: while one preparation runs, another call, such as one from a
            // currency change, returns at once.
            if (Ocupado) return;
            try
            {
                Progreso.IniciarProgreso("Preparando transacción de tesorería");
                Ocupado = true;
                AjustarGrupos = false;
                if (TransaccionTesoreria != null)
                    TransaccionTesoreria.PropertyChanged -= TransaccionTesoreria_PropertyChanged;
                // Without a currency the transaction becomes null and nothing below runs except
                // the finally block.
                TransaccionTesoreria = MonedaSeleccionada != null ? await EngineFuncs.GetTesoreriaByTerceroAsync(TerceroSeleccionado.NumIdContrato, MonedaSeleccionada.IntIdMoneda, Context) : default;
                // A transaction that comes back with inconsistencies stops before any document is
                // built; the finally block still clears the busy state.
                if (TransaccionTesoreria != null && TransaccionTesoreria.EstadoValidar.TieneInconsistencias)
                {
                    Ocupado = false;
                    return;
                }
                if (TransaccionTesoreria != null)
                {
                    await CrearEngineDocumentTesoreria();
                    // When drafts exist the build stops here so the user can pick one. Loading a
                    // draft fires the helper's DocumentLoaded, which calls
                    // CrearTransaccion(false).
                    if (await BuscarDummiesPorModulo(DocDefinition.Config.Module)) return;
                    await CrearTransaccion(true);
                }
            }
            catch (Exception ex)
            {
                // Exceptions become inconsistencies on the view model instead of propagating out
                // of the async chain.
                EstadoValidar.AddInconsistencia(ex.Message);
            }
            finally
            {
                Ocupado = false;
                Progreso.FinalizarProgreso();
                await RefreshCommands();
            }
        }

        /// <summary>
        /// Binds the prepared transaction into the helper's current document. The messenger
        /// subscription moves from the previous document's guid to the current one. A new document
        /// (newDoc true) gets the selected counterparty; a loaded draft keeps its own.
        /// </summary>
        private async Task CrearTransaccion(bool newDoc)
        {
            Messenger.Default.Unregister<GenericMessage>(this, GuiHelper.Document?.MyGuid);
            if (newDoc)
            {
                await GuiHelper.SetTercero(new SearchResults() { Key = TerceroSeleccionado.NumIdContrato, DisplayField = TerceroSeleccionado.StrNombreUsuario }, Context);
            }
            Messenger.Default.Register<GenericMessage>(this, GuiHelper.Document.MyGuid, ListenedAsync);
            EngineFuncs.AgregarDocumento(TransaccionTesoreria, GuiHelper.Document);
            // Date, currency, header refresh and cash validation run in this order after the
            // transaction is attached, so each works on the filled document.
            await EngineFuncs.ModificarFechaAsync(GuiHelper.Document, UltimafechaSeleccionada);
            await EngineFuncs.ModificarMonedaAsync(GuiHelper.Document, MonedaSeleccionada.IntIdMoneda);
            EngineFuncs.RefreshHeaderFieldsProgramatic(GuiHelper.Document, GuiHelper.Document.FieldsToRefreshHeader);
            await EngineFuncs.ValidarValorGeneralCaja(GuiHelper.Document, true);
            // PrepararTransaccion sets this to false at its start, so the view sees a
            // false-to-true change on each successful build.
            AjustarGrupos = true;
            ResetTipoDocumentoManual();
        }

        // ContentRoute acitons
        private async void ListenedAsync(GenericMessage msg)
        {
            // BegInvoke marks the screen busy and ArmonizaRutasInvoke clears it, bracketing route
            // work done elsewhere.
            if (msg.MessageType == MessageType.BegInvoke)
                Ocupado = true;
            if (msg.MessageType == MessageType.ArmonizaRutasInvoke)
                Ocupado = false;
            if (msg.MessageType == MessageType.LoadDocumentInvoke)
            {
                Ocupado = true;
                // Reloads the screen around the counterparty of the document just loaded,
                // reinitialising first so the previous transaction is dropped. The busy flag is
                // cleared before the counterparty is selected, so the currency change it makes
                // passes PrepararTransaccion's guard.
                decimal tercero = GuiHelper.Document.Config.IdTercero;
                SearchResults searchResults = new SearchResults { Key = tercero };
                InicializarObjetos();
                Ocupado = false;
                await OnTerceroSeleccionado(searchResults, Context);
            }
            // ListenTransaction fully resets the screen, also clearing the counterparty search
            // selection and any manual document type.
            if (msg.MessageType == MessageType.ListenTransaction)
            {
                InicializarObjetos();
                BusqTerceros.SelectedItem = null;
                ResetTipoDocumentoManual();
            }
        }

        #region event

        /// <summary>
        /// Applies the chosen document type, with the key cast to int, only when a transaction
        /// exists; it always returns true.
        /// </summary>
        private bool OnTipoDocumentoSeleccionadoManualmente(SearchResults results, object arg2)
        {
            if (results != null && TransaccionTesoreria != null)
            {
                TransaccionTesoreria.SetTipoDocumentoManual((int)results.Key);
            }

            return true;
        }

        /// <summary>
        /// A null result does nothing. Otherwise currencies with cartera balance are loaded first.
        /// If the counterparty exists but has none, all currencies are listed and the cached local
        /// currency id picks the selection, which is null when no currency matches. Example:
        /// balances in two currencies select the first listed; no balances select the local
        /// currency. Each assignment of MonedaSeleccionada starts PrepararTransaccion.
        /// </summary>
        private async Task<bool> OnTerceroSeleccionado(SearchResults? result, object context)
        {
            if (result is not null and var r)
            {
                // monedas
                Monedas = new ObservableCollection<Merlin_Monedas>(await EngineFuncs.GetMonedasEnCarteraByTercAsync((decimal)r.Key, (DapperContext)context));
                // The counterparty is assigned before the currency so PrepararTransaccion reads
                // the new counterparty's id.
                TerceroSeleccionado = await TerceroFuncs.GetByIdAsync((decimal)r.Key, Context);
                if (TerceroSeleccionado != null && Monedas.Count == 0)
                {
                    var idMonedaLocal = await Cache.GetParmAsync<int>("IntIdMoneda", Context);
                    Monedas = new ObservableCollection<Merlin_Monedas>(await MonedaFuncs.GetMonedasAsync(Context));
                    MonedaSeleccionada = Monedas.Where(x => x.IntIdMoneda == idMonedaLocal).FirstOrDefault();
                }
                else
                {
                    if (Monedas.Count > 0)
                        MonedaSeleccionada = Monedas.FirstOrDefault();
                }
                BusqTipoDocumento.SelectedItem = null;
                ResetTipoDocumentoManual();
            }

            return true;
        }

        /// <summary>
        /// Same path as NuevaTransaccion with an explicit mode. It adds its own exception capture
        /// and always clears the busy state, ends progress and refreshes commands.
        /// </summary>
        private async Task GenerarTransaccionDesdeComando(ModosTesoreriaEnum modo)
        {
            try
            {
                if (GuiHelper != null)
                {
                    GuiHelper.SeleccionarModoTesoreria(modo);
                    await PrepararTransaccion();
                }
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia(ex.Message);
            }
            finally
            {
                Ocupado = false;
                Progreso.FinalizarProgreso();
                await RefreshCommands();
            }
        }

        /// <summary>
        /// Acts only when a transaction exists, clearing both the transaction's manual type and the
        /// search box selection.
        /// </summary>
        private void ResetTipoDocumentoManual()
        {
            if (TransaccionTesoreria != null)
            {
                TransaccionTesoreria.ClearTipoDocumentoManual();
                BusqTipoDocumento.SelectedItem = null;
            }
        }

        /// <summary>
        /// Cancels the previous document if it is a draft. It then picks the document definition
        /// for the selected mode, or Causados when none is selected. The first call creates the
        /// helper in mixed transaction processing; later calls only swap its configuration. The
        /// header caption follows the definition each time.
        /// </summary>
        private async Task CrearEngineDocumentTesoreria()
        {

            await DispoaseDummieTesoreria();

            DocDefinition = GuiHelper?.ModoTesoreriaSeleccionado != null ? EngineFuncs.GetDocDefinitionByModo(TransaccionTesoreria, (ModosTesoreriaEnum)GuiHelper.ModoTesoreriaSeleccionado.Key) : EngineFuncs.GetDocDefinitionByModo(TransaccionTesoreria, ModosTesoreriaEnum.Causados);

            if (GuiHelper == null)
            {
                DocDefinition.Config.ModoProcesamiento = ModoProcesamiento.TipoTransaccionMixto;
                GuiHelper = new EngineGuiHelper(DocDefinition.Config, true);
                Header = DocDefinition.Caption;
                // Attached only when the helper is created, so each draft load runs
                // CrearTransaccion(false) exactly once.
                GuiHelper.DocumentLoaded += async (s, e) =>
                {
                    SeleccionarDummie = false;

                    await CrearTransaccion(false);
                };
            }
            else
            {

                await GuiHelper.ChangeConfig(DocDefinition.Config);
                Header = DocDefinition.Caption;
            }
            if (TransaccionTesoreria != null)
            {
                // Also cancels the document carried by the freshly loaded transaction when it is a
                // draft.
                await EngineFuncs.AnularDocumentoSiEsDummie((EngineDocument)(object)TransaccionTesoreria.Documento, Context);
            }
        }

        /// <summary>
        /// Only runs when both a transaction and a helper document exist; progress shows the number
        /// of the document being cancelled.
        /// </summary>
        private async Task DispoaseDummieTesoreria()
        {
            if (TransaccionTesoreria != null && GuiHelper?.Document != null)
            {
                Progreso.IniciarProgreso("Anulado documento anterior " + GuiHelper.Document.Header.StrIdDocumento);
                await EngineFuncs.AnularDocumentoSiEsDummie(GuiHelper.Document, Context);
            }
        }

        /// <summary>
        /// Looks up the drafts of the module and opens the picker when any exist. The result tells
        /// PrepararTransaccion whether to stop. Example: two drafts give SeleccionarDummie true and
        /// a return of true; none give false for both.
        /// </summary>
        private async Task<bool> BuscarDummiesPorModulo(Modules modulo)
        {
            SeleccionarDummie = false;
            Progreso.IniciarProgreso($"Revisando si hay docuentos empezados de {modulo}");
            Dummies = new ObservableCollection<DummieInfo>(await EngineFuncs.GetDummiesByEstacionAsync(modulo, true, Context));
            Progreso.ActualizarProgreso(0);
            SeleccionarDummie = Dummies.Count > 0;
            return Dummies.Count > 0;
        }

        #endregion event

        #endregion methods
    }
}

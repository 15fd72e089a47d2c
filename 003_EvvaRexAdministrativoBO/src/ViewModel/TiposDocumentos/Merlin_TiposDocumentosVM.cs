/*
 * Backs an editor for one document type record. Assigning TipoDocumento loads the accounting
 * vouchers, snapshots the record into Clon, hooks its property changes, loads its resolutions and
 * resolves the voucher and module shown for it. After loading, each changed property of the record
 * is validated and, if valid, saved straight away through a Dapper context: a stored record (id
 * above zero) gets an update of that column plus the audit columns, and a new one is inserted
 * whole. The CargandoDocumento flag keeps the loading steps from triggering saves, and Clon
 * supplies the value restored when the user may not change the current consecutive number.
 * Incoming messages reload vouchers or resolutions through Listened.
 */
namespace EvvaRex.Administrativo.BO.ViewModel.TiposDocumentos
{
    using Helpers;
    using Modelos.Base;
    using Modelos.DataRepository;
    using Modelos.Shared.Base;
    using Modelos.Shared.Enums;
    using Modelos.Shared.Extensions;
    using Modelos.Transaccional;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Modelos.Transaccional.Attributes;
    using SecurityFlags = EvvaRex.Modelos.Shared.Security.SecurityFlags;
    using Tools.Dapper;

    /// <summary>
    /// Registers the view model for security along with the two flags checked in this class:
    /// ModificarDocumento gates opening a resolution for editing, and Modificarconsecutivo gates
    /// changing and range-checking NumConsecutivoActual.
    /// </summary>
    [IsSecured("Merlin_TiposDocumentosVM", default(SecurityModules), "Gestion tipos de documentos * Crear / Modificar / eliminar tipods de documentos ")]
    [SecurityFlag("Merlin_TiposDocumentosVM", "Modificar documento * ", SecurityFlags.ModificarDocumento, true)]
    [SecurityFlag("Merlin_TiposDocumentosVM", "Modificar consecutivo * ", SecurityFlags.Modificarconsecutivo, true)]
    public class Merlin_TiposDocumentosVM : EvvaRexViewModelBase
    {
        private Merlin_Modulos _ModuloSeleccionado;

        public Merlin_Modulos ModuloSeleccionado
        {
            get => _ModuloSeleccionado;
            set => SetProperty(ref _ModuloSeleccionado, value);
        }

        /// <summary>
        /// Validar returns early for these names. DatFechamodifica and StrUsuarioModifica are
        /// written by Validar itself, so skipping them keeps those writes from starting another
        /// validate-and-save round if the record reports them as changes.
        /// </summary>
        private List<string> IgnorableProperties { get; set; } = new List<string>
        {
            "DatFechaCrea",
            "StrUsuarioModifica",
            "DatFechamodifica",
            "IntIdEmpresa",
        };

        private Merlin_Comprobantes _ComprobanteSeleccionado;

        public Merlin_Comprobantes ComprobanteSeleccionado
        {
            get => _ComprobanteSeleccionado;
            set => SetProperty(ref _ComprobanteSeleccionado, value);
        }

        private AsyncObservableCollection<Merlin_Comprobantes> _ComprobantesContables;

        public AsyncObservableCollection<Merlin_Comprobantes> ComprobantesContables
        {
            get => _ComprobantesContables;
            set => SetProperty(ref _ComprobantesContables, value);
        }

        private bool _MostrarEditorResolucion;

        public bool MostrarEditorResolucion {
            get => _MostrarEditorResolucion;
            set => SetProperty(ref _MostrarEditorResolucion, value);
        }

        private bool _MostrarEditorComprobante;
        public bool MostrarEditorComprobante {
            get => _MostrarEditorComprobante;
            set => SetProperty(ref _MostrarEditorComprobante, value);
        }

        /// <summary>
        /// True while a newly assigned TipoDocumento is being loaded; Validar does nothing
        /// meanwhile, so selecting the voucher during load neither validates nor saves.
        /// </summary>
        private bool CargandoDocumento { get; set; }

        public Merlin_TiposDocumentosVM()
        {
            Init(Credentials.Db);
        }

        /// <summary>
        /// Takes the context to use instead of Credentials.Db.
        /// </summary>
        public Merlin_TiposDocumentosVM(EvvaRexEntities context) {
            Init(context);
        }

        private EvvaRexEntities Context { get; set; }

        private void Init(EvvaRexEntities context)
        {
            RegisterByToken(MyGuid);
            Context = context;
            // The module search gets its own context cloned from this one, and FireWhenNull lets a
            // cleared selection still raise SelectedItemChanged, which then sets the record's
            // module id to null.
            BusqModulo = new Modelos.SearchHelper.BusquedaModulos(Credentials.CloneDb(context)) { FireWhenNull  = true };
            BusqModulo.SelectedItemChanged += BusqModulo_SelectedItemChanged;
            DelegateCommands();
            PropertyChanged += Merlin_TiposDocumentosVM_PropertyChanged;
        }
        
        /// <summary>
        /// Reacts to two of this view model's own properties. The load sequence runs between
        /// setting CargandoDocumento true and false; vouchers are reloaded before the null check,
        /// so the list is refreshed even when the record is cleared.
        /// </summary>
        private async void Merlin_TiposDocumentosVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            if(e.PropertyName == nameof(TipoDocumento)) {
                CargandoDocumento = true;
                await CargarComprobantes();
                if (TipoDocumento != null) {
                    EstadoValidar.Clean();
                    // The snapshot is taken before any field can be edited, so Clon holds the
                    // values as loaded.
                    Clonar();
                    // Removing before adding keeps a single subscription when the same record is
                    // assigned again.
                    TipoDocumento.PropertyChanged -= TipoDocumento_PropertyChanged;
                    TipoDocumento.PropertyChanged += TipoDocumento_PropertyChanged;
                    MostrarEditorResolucion = false;
                    MostrarEditorComprobante = false;
                    await LoadResoluciones();
                    // Picks the voucher whose id matches the record; null when none matches,
                    // including a record without a voucher id.
                    ComprobanteSeleccionado = ComprobantesContables.Where(x => x.IntIdComprobante == TipoDocumento.IntIdComprobante).FirstOrDefault();        
                    // A record without a module shows a placeholder module described as N/A
                    // instead of a repository lookup.
                    if (!TipoDocumento.IntIdmodulo.HasValue)
                        ModuloSeleccionado = new Merlin_Modulos() { StrDescripcion = "N/A" };
                    else                                               
                        ModuloSeleccionado = ModulosRepository.GetById(TipoDocumento.IntIdmodulo.Value,Context);
                }
                CargandoDocumento = false;
            }

            if(e.PropertyName == nameof(ComprobanteSeleccionado)) {
                // A zero id is not copied, so a selected voucher with id 0 cannot overwrite the
                // record's voucher.
                if (ComprobanteSeleccionado != null && ComprobanteSeleccionado.IntIdComprobante != 0) {
                    TipoDocumento.IntIdComprobante = ComprobanteSeleccionado.IntIdComprobante;
                    await Validar(nameof(Merlin_TiposDocumentos.IntIdComprobante));
                }
            }
        }

        private async Task CargarComprobantes() {
            // Replaces the whole collection rather than refilling the existing one.
            ComprobantesContables = new AsyncObservableCollection<Merlin_Comprobantes>(await DocumentsRepository.GetComprobantesAsync(0, Context));
        }

        private bool RecuperandoValoresOriginales { get; set; }

        private async void TipoDocumento_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            // Set while the consecutive number is being restored below; without this check the
            // restore itself would re-enter this handler and validate.
            if (RecuperandoValoresOriginales) return;

            bool validar = true;
            // Without the Modificarconsecutivo permission, an edit of the current consecutive
            // number is rejected with a Throw inconsistency, the value is put back from Clon, and
            // no validation or save follows. Earlier messages for the field are cleared first.
            if(e.PropertyName == nameof(TipoDocumento.NumConsecutivoActual)) {
                EstadoValidar.Clean(e.PropertyName);
                if (!IsAllowed(SecurityFlags.Modificarconsecutivo)) {
                    RecuperandoValoresOriginales = true;
                    validar = false;
                    EstadoValidar.AddInconsistencia("", Recursos.Lenguaje.Errores.DOCUMENTOS_SinPermisoModificarConsecutivo, e.PropertyName, TipoInconsistencia.Throw);
                    TipoDocumento.NumConsecutivoActual = Clon.NumConsecutivoActual;
                    RecuperandoValoresOriginales = false;
                }
            }

            if (validar) await Validar(e.PropertyName);
        }

        /// <summary>
        /// Keeps the record's module id in step with the search: null when the selection is
        /// cleared, otherwise the id of BusqModulo.Modulo.
        /// </summary>
        private void BusqModulo_SelectedItemChanged(object sender, Modelos.Transaccional.SelectedItemChangedEventArgs e) {
            if (e.SelectedItem == null)
                TipoDocumento.IntIdmodulo = null;
            else
                TipoDocumento.IntIdmodulo = BusqModulo.Modulo.IntIdModulo;
        }

        /// <summary>
        /// A message carrying a voucher closes the voucher editor, reloads the list so that voucher
        /// is included, selects it and writes its id to the record, or null if it is not in the
        /// reloaded list. A message of type OpenedEditorComprobanteContable closes the resolution
        /// editor and reloads the resolutions.
        /// </summary>
        public override async void Listened(GenericMessage msg)
        {
            var content = msg.Value;
            if (content is Merlin_Comprobantes comprobante)
            {
                MostrarEditorComprobante = false;
                await CargarComprobantes();
                ComprobanteSeleccionado = ComprobantesContables.Where(x => x.IntIdComprobante == comprobante.IntIdComprobante).FirstOrDefault();                
                TipoDocumento.IntIdComprobante = ComprobanteSeleccionado?.IntIdComprobante;
            }
            else if (msg.MessageType == MsgEventTypes.OpenedEditorComprobanteContable) {
                MostrarEditorResolucion = false;
                await LoadResoluciones();
            }
        }

        public Merlin_TiposDocumentos TipoDocumento {
            get => _TipoDocumento;
            // Unsubscribes from the record being replaced so later edits to it no longer reach
            // TipoDocumento_PropertyChanged and get saved; the new record is subscribed by the
            // PropertyChanged handler during load.
            set {
                if (_TipoDocumento != null && !ReferenceEquals(_TipoDocumento, value))
                    _TipoDocumento.PropertyChanged -= TipoDocumento_PropertyChanged;
                SetProperty(ref _TipoDocumento, value);
            }
        }

        public Merlin_TiposDocumentos Clon
        {
            get => _Clon;
            set => SetProperty(ref _Clon, value);
        }

        private Merlin_TiposDocumentos _TipoDocumento;
        private Merlin_TiposDocumentos _Clon;

        private Modelos.SearchHelper.BusquedaModulos _BusqModulo;
        public Modelos.SearchHelper.BusquedaModulos BusqModulo {
            get => _BusqModulo;
            set => SetProperty(ref _BusqModulo, value);
        }

        private AsyncObservableCollection<Merlin_TiposDocumentos_Resoluciones> _Resoluciones;
        public AsyncObservableCollection<Merlin_TiposDocumentos_Resoluciones> Resoluciones {
            get => _Resoluciones;
            set => SetProperty(ref _Resoluciones, value);
        }

        private int _IdResolucion;
        public int IdResolucion {
            get => _IdResolucion;
            set => SetProperty(ref _IdResolucion, value);
        }

        private int? _IdComprobante;
        public int? IdComprobante
        {
            get => _IdComprobante;
            set => SetProperty(ref _IdComprobante, value);
        }

        private void DelegateCommands()
        {
            AgregarResolucionCommand = new DelegateCommand(ExecuteAgregarResolucion, CanExecuteAgregarResolucion, Key.Escape);
            ModificarResolucionCommand = new DelegateCommand(ExecuteModificarResolucion, CanExecuteModificarResolucion, Key.Escape);
            AgregarComprobanteCommand = new DelegateCommand(ExecuteAgregarComprobante, CanExecuteAgregarComprobante, Key.Escape);
            ModificarComprobanteCommand = new DelegateCommand(ExecuteModificarComprobante, CanExecuteModificarComprobante, Key.Escape);
        }

        private void RefreshCommands()
        {
            AgregarComprobanteCommand.RaiseCanExecuteChanged();
            ModificarComprobanteCommand.RaiseCanExecuteChanged();
        }

        public int NewResCounter { get; set; }
        public DelegateCommand AgregarResolucionCommand { get; set; }
        public bool CanExecuteAgregarResolucion(object p)
        {
            return true;
        }

        public void ExecuteAgregarResolucion(object p)
        {
            // New resolutions get negative ids that go down by one each time, -1 then -2 and so
            // on, so each one is distinct from the others and from zero.
            NewResCounter--;
            IdResolucion = NewResCounter;
            MostrarEditorResolucion = true;
        }

        public DelegateCommand ModificarResolucionCommand { get; set; }
        public bool CanExecuteModificarResolucion(object p)
        {
            return true;
        }

        public void ExecuteModificarResolucion(object p)
        {
            if (!IsAllowed(SecurityFlags.ModificarDocumento))
            {
                EstadoValidar.AddInconsistencia("", Recursos.Lenguaje.Errores.SEGURIDAD_SinPermiso, TipoInconsistencia.Throw);
                return;
            }
            if (p is Merlin_TiposDocumentos_Resoluciones)
            {
                var selected = p as Merlin_TiposDocumentos_Resoluciones;
                // Resetting to 0 first makes the next assignment a real change of value even when
                // the same resolution is opened again.
                IdResolucion = 0;
                IdResolucion = selected.IntIdResolucion;
                MostrarEditorResolucion = true;
            }
        }

        public DelegateCommand ModificarComprobanteCommand { get; set; }
        public bool CanExecuteModificarComprobante(object p)
        {
            return true;
        }

        public void ExecuteModificarComprobante(object p)
        {
            // Passing through -1 first makes IdComprobante change even when the same voucher is
            // edited again; with no selected voucher it ends as null.
            IdComprobante = -1;
            IdComprobante = ComprobanteSeleccionado?.IntIdComprobante;
            MostrarEditorComprobante = true;
        }

        public DelegateCommand AgregarComprobanteCommand { get; set; }
        public bool CanExecuteAgregarComprobante(object p)
        {
            return true;
        }

        public void ExecuteAgregarComprobante(object p)
        {
            // Going to 0 and then -1 makes the final -1 a real change of value, even if
            // IdComprobante already held -1 from an earlier add.
            IdComprobante = 0;
            IdComprobante = -1;
            MostrarEditorComprobante = true;
        }
        
        /// <summary>
        /// Central save path. For a stored record (id above zero) the audit fields are stamped
        /// before validation, and only the changed column plus those two audit columns are updated.
        /// For a new record, validation runs with a null property name and the whole record is
        /// inserted if no inconsistencies remain.
        /// </summary>
        private async Task Validar(string propertyName)
        {
            if (IgnorableProperties.Contains(propertyName) || CargandoDocumento) return;
            // The Dapper context is built from the EF context's connection string and disposed
            // once the save ends.
            using (var dpCx = Cx.DapperContextFromEfFactory(Context.Database.Connection.ConnectionString))
            {
                if (TipoDocumento.IntIdDocumento > 0)
                {
                    TipoDocumento.DatFechamodifica = FechasHelper.SrvDate();
                    TipoDocumento.StrUsuarioModifica = Credentials.usuario.Trim();
                    if(await ValidarPropiedad(propertyName))
                        await dpCx.UpdateAsync(TipoDocumento, new List<string> { propertyName, nameof(Merlin_TiposDocumentos.DatFechamodifica), nameof(Merlin_TiposDocumentos.StrUsuarioModifica) });
                }
                else
                {
                    if(await ValidarPropiedad(null))
                    {
                        await dpCx.InsertAsync(TipoDocumento);
                    }
                }
            }
        }
        
        private async Task<bool> ValidarPropiedad(string propertyName)
        {
            EstadoValidar.Clean(propertyName);
            
            // A voucher id of 0 is stored as null, so the interface check below treats it as
            // missing.
            TipoDocumento.IntIdComprobante = TipoDocumento.IntIdComprobante == 0 ? null : TipoDocumento.IntIdComprobante;

            var estado = new EstadoProceso();
            if (ProcesarPropiedad(propertyName, nameof(Merlin_TiposDocumentos.NumConsecutivoActual)) && IsAllowed(SecurityFlags.Modificarconsecutivo))
            {
                // The current number must lie from one below the initial number up to one below
                // the maximum. Example: initial 1 and maximum 100 accept 0 through 99, while 100
                // or -1 adds an inconsistency.
                var minVal = TipoDocumento.NumConsecutivoInicial - 1;
                if(TipoDocumento.NumConsecutivoActual >= TipoDocumento.NumConsecutivoMaximo || TipoDocumento.NumConsecutivoActual < minVal)
                    EstadoValidar.AddInconsistencia("", Recursos.Lenguaje.Errores.DOCUMENTO_ConsecutivoActualErroneo, propertyName);
            }

            if (ProcesarPropiedad(propertyName, nameof(Merlin_TiposDocumentos.StrPrefijoDocumento))) {
                // The prefix is trimmed before the uniqueness check, so "AB " and "AB" count as
                // the same prefix. A null prefix stays null.
                TipoDocumento.StrPrefijoDocumento = TipoDocumento.StrPrefijoDocumento?.Trim();
                // The repository's result is merged into EstadoValidar, so any inconsistency it
                // reports makes this method return false and blocks the save.
                EstadoValidar.Join(await DocumentsRepository.PrefijoEsValido(TipoDocumento.StrPrefijoDocumento, TipoDocumento.IntIdDocumento, Context));
            }
            
            if(ProcesarPropiedad(propertyName, nameof(Merlin_TiposDocumentos.StrNombreDocumento)))
                EstadoValidar.HandleError(TipoDocumento.StrNombreDocumento.IsNullOrEmptyOrWhiteSpace(), Errors.DOCUMENTO_SinNombre);

            // The interface flag and the voucher id depend on each other, so a change to either
            // clears the messages of both and rechecks the pair: a record enabled for the
            // interface with no voucher gets an inconsistency.
            if(ProcesarPropiedad(propertyName, nameof(Merlin_TiposDocumentos.BitaplicaParaInterfase)) || ProcesarPropiedad(propertyName, nameof(Merlin_TiposDocumentos.IntIdComprobante))) {
                EstadoValidar.Clean(nameof(Merlin_TiposDocumentos.BitaplicaParaInterfase));
                EstadoValidar.Clean(nameof(Merlin_TiposDocumentos.IntIdComprobante));
                if (TipoDocumento.BitaplicaParaInterfase && !TipoDocumento.IntIdComprobante.HasValue)
                    EstadoValidar.AddInconsistencia("", Recursos.Lenguaje.Errores.DOCUMENTO_HabilitadoParaContabilizarSinComprobante, "BitaplicaParaInterfase");
            }

            return !EstadoValidar.TieneInconsistencias;
        }

        private async Task LoadResoluciones() {
            // Loads the resolutions for the current record's id; runs when TipoDocumento is
            // assigned and when an OpenedEditorComprobanteContable message arrives.
            Resoluciones = new AsyncObservableCollection<Merlin_TiposDocumentos_Resoluciones>(await DocumentsRepository.GetResolucionesFactByDocAsync(TipoDocumento.IntIdDocumento, Context));
        }

        private void Clonar() {
            // A JSON round trip gives a copy separate from the tracked record; reference loops are
            // ignored and the given contract resolver shapes which properties are copied. Within
            // this class Clon is read only to restore NumConsecutivoActual.
            var json = JsonConvert.SerializeObject(TipoDocumento, new JsonSerializerSettings() { ReferenceLoopHandling = ReferenceLoopHandling.Ignore, ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_TiposDocumentos>(new Merlin_TiposDocumentos(), Context) });
            Clon = JsonConvert.DeserializeObject<Merlin_TiposDocumentos>(json);
        }
    }
}

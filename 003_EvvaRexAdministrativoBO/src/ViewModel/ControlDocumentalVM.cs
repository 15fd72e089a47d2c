/*
 * View model for a document-control screen. It loads a per-type document summary filtered by
 * module, third party and date range, then loads the documents of the chosen type, or looks a
 * document up directly by its id. Changes to its own properties and to the date range drive the
 * reloads through two event handlers. The `buscando` flag is shared by all three searches, so only
 * one runs at a time, and `_sincronizandoTipo` mutes filter reactions while the view model sets
 * the type selection itself after a direct load. Commands re-run the active search, export the
 * loaded rows to Excel, queue an annulment task and toggle the configuration panel.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.BussinessObjects.Printing;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.BussinessObjects.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class ControlDocumentalVM : EvvaRexViewModelBase
    {
        #region Constructores

        public ControlDocumentalVM()
        {
            Init(Cx.Default());
        }

        public ControlDocumentalVM(DapperContext context)
        {
            Init(context);
        }

        private void Init(DapperContext context)
        {
            // Commands are created before anything else because every handler ends in
            // RefreshCommands, which dereferences all four of them.
            DelegateCommands();
            Context = context ?? Cx.CloneOrDefault();

            // Read after Context is assigned, since the cached parameter lookup takes the context.
            // It runs before the PropertyChanged handler is attached, so this assignment triggers
            // no search.
            MostrarContratoSector = Cache.GetParm<bool>("ControlDocMostrarSectorYContrato", Context);

            this.RangoFechas = new Modelos.Shared.Base.DateRange();
            this.ProgresoTotalizar = new Modelos.Shared.Base.ProgresoTarea();

            // The handler is attached to this DateRange instance only; a DateRange later assigned
            // through the RangoFechas setter does not carry it.
            RangoFechas.RangeChanged += RangoFechas_RangeChanged;
            this.PropertyChanged += ControlDocumentalVM_PropertyChanged;

            this.Parms = new ControlDocumentalParms();
            // On this first call the token source is still null, so the conditional Cancel is
            // skipped and only a fresh source is created.
            this.InitToken();
        }

        private void InitToken()
        {
            // Cancelling the previous source signals any query still holding the old token through
            // Parms.CancelToken before a new search replaces it.
            this.CancelarBusquedaTokenSource?.Cancel();
            this.CancelarBusquedaTokenSource = new CancellationTokenSource();
            this.CancelarBusquedaToken = this.CancelarBusquedaTokenSource.Token;
        }

        /// <summary>
        /// A date change always leaves direct-lookup mode and rebuilds the type summary, which also
        /// empties the document list.
        /// </summary>
        private async void RangoFechas_RangeChanged(object sender, RangeChangedEventArgs e)
        {
            SalirBusquedaDirecta();
            await BuscarTiposDocumentos();
            RefreshCommands();
        }

        private async void ControlDocumentalVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The id box is handled apart from the other filters and returns early. Non-blank text
            // enters direct mode and runs the lookup. Clearing the box while in direct mode resets
            // the results. When SalirBusquedaDirecta nulls the id, it has already set
            // EnBusquedaDirecta to false, so re-entry here skips the reset and keeps the current
            // rows.
            if (e.PropertyName == "StrIdDocumento")
            {
                if (!string.IsNullOrWhiteSpace(this.StrIdDocumento))
                {
                    this.EnBusquedaDirecta = true;
                    await BuscarDocumentoDirectoAsync();
                }
                else if (this.EnBusquedaDirecta)
                {
                    LimpiarTrasQuitarBusquedaDirecta();
                }

                RefreshCommands();
                return;
            }

            // The check runs before the first await, so it still sees `_sincronizandoTipo` set
            // when SincronizarTipoTrasCargaDirecta assigns the type properties. Without it, the
            // direct lookup would cancel its own mode.
            if (!_sincronizandoTipo && this.EnBusquedaDirecta && EsCambioFiltroBrowse(e.PropertyName))
            {
                SalirBusquedaDirecta();
            }

            if (e.PropertyName == "TodosLosTerceros" || e.PropertyName == "Modulo")
            {
                await this.BuscarTiposDocumentos();
                // The existing Tercero object's fields are reset in place rather than assigning
                // Tercero, so the Tercero setter and its branch below are not triggered.
                if (this.Tercero != null)
                {
                    this.Tercero.Key = 0m;
                    this.Tercero.DisplayField = string.Empty;
                }
            }

            // A row picked from the summary list is mirrored into TipoDocumentoSeleccionado with
            // only its key. That assignment re-enters this handler at the branch below, which
            // normally starts BuscarDocumentos and sets `buscando`. The call on the next line then
            // returns at once, so one load results.
            if (!_sincronizandoTipo && e.PropertyName == "TipoDocSeleccionado" && this.TipoDocSeleccionado != null)
            {
                this.TipoDocumentoSeleccionado = new SearchResults
                {
                    Key = this.TipoDocSeleccionado.IntIdDocumento
                };
                await this.BuscarDocumentos();
            }

            if (!_sincronizandoTipo && e.PropertyName == "TipoDocumentoSeleccionado" && this.TipoDocumentoSeleccionado != null)
                await this.BuscarDocumentos();

            // Tercero and Modulo changes only rebuild the type summary. Documents load once a type
            // is chosen.
            if (e.PropertyName == "Tercero")
                await this.BuscarTiposDocumentos();

            if (e.PropertyName == "Modulo")
                await this.BuscarTiposDocumentos();

            RefreshCommands();
        }

        /// <summary>
        /// Lists the properties that count as browse filters. StrIdDocumento is excluded, and date
        /// changes arrive through RangeChanged instead.
        /// </summary>
        private static bool EsCambioFiltroBrowse(string propertyName)
        {
            return propertyName == "TodosLosTerceros"
                || propertyName == "Modulo"
                || propertyName == "Tercero"
                || propertyName == "TipoDocSeleccionado"
                || propertyName == "TipoDocumentoSeleccionado";
        }
        #endregion constructores

        #region Propiedades

        private bool _MostrarContratoSector;
        public bool MostrarContratoSector
        {
            get => _MostrarContratoSector;
            set => SetProperty(ref _MostrarContratoSector, value);
        }

        private bool _MostrarConfiguracion;
        public bool MostrarConfiguracion
        {
            get => _MostrarConfiguracion;
            set => SetProperty(ref _MostrarConfiguracion, value);
        }

        private bool _MostrarFacturaCausacionRem;
        public bool MostrarFacturaCausacionRem
        {
            get => _MostrarFacturaCausacionRem;
            set => SetProperty(ref _MostrarFacturaCausacionRem, value);
        }

        private bool _MostrarCosto;
        public bool MostrarCosto
        {
            get => _MostrarCosto;
            set => SetProperty(ref _MostrarCosto, value);
        }

        private bool _MostrarDocReferenciaCompras;
        public bool MostrarDocReferenciaCompras
        {
            get => _MostrarDocReferenciaCompras;
            set => SetProperty(ref _MostrarDocReferenciaCompras, value);
        }

        private ProgresoTarea _ProgresoTotalizar;
        public ProgresoTarea ProgresoTotalizar
        {
            get { return _ProgresoTotalizar; }
            set { SetProperty(ref _ProgresoTotalizar, value); }
        }

        /// <summary>
        /// Set while any of the three searches runs. A search requested meanwhile returns without
        /// doing anything; it is not queued.
        /// </summary>
        private bool buscando = false;
        private CancellationToken CancelarBusquedaToken { get; set; }
        private CancellationTokenSource CancelarBusquedaTokenSource { get; set; }

        private IEasySearchParms _BusqModulo;
        public IEasySearchParms BusqModulo
        {
            get
            {
                // Built lazily on first read. Assigning the backing field here raises no change
                // notification.
                _BusqModulo = _BusqModulo ?? SearchFuncs.GetSearchcModuleParms(Context, null, null);
                return _BusqModulo;
            }
            set { SetProperty(ref _BusqModulo, value); }
        }
        private ControlDocumentalParms _Parms;

        public ControlDocumentalParms Parms
        {
            get { return _Parms; }
            set { SetProperty(ref _Parms, value); }
        }

        private SearchResults _Modulo;
        public SearchResults Modulo
        {
            get { return _Modulo; }
            set { SetProperty(ref _Modulo, value); }
        }

        private DapperContext Context { get; set; }

        private AsyncObservableCollection<ResumenDocumento> _Documentos;
        public AsyncObservableCollection<ResumenDocumento> Documentos
        {
            get { return _Documentos; }
            set { SetProperty(ref _Documentos, value); }
        }

        private ObservableCollection<ResumenTiposDocumentos> _TiposDocumentos;
        public ObservableCollection<ResumenTiposDocumentos> TiposDocumentos
        {
            get { return _TiposDocumentos; }
            set { SetProperty(ref _TiposDocumentos, value); }
        }

        private DateRange _RangoFechas;
        public DateRange RangoFechas
        {
            get { return _RangoFechas; }
            set { SetProperty(ref _RangoFechas, value); }
        }

        private bool _TodosLosTerceros;
        public bool TodosLosTerceros
        {
            get { return _TodosLosTerceros; }
            set { SetProperty(ref _TodosLosTerceros, value); }
        }

        private IEasySearchParms _BusqTercero;
        public IEasySearchParms BusqTercero
        {
            get
            {
                // Third-party search is limited to the Cliente role.
                _BusqTercero = _BusqTercero ?? SearchFuncs.GetSearchPersonParms(Context, new RolDelTercero[] { RolDelTercero.Cliente }, null, null);

                return _BusqTercero;
            }

            set
            {
                SetProperty(ref _BusqTercero, value);
            }
        }

        private SearchResults _Tercero;
        public SearchResults Tercero
        {
            get { return _Tercero; }
            set { SetProperty(ref _Tercero, value); }
        }

        private ResumenTiposDocumentos _TipoDocSeleccionado;
        public ResumenTiposDocumentos TipoDocSeleccionado
        {
            get { return _TipoDocSeleccionado; }
            set { SetProperty(ref _TipoDocSeleccionado, value); }
        }

        private IEasySearchParms _BusqTipoDoc;
        public IEasySearchParms BusqTipoDoc
        {
            get
            {
                _BusqTipoDoc = _BusqTipoDoc ?? SearchFuncs.GetSearchTipoDocumentoParms(Context, null, null);
                return _BusqTipoDoc;
            }
            set { SetProperty(ref _BusqTipoDoc, value); }
        }

        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get => _StrIdDocumento;
            set => SetProperty(ref _StrIdDocumento, value);
        }

        private bool _EnBusquedaDirecta;
        public bool EnBusquedaDirecta
        {
            get => _EnBusquedaDirecta;
            set => SetProperty(ref _EnBusquedaDirecta, value);
        }

        /// <summary>
        /// Always Modules.Ninguno.
        /// </summary>
        public Modules ModuloBusquedaDirecta => Modules.Ninguno;

        /// <summary>
        /// Search-box counterpart of TipoDocSeleccionado. When both are set, this one's key takes
        /// precedence in both searches.
        /// </summary>
        private SearchResults _TipoDocumentoSeleccionado;
        public SearchResults TipoDocumentoSeleccionado
        {
            get { return _TipoDocumentoSeleccionado; }
            set { SetProperty(ref _TipoDocumentoSeleccionado, value); }
        }
        #endregion

        #region Metodos

        /// <summary>
        /// True only inside SincronizarTipoTrasCargaDirecta; reset in its finally block even if an
        /// assignment throws.
        /// </summary>
        private bool _sincronizandoTipo;

        /// <summary>
        /// Target of the last export, read later by OpenExported when the export calls back.
        /// </summary>
        private string Path { get; set; }

        /// <summary>
        /// Opens the exported file with explorer.exe, and only if the file exists by then.
        /// </summary>
        private void OpenExported()
        {
            if (File.Exists(Path))
            {
                string file = "explorer.exe";
                string args = "/open, " + Path;
                Process.Start(file, args);
            }
        }

        /// <summary>
        /// Both lists are emptied before querying, so the grid clears even if the query fails. A
        /// failure propagates to the caller, while the finally block still ends progress and
        /// releases `buscando`.
        /// </summary>
        private async Task BuscarTiposDocumentos()
        {
            if (!buscando)
            {
                buscando = true;
                this.Progreso.IniciarProgreso(Labels.DOCUMENTOS_Buscando);
                TiposDocumentos = new ObservableCollection<ResumenTiposDocumentos>();
                Documentos = new AsyncObservableCollection<ResumenDocumento>();

                // A missing module becomes 0. Otherwise the key is cast to int and then to the
                // Modules enum.
                Modules modulo = (Modules)(this.Modulo == null ? 0 : (int)this.Modulo.Key);
                decimal idTercero = this.Tercero != null && !this.TodosLosTerceros ? (decimal)this.Tercero.Key : 0m;

                try
                {
                    var tipoDoc = await ControlDocumentalFuncs.GetTiposDocumentos(
                        idTercero, modulo,
                        this.RangoFechas.StartDate, this.RangoFechas.EndDate, this.Context);

                    this.TiposDocumentos = new AsyncObservableCollection<ResumenTiposDocumentos>(tipoDoc);
                }
                finally
                {
                    this.Progreso.FinalizarProgreso();
                    this.buscando = false;
                }
            }
        }

        /// <summary>
        /// Copies the shared query settings into Parms. Both callers run InitToken first, so Parms
        /// carries the current token, not a cancelled one.
        /// </summary>
        private void PrepararParmsConsulta()
        {
            this.Parms.CancelToken = this.CancelarBusquedaToken;
            this.Parms.Context = this.Context;
            this.Parms.Progreso = this.ProgresoTotalizar;
            this.Parms.CallBack = RefreshCommands;
        }

        /// <summary>
        /// Each flag is true when at least one loaded document's module matches. A null or empty
        /// list gives false for all three.
        /// </summary>
        private void ActualizarColumnasDocumentos()
        {
            this.MostrarFacturaCausacionRem = this.Documentos != null && this.Documentos.Any(d =>
                d.Modulo != null && d.Modulo.StrModoControlDocumental == ModoControlDocumental.CausarRemision.ToString());

            this.MostrarCosto = this.Documentos != null && this.Documentos.Any(d =>
                d.Modulo != null && d.Modulo.BitAfectaInventario);

            this.MostrarDocReferenciaCompras = this.Documentos != null && this.Documentos.Any(d =>
                d.Modulo != null && (d.Modulo.BitAplicaCompras || d.Modulo.BitRemisionesCompras));
        }

        /// <summary>
        /// EnBusquedaDirecta is cleared before StrIdDocumento, so the re-entrant property handler
        /// keeps the current results instead of resetting them. The emptiness check avoids raising
        /// a change for an id that is already blank.
        /// </summary>
        public void SalirBusquedaDirecta()
        {
            this.EnBusquedaDirecta = false;
            this.Parms.StrIdDocumento = null;
            if (!string.IsNullOrEmpty(this.StrIdDocumento))
                this.StrIdDocumento = null;
        }

        /// <summary>
        /// Runs when the user empties the id box while in direct mode. It drops the rows, the grand
        /// total and the validation state, then recomputes the column flags for the now-empty list.
        /// </summary>
        private void LimpiarTrasQuitarBusquedaDirecta()
        {
            this.EnBusquedaDirecta = false;
            this.Parms.StrIdDocumento = null;
            this.Documentos = new AsyncObservableCollection<ResumenDocumento>();
            this.Parms.GranTotal = 0m;
            this.Parms.EstadoValidar.Clean();
            ActualizarColumnasDocumentos();
        }

        /// <summary>
        /// The direct lookup sends the id together with every current browse filter. Unlike
        /// BuscarDocumentos, it queries even when no type is selected.
        /// </summary>
        public async Task BuscarDocumentoDirectoAsync()
        {
            if (buscando || string.IsNullOrWhiteSpace(this.StrIdDocumento))
                return;

            buscando = true;
            InitToken();
            this.Progreso.IniciarProgreso(Labels.DOCUMENTOS_Buscando);
            this.Documentos = new AsyncObservableCollection<ResumenDocumento>();
            PrepararParmsConsulta();
            this.Parms.StrIdDocumento = this.StrIdDocumento;
            this.Parms.StartDate = this.RangoFechas.StartDate;
            this.Parms.EndDate = this.RangoFechas.EndDate;
            this.Parms.IdTercero = this.Tercero != null && !this.TodosLosTerceros
                ? (decimal)this.Tercero.Key
                : 0m;
            // Type precedence: the search-box key, else the summary row's id, else 0. For example,
            // no search-box value and a row with id 12 gives 12.
            this.Parms.IdTipoDocumento = this.TipoDocumentoSeleccionado != null
                ? (int)this.TipoDocumentoSeleccionado.Key
                : this.TipoDocSeleccionado?.IntIdDocumento ?? 0;

            try
            {
                var lista = await ControlDocumentalFuncs.GetDocumentosAsync(this.Parms);
                this.Documentos = new AsyncObservableCollection<ResumenDocumento>(lista);
                // Only exactly one hit aligns the type filters with the found document; zero or
                // several results leave the selection untouched.
                if (this.Documentos.Count == 1)
                    SincronizarTipoTrasCargaDirecta(this.Documentos[0]);
            }
            finally
            {
                this.Progreso.FinalizarProgreso();
                ActualizarColumnasDocumentos();
                this.buscando = false;
            }
        }

        /// <summary>
        /// Shows the found document's type as selected without triggering a new browse search.
        /// </summary>
        private void SincronizarTipoTrasCargaDirecta(ResumenDocumento doc)
        {
            _sincronizandoTipo = true;
            try
            {
                var existente = this.TiposDocumentos?.FirstOrDefault(t => t.IntIdDocumento == doc.IntIdDocumento);
                // Name fallback order: the summary row's name, else the document's IdDoc, else the
                // numeric type id as text.
                var nombre = existente?.StrNombreDocumento ?? doc.IdDoc ?? doc.IntIdDocumento.ToString();

                this.TipoDocumentoSeleccionado = new SearchResults
                {
                    Key = doc.IntIdDocumento,
                    DisplayField = nombre
                };

                // If the type is already in the summary list, that row is selected and the list is
                // kept.
                if (existente != null)
                {
                    this.TipoDocSeleccionado = existente;
                    return;
                }

                // If the type is not in the list, the list is replaced by one synthesized row with
                // a count of 1, so the selected row exists among the items.
                var tipo = new ResumenTiposDocumentos
                {
                    IntIdDocumento = doc.IntIdDocumento,
                    StrNombreDocumento = nombre,
                    Cantidad = 1m
                };

                this.TiposDocumentos = new ObservableCollection<ResumenTiposDocumentos>(new[] { tipo });
                this.TipoDocSeleccionado = tipo;
            }
            finally
            {
                _sincronizandoTipo = false;
            }
        }

        /// <summary>
        /// Browse search for the selected type within the date range and optional third party.
        /// </summary>
        public async Task BuscarDocumentos()
        {
            if (!buscando)
            {
                buscando = true;
                this.InitToken();
                this.Progreso.IniciarProgreso(Labels.DOCUMENTOS_Buscando);
                this.Documentos = new AsyncObservableCollection<ResumenDocumento>();

                int tipoDoc = this.TipoDocumentoSeleccionado == null
                    ? (this.TipoDocSeleccionado == null ? 0 : this.TipoDocSeleccionado.IntIdDocumento)
                    : (int)this.TipoDocumentoSeleccionado.Key;
                decimal idTercero = this.Tercero != null && !this.TodosLosTerceros
                    ? (decimal)this.Tercero.Key : 0m;

                PrepararParmsConsulta();
                // Clears any id left over from a direct lookup, since Parms is shared between both
                // searches.
                this.Parms.StrIdDocumento = null;
                this.Parms.IdTercero = idTercero;
                this.Parms.IdTipoDocumento = tipoDoc;
                this.Parms.StartDate = this.RangoFechas.StartDate;
                this.Parms.EndDate = this.RangoFechas.EndDate;

                try
                {
                    // With no type selected (0), no query is made and the list stays empty.
                    this.Documentos = tipoDoc == 0
                        ? new AsyncObservableCollection<ResumenDocumento>()
                        : new AsyncObservableCollection<ResumenDocumento>(
                            await ControlDocumentalFuncs.GetDocumentosAsync(this.Parms));
                }
                finally
                {
                    this.Progreso.FinalizarProgreso();
                    ActualizarColumnasDocumentos();
                    this.buscando = false;
                }
            }
        }

        /// <summary>
        /// Builds a print document for the given id and prints it with this view model's context.
        /// </summary>
        public async Task PrintDocument(string strIdDocumento)
        {
            PrintDocumentBase print = new PrintDocumentBase(strIdDocumento);
            await print.PrintDocument(this.Context, false);
        }



        private void DelegateCommands()
        {
            this.RefreshCommand = new DelegateCommandBase(new Action<object>(ExecuteRefresh), new Func<object, bool>(CanExecuteRefresh));
            this.ExportarExcelCommand = new DelegateCommandBase(new Action<object>(ExecuteExportarExcel), new Func<object, bool>(CanExecuteExportarExcel));
            this.AnularDocumentoCommand = new DelegateCommandBase(new Action<object>(ExecuteAnularDocumento), new Func<object, bool>(CanExecuteAnularDocumento));
            this.MostrarConfigCommand = new DelegateCommandBase(new Action<object>(ExecuteMostrarConfig), new Func<object, bool>(CanExecuteMostrarConfig));
        }

        /// <summary>
        /// Makes the view re-query each command's enabled state after searches or filter changes.
        /// </summary>
        private void RefreshCommands()
        {
            this.RefreshCommand.RaiseCanExecuteChanged();
            this.ExportarExcelCommand.RaiseCanExecuteChanged();
            this.AnularDocumentoCommand.RaiseCanExecuteChanged();
            this.MostrarConfigCommand.RaiseCanExecuteChanged();
        }

        #region Commandos
        #region Refresh Command
        public DelegateCommandBase RefreshCommand { get; set; }

        public bool CanExecuteRefresh(object p)
        {
            return true;
        }

        /// <summary>
        /// Re-runs whichever mode is active, so a refresh in direct mode repeats the id lookup
        /// rather than browsing.
        /// </summary>
        public async void ExecuteRefresh(object p)
        {
            if (this.EnBusquedaDirecta)
                await BuscarDocumentoDirectoAsync();
            else
                await BuscarDocumentos();
        }
        #endregion Refresh Command
        #region ExportarExcel Command
        public DelegateCommandBase ExportarExcelCommand { get; set; }
        public bool CanExecuteExportarExcel(object p)
        {
            // Disabled while ProgresoTotalizar is busy, and this progress object is also the one
            // handed to the queries and the export.
            return Documentos != null && Documentos.Count() > 0 && !ProgresoTotalizar.Ocupado;
        }

        public void ExecuteExportarExcel(object p)
        {
            string path = ExcelExtensions.SaveExcelFile();
            // Nothing happens when the dialog is cancelled (null) or the chosen file already
            // exists, so an existing file is never overwritten.
            if (path != null && !File.Exists(path))
            {
                Path = path;
                // The export gets its own parameter object with a list copy of the current rows,
                // so later reloads of Documentos do not change what is exported.
                Task task = ControlDocumentalFuncs.ExportarResumenDocumentos(new ControlDocumentalParms() { StartDate = RangoFechas.StartDate, EndDate = RangoFechas.EndDate, Progreso = ProgresoTotalizar, Documentos = this.Documentos.ToList(), CallBack=OpenExported}, path);
                // Task.Start throws on a task that has already been started, so this relies on
                // ExportarResumenDocumentos returning a task that has not started yet.
                task.Start();
            }
        }
        #endregion ExportarExcel Command

        #region Anular Command
        public DelegateCommandBase AnularDocumentoCommand { get; set; }
        public bool CanExecuteAnularDocumento(object p)
        {
            return true;
        }

        public async void ExecuteAnularDocumento(object p)
        {
            // Acts only when the command parameter is a ResumenDocumento. The annulment is queued
            // as a task with the document id and two null parameters, and the list is not reloaded
            // afterwards.
            if (p is ResumenDocumento doc)
            {
                await TaskFuncs.PutTaskAsync(
                    new MerlinTaskInfo("Anular", TaskInfoType.Excel) { TaskId = "ADMINISTRATIVO_Anular",
                        Parameters = new List<string>() { doc.StrIdDocumento, null, null }
                    }, this.Context);
            }
        }
        #endregion Anular Command

        #region Mostrar configuración
        public DelegateCommandBase MostrarConfigCommand { get; set; }
        public bool CanExecuteMostrarConfig(object p)
        {
            return true;
        }

        /// <summary>
        /// Each execution flips the configuration panel's visibility.
        /// </summary>
        public void ExecuteMostrarConfig(object p)
        {
            this.MostrarConfiguracion = !this.MostrarConfiguracion;
        }
        #endregion Mostrar configuración
        #endregion Commandos
        #endregion
    }
}

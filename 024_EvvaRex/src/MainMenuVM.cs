/*
 * View model for a main menu that loads menu options from the database, marks the most-clicked
 * ones as favorites, filters them by typed words and launches the chosen option.
 * ActualizarOpciones fills AllTasks, Tasks, FavoriteTasks and FilteredTasks. The constructor
 * routes this object's own PropertyChanged to MainMenuVM_PropertyChanged, so setting Filtro runs
 * ProcesarFiltro and setting SelectedTask queues the option as a task. Messages registered under
 * MyGuid and ActualizarReportes reach Listen, which collects validation inconsistencies into
 * EstadoValidar or generates a report. The commands only change SelectedTask, Filtro or
 * FilteredTasks, or call the report service or the cache.
 */
using Newtonsoft.Json;
using System;
using EvvaRex.BussinessObjects.Tasks;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.ContabilidadBO;
using EvvaRex.FileManager;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Common.API;
using EvvaRex.Common.API.AppClient;
using EvvaRex.Common;
using EvvaRex.Tools.Dapper;
using System.Windows.Input;
using ContabFuncs = EvvaRex.BussinessObjects.Contabilidad.ContabFuncs;
using Printing = EvvaRex.Modelos.Shared.Api.AppClient.Printing;
using ServicesFactory = EvvaRex.Modelos.Shared.Api.ServicesFactory;
using static EvvaRex.Modelos.Shared.Api.AppClient.PrintingExtensions;

namespace EvvaRex
{
	public class MainMenuVM : BaseModel
	{
                /// <summary>
                /// Progress shown while the constructor contacts the server; a new instance
                /// replaces it on each construction.
                /// </summary>
                private ProgresoTarea _Progreso;

        public ProgresoTarea Progreso
        {
            get { return this._Progreso; }
            set { SetProperty(ref this._Progreso, value); }
        }

        /// <summary>
        /// ExecuteReportRefresh sets this to false and then true, so the true assignment is a
        /// change even when it was already true.
        /// </summary>
        private bool _EsperandoProcesoRemoto;

        public bool EsperandoProcesoRemoto
        {
            get { return this._EsperandoProcesoRemoto; }
            set { SetProperty(ref this._EsperandoProcesoRemoto, value); }
        }

        private ActivationVM _Activation;

        public ActivationVM Activation
        {
            get { return this._Activation; }
            set
            {
                SetProperty(ref this._Activation, value);
                // The assigned value must not be null, because its Settings is read and copied
                // into Cx.Settings right after it is stored.
                Cx.Settings = this._Activation.Settings;
            }
        }

        private string _Filtro;

        public string Filtro
        {
            get { return this._Filtro; }
            set { SetProperty(ref this._Filtro, value); }
        }

        /// <summary>
        /// Loads the menu, repairs option flags in the database, wires change handlers, then
        /// derives favorites from stored click counts.
        /// </summary>
        public async Task ActualizarOpciones()
        {
            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
                List<Merlin_vw_Menu> opciones = context.Merlin_vw_Menu.Where(x => x.AvailableOnNet).ToList();

                using (var dpCx = Cx.DapperContextFromEfFactory(context.Database.Connection.ConnectionString))
                {
                    opciones.ForEach(opcion =>
                    {
                        // Only rows with AvailableOnNet are loaded, so this matches options not on
                        // Merlin whose RunOnNet is false; for example AvailableOnMerlin=false and
                        // RunOnNet=false sets both flags true and writes them back.
                        if (!opcion.AvailableOnMerlin && (!opcion.AvailableOnNet || !opcion.RunOnNet))
                        {
                            opcion.AvailableOnNet = true;
                            opcion.RunOnNet = true;
                            // Only the RunOnNet and AvailableOnNet columns are written, with
                            // Merlin_menu as the target type.
                            dpCx.Update(opcion, opcion.GetMemberNames(p => new { p.RunOnNet, p.AvailableOnNet }).Cast<String>().ToList(), null, typeof(Merlin_menu));
                        }

                        // The handler is attached after the repair above, so those flag changes do
                        // not trigger a second update through Opcion_PropertyChanged.
                        opcion.PropertyChanged += Opcion_PropertyChanged;
                    });
                }

                this.AllTasks = new AsyncObservableCollection<Merlin_vw_Menu>(opciones);
                // Tasks is a separate collection holding the same item instances as AllTasks.
                this.Tasks = new AsyncObservableCollection<Merlin_vw_Menu>(this.AllTasks.ToList());

                var preferencias = await Funcs.GetMenuPreferencesAsync(Cx.DapperContextFromEfFactory(context.Database.Connection.ConnectionString));
                if (preferencias.Count() > 0)
                {
                    // Keeps the ten preferences with the highest IntValue; their MenuOption values
                    // are matched against IntIdApp.
                    var favoritos = preferencias.ToList().OrderByDescending(o => o.IntValue).Take(10).Select(s => s.MenuOption).ToList();
                    var myFavs = new AsyncObservableCollection<Merlin_vw_Menu>(this.Tasks.Where(x => favoritos.Contains(x.IntIdApp)).ToList());
                    foreach (Merlin_vw_Menu favorite in myFavs)
                    {
                        favorite.IsFavorite = true;
                        // Clicks comes from the first preference whose MenuOption equals the
                        // option's IntIdApp.
                        favorite.Clicks = preferencias.Where(x => x.MenuOption == favorite.IntIdApp).Select(s => s.IntValue).FirstOrDefault().Value;
                    }

                    // Favorites are ordered by clicks, highest first: clicks of 3, 12 and 7 give
                    // the order 12, 7, 3.
                    this.FavoriteTasks = new AsyncObservableCollection<Merlin_vw_Menu>(myFavs.ToList().OrderByDescending(o => o.Clicks).ToList());
                    // FilteredTasks is only assigned here when preferences exist; otherwise it
                    // keeps its earlier value.
                    this.FilteredTasks = new AsyncObservableCollection<Merlin_vw_Menu>(this.Tasks);
                }
                else
                {
                    this.FavoriteTasks = new AsyncObservableCollection<Merlin_vw_Menu>(new List<Merlin_vw_Menu>());
                }
            }
        }

        /// <summary>
        /// Persists a RunOnNet toggle and then selects the option, which makes
        /// MainMenuVM_PropertyChanged launch or queue it.
        /// </summary>
        private async void Opcion_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RunOnNet")
            {
                Merlin_vw_Menu opcion = sender as Merlin_vw_Menu;

                if (opcion != null)
                {
                    using (var dpCx = Cx.CloneOrDefault(null))
                    {
                        await dpCx.UpdateAsync(opcion, opcion.Fields(p => p.RunOnNet), null, typeof(Merlin_menu));

                        this.SelectedTask = opcion;
                    }
                }
            }
        }

        /// <summary>
        /// Queues the task by id; when the id matches an option's MenuOptionNet, SetMenuValue
        /// records a use of that option. A null parms is sent as an empty array.
        /// </summary>
        public async Task LaunchTask(String taskId, String[] parms = null)
        {
            if (parms == null) parms = new string[0];

            using (var dpCx = Cx.CloneOrDefault(null))
            {
                await TaskFuncs.PutTaskAsync(taskId, parms, dpCx);
                Merlin_vw_Menu isMenuTask = this.AllTasks.Where(x => x.MenuOptionNet == taskId).FirstOrDefault();
                if (isMenuTask != null)
                {
                    await Funcs.SetMenuValue(isMenuTask.IntIdApp, dpCx);
                }
            }
        }

        public MainMenuVM()
        {
            // Set first so Cx.Settings is in place before the contexts created later in the
            // constructor.
            Activation = new ActivationVM();

            // Attached before Filtro is assigned, so the empty filter below reaches
            // ProcesarFiltro, which finds FilteredTasks null and loads the options.
            this.PropertyChanged += MainMenuVM_PropertyChanged;

            MessengerHelper.RegisterByToken(this, MyGuid, Listen);
            MessengerHelper.Register(this, MsgEventTypes.ActualizarReportes, Listen);

            DelegateCommands();

            Filtro = string.Empty;
            
            // The async lambda is an async void action, so RunSynchronously returns once the
            // lambda reaches its first incomplete await, and FinalizarProgreso may run after the
            // constructor has returned.
            Task t = new Task(async () =>
            {
                Progreso = new ProgresoTarea();
                Progreso.IniciarProgreso(2.0m, 1.0m, Labels.GENERAL_ContactandoServidor);
                await Cache.GetNonDbObjectAsync<DnaObject>(default(DnaElements), null);
                Progreso.FinalizarProgreso();
            });
            t.RunSynchronously();

            CrossPlatform.Wpf.WpfFuncs.ActualizarLauncher();
        }

        /// <summary>
        /// Handles only ValidarChange and ActualizarReportes; other message types are ignored.
        /// </summary>
        private async void Listen(GenericMessage message)
        {
            if (message.MessageType == MsgEventTypes.ValidarChange)
            {
                EstadoValidar = EstadoValidar ?? new EstadoProceso();
                // The message value is the JSON text of one InfoEstado, appended to the
                // inconsistency list.
                var i = JsonConvert.DeserializeObject<InfoEstado>(message.Value.ToString());
                EstadoValidar.ListaInconsistencias.Add(i);
            }

            if (message.MessageType == MsgEventTypes.ActualizarReportes)
            {
                var parametros = message.Value;
                // Expects a list whose first element is a ReportesEmpresa; for ExogenaDIAN the
                // second element must convert to an int. Any other report, or an empty list, does
                // nothing.
                if (parametros is List<object> parms)
                {
                    if (parms.Count > 0)
                    {
                        var rpt = (ReportesEmpresa)parms[0];

                        switch (rpt)
                        {
                            case ReportesEmpresa.ExogenaDIAN:
                                await ContabFuncs.GenerarExogenaDian(Convert.ToInt32(parms[1]), Cx.CloneOrDefault(null));
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        private async void MainMenuVM_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Selecting an option either runs it through the task queue or hands its command to
            // Merlin, depending on its flags.
            if (e.PropertyName == "SelectedTask")
            {
                if (this.SelectedTask != null)
                {
                    if (this.SelectedTask.AvailableOnNet && this.SelectedTask.RunOnNet)
                    {
                        String[] parms = new string[0];
                        if (this.SelectedTask.MenuOptionParmsNet != null)
                        {
                            // Parameters are comma separated, so "2020,1" becomes the two strings
                            // "2020" and "1".
                            parms = this.SelectedTask.MenuOptionParmsNet.Split(',');
                        }

                        using (var dpCx = Cx.CloneOrDefault(null))
                        {
                            try
                            {
                                await TaskFuncs.PutTaskAsync(this.SelectedTask.MenuOptionNet, parms, dpCx);
                                await Funcs.SetMenuValue(this.SelectedTask.IntIdApp, dpCx);
                                // Clearing the selection lets the same option be chosen again; the
                                // null it raises is ignored by the null check above. Any exception
                                // skips this line, so the option stays selected.
                                this.SelectedTask = null;
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                    else
                    {
                        // Options not runnable here are queued as a Merlin command task carrying
                        // StrComando for the workstation.
                        EvvaRexTasksForMerlinBO merlinTasker = new EvvaRexTasksForMerlinBO();

                        merlinTasker.AgregarParametros(MerlinTipoParametro.ActualizarTareaProgramada, this.SelectedTask.StrComando);

                        await merlinTasker.AgregarTareaAsync(MerlinTipoTarea.EjecutarEmpresaComando, ParametrosEmpresa.EstacionDeTrabajo, Cx.CloneOrDefault(null));
                    }
                }
            }

            if (e.PropertyName == "Filtro")
                await ProcesarFiltro();
        }

        /// <summary>
        /// Builds a SQL condition that requires every typed word to appear in the option name, then
        /// keeps the AllTasks items whose ids the query returns. "caja menor" gives
        /// UPPER(StrOptionName) like '%CAJA%' and UPPER(StrOptionName) like '%MENOR%'.
        /// </summary>
        private async Task ProcesarFiltro()
        {
            // Any text filter turns off the favorites view.
            this.Favoritos = false;
            string[] palabras = Filtro.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string filtro = string.Empty;

            if (palabras.Count() > 0)
            {
                palabras.ToList().ForEach(palabra =>
                {
                    // Words are upper-cased to match UPPER(StrOptionName), and single quotes are
                    // doubled to keep the string literal intact.
                    string palabraSegura = palabra.ToUpper().Replace("'", "''");
                    if (String.IsNullOrEmpty(filtro))
                        filtro = "UPPER(StrOptionName) like '%" + palabraSegura + "%'";
                    else
                        filtro = filtro + " and UPPER(StrOptionName) like '%" + palabraSegura + "%'";
                });

                using (var dPcx = Cx.CloneOrDefault(null))
                {
                    var foundOptions = await dPcx.Select<Merlin_vw_Menu>("IntIdApp").Where(filtro).ToListAsync<int>();
                    // Items are taken from AllTasks rather than from the query, so they keep their
                    // favorite flags, click counts and change handlers.
                    this.FilteredTasks = new AsyncObservableCollection<Merlin_vw_Menu>(this.AllTasks.Where(x => foundOptions.Contains(x.IntIdApp)).ToList());
                }
            }
            else
            {
                // The first empty filter, set in the constructor, finds no list yet and loads the
                // options.
                if (this.FilteredTasks == null) await ActualizarOpciones();
                this.FilteredTasks = this.Tasks;
            }
        }

        private AsyncObservableCollection<Merlin_vw_Menu> _AllTasks;

        public AsyncObservableCollection<Merlin_vw_Menu> AllTasks
        {
            get { return _AllTasks; }
            set { SetProperty(ref _AllTasks, value); }
        }

        private AsyncObservableCollection<Merlin_vw_Menu> _FilteredTasks;

        public AsyncObservableCollection<Merlin_vw_Menu> FilteredTasks
        {
            get { return _FilteredTasks; }
            set { SetProperty(ref _FilteredTasks, value); }
        }

        private AsyncObservableCollection<Merlin_vw_Menu> _Tasks;

        public AsyncObservableCollection<Merlin_vw_Menu> Tasks
        {
            get { return _Tasks; }
            set { SetProperty(ref _Tasks, value); }
        }

        private AsyncObservableCollection<Merlin_vw_Menu> _FavoriteTasks;

        public AsyncObservableCollection<Merlin_vw_Menu> FavoriteTasks
        {
            get { return _FavoriteTasks; }
            set { SetProperty(ref _FavoriteTasks, value); }
        }

        private Merlin_vw_Menu _SelectedTask;

        public Merlin_vw_Menu SelectedTask
        {
            get { return _SelectedTask; }
            set { SetProperty(ref _SelectedTask, value); }
        }

        private void DelegateCommands()
        {
            // All five commands are created with the Escape key.
            EjecutarCommand = new DelegateCommand(ExecuteEjecutar, CanExecuteEjecutar, System.Windows.Input.Key.Escape);
            LimpiarFiltroCommand = new DelegateCommand(ExecuteLimpiarFiltro, CanExecuteLimpiarFiltro, System.Windows.Input.Key.Escape);
            FavoritosCommand = new DelegateCommand(ExecuteFavoritos, CanExecuteFavoritos, System.Windows.Input.Key.Escape);
            ReportRefreshCommand = new DelegateCommand(ExecuteReportRefresh, CanExecuteReportRefresh, System.Windows.Input.Key.Escape);
            CleanCacheCommand = new DelegateCommand(ExecuteCleanCache, CanExecuteCleanCache, System.Windows.Input.Key.Escape);
        }

        public DelegateCommand EjecutarCommand { get; set; }

        public bool CanExecuteEjecutar(Object p)
        {
            return true;
        }

        public void ExecuteEjecutar(Object p)
        {
            // Any other parameter type is ignored; setting SelectedTask launches the option
            // through the property change handler.
            if (p is Merlin_vw_Menu st)
            {
                this.SelectedTask = st;
            }
        }

        public DelegateCommand LimpiarFiltroCommand { get; set; }

        public bool CanExecuteLimpiarFiltro(Object p)
        {
            return true;
        }

        public void ExecuteLimpiarFiltro(Object p)
        {
            // Clearing Filtro runs ProcesarFiltro, which sets FilteredTasks to Tasks; the next
            // line then sets it to AllTasks.
            this.Filtro = string.Empty;
            this.FilteredTasks = this.AllTasks;
            this.Favoritos = false;
        }

        /// <summary>
        /// A plain auto-property; changing it raises no property change notification.
        /// </summary>
        public bool Favoritos { get; set; }

        public DelegateCommand FavoritosCommand { get; set; }

        public bool CanExecuteFavoritos(Object p)
        {
            return true;
        }

        /// <summary>
        /// Toggles between the favorites, ordered by Clicks with the highest first, and the full
        /// list.
        /// </summary>
        public void ExecuteFavoritos(Object p)
        {
            this.Favoritos = !this.Favoritos;
            if (this.Favoritos)
                this.FilteredTasks = new AsyncObservableCollection<Merlin_vw_Menu>(this.AllTasks.Where(x => this.FavoriteTasks.Select(s => s.IntIdApp).Contains(x.IntIdApp)).ToList().OrderByDescending(o => o.Clicks).ToList());
            else
                this.FilteredTasks = this.AllTasks;
        }

        public DelegateCommand ReportRefreshCommand { get; set; }

        public bool CanExecuteReportRefresh(Object p)
        {
            return true;
        }

        /// <summary>
        /// Asks the API to update report definitions, sending the serialized credentials and
        /// MyGuid. The reply is a base64 zipped JSON EvvaRexSoaResult whose string Result is read
        /// as a bool. Errors are recorded in EstadoValidar, which ValidarChange messages for MyGuid
        /// also fill through Listen.
        /// </summary>
        public async void ExecuteReportRefresh(Object p)
        {
            bool localResultObject = true;

            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new Printing(svcClient);

                try
                {
                    // Clears earlier inconsistencies so only those from this refresh are listed.
                    EstadoValidar.Clean();
                    EsperandoProcesoRemoto = false;
                    EsperandoProcesoRemoto = true;

                    var respuesta = await svc.UpdateReportDefinitionsAsync(UserCredentials.Serialized, MyGuid);// toke id

                    var result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(respuesta));

                    if (result.Result is String resultS)
                        localResultObject = JsonConvert.DeserializeObject<bool>(resultS);
                }
                catch (Exception ex)
                {
                    EstadoValidar.AddInconsistencia("", "ObjectName.ObjectProcces()", ex);
                }
            }
        }

        public DelegateCommand CleanCacheCommand { get; set; }

        public bool CanExecuteCleanCache(Object p)
        {
            return true;
        }

        /// <summary>
        /// Clears the cache, so later cache requests fetch their data again.
        /// </summary>
        public void ExecuteCleanCache(Object p)
        {
          Cache.CleanCache();
        }
	}
}

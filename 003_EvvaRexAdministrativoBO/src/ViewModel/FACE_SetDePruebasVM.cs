/*
 * A view model for managing electronic invoicing test sets. It loads the saved sets, and lets the
 * user create, edit, delete, submit and status-check the current one. Selecting a set in
 * `SetActual` loads its search helpers, selections and queued files, then hooks the set's own
 * change events. Every later edit runs `ValidarSet`, which saves valid data and then has
 * `RefreshSets` reload the list and reselect by Id. The `Ocupado` flag gates all commands, and
 * `RefreshCommands` re-evaluates them. `MyGuid` is both the messenger token whose `InfoProceso`
 * messages fill `EstadoProcesoRemoto` and the value passed to the remote submit call.
 */
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Api;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class FACE_SetDePruebasVM : EvvaRex.Modelos.Transaccional.EvvaRexViewModelBase
    {
        AsyncObservableCollection<IntEnumList> _TiposSetPruebas;
        public AsyncObservableCollection<IntEnumList> TiposSetPruebas
        {
            get { return _TiposSetPruebas; }
            set { SetProperty(ref _TiposSetPruebas, value); }
        }

        #region Constructor
        public FACE_SetDePruebasVM()
        {
            // Long-lived context used by the search helpers; database reads and writes elsewhere
            // open their own short-lived `Cx.Default()` contexts.
            Context = Cx.Default();
            // Commands are built before the change handler is attached, because that handler calls
            // `RefreshCommands` on every property change and needs all five command objects to
            // exist.
            DelegateCommands();

            Progreso = new ProgresoTarea();
            // Keys 0, 1 and 2 are the only type values `RefreshSets` can map; a loaded set whose
            // `TipoSet` matches none of them makes its `First()` call throw.
            TiposSetPruebas = new AsyncObservableCollection<IntEnumList>
            {
                new IntEnumList
                {
                    Key = 0,
                    Descripcion = Labels.GENERAL_NadaSeleccionado.ToPropper(),
                },
                new IntEnumList
                {
                    Key = 1,
                    Descripcion = Labels.FACE_FacturaDeVentaElectronica.ToPropper(),
                },
                new IntEnumList
                {
                    Key = 2,
                    Descripcion = Labels.FACE_DocumentoEquivalentePOS.ToPropper(),
                }
            };

            // Attached after the initial assignments, so setting `Progreso` and `TiposSetPruebas`
            // above does not run the set-loading handler.
            this.PropertyChanged += FACE_SetDePruebasVM_PropertyChanged;

            Messenger.Default.Register<GenericMessage>(this, MyGuid, ListenedAsync, true);
        }

        public override void ListenedAsync(GenericMessage msg)
        {
            // Only `InfoProceso` messages are used; their `Value` must be a JSON string of
            // `InfoEstado`. Each message is appended, creating `EstadoProcesoRemoto` on first use.
            if (msg.MessageType == MessageType.InfoProceso)
            {
                InfoEstado msgValue = JsonConvert.DeserializeObject<InfoEstado>((string)msg.Value);
                EstadoProcesoRemoto = EstadoProcesoRemoto ?? new EstadoProceso();
                EstadoProcesoRemoto.ListaInconsistencias.Add(msgValue);
            }
        }

        /// <summary>
        /// Search callback for the product item: stores the selected key as a decimal `IdItem`, or
        /// clears it when the selection is null; it always returns true.
        /// </summary>
        private bool OnSelectedItemChanged(SearchResults arg1, object arg2)
        {
            if (arg1 != null)
            {
                if (this.SetActual != null)
                    this.SetActual.IdItem = Convert.ToDecimal(arg1.Key);
            }
            else
            {
                if (this.SetActual != null)
                    this.SetActual.IdItem = null;
            }
            return true;
        }

        /// <summary>
        /// Unlike the item callback, a null selection leaves `IdTercero` as it was.
        /// </summary>
        private bool OnSelectedCliente(SearchResults arg1, object arg2)
        {
            if (arg1 != null && this.SetActual != null)
            {
                this.SetActual.IdTercero = Convert.ToDecimal(arg1.Key);
            }
            return true;
        }

        /// <summary>
        /// Every property change on the current set runs the full validate-and-save path, then
        /// re-evaluates which commands are enabled.
        /// </summary>
        private async void SetActual_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            await ValidarSet();
            this.RefreshCommands();
        }

        /// <summary>
        /// Re-entry guard: while a selected set loads, assignments on this view model (such as
        /// `ArchivosDelSet`) raise `PropertyChanged` again, and the flag makes those nested calls
        /// return at once.
        /// </summary>
        private bool CargandoSet { get; set; }

        private async void FACE_SetDePruebasVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (this.CargandoSet)
                return;

            // Only a newly selected, non-null set triggers loading; any other property change just
            // refreshes the commands.
            if (e.PropertyName == nameof(SetActual) && this.SetActual != null)
            {
                using (var dpCx = Cx.Default())
                {
                    if (this.SetActual != null)
                    {
                        this.CargandoSet = true;

                        // Search parameters are created once per set instance and reused on later
                        // selections, because `??` keeps any existing value.
                        this.SetActual.BusqTercero =
                            this.SetActual.BusqTercero ??
                            SearchFuncs.GetSearchPersonParms(this.Context, RolDelTercero.Cliente, OnSelectedCliente, null);

                        this.SetActual.BusqItem =
                            this.SetActual.BusqItem ??
                            SearchFuncs.GetSearchItemParms(this.Context, TipoDeItem.Producto, OnSelectedItemChanged, null, null);

                        // Restores the displayed selections from the stored ids, looked up one
                        // after the other.
                        this.SetActual.BusqItem.SelectedItem = await SearchFuncs.GetItemById(this.SetActual.IdItem, this.Context);
                        this.SetActual.BusqTercero.SelectedItem = await SearchFuncs.GetSearhPersonByIdAsync(this.SetActual.IdTercero, this.Context);

                        // Loads the queued send records that belong to this set's Id.
                        ArchivosDelSet =
                            new AsyncObservableCollection<EvvaRex_FACE_SendQueue>(
                                await FACERepository.GetSetPruebasFilesAsync(SetActual.Id, dpCx)
                                );

                        this.CargandoSet = false;
                    }
                }

                // Removing before adding leaves exactly one subscription, even when the same
                // instance is selected again.
                SetActual.PropertyChanged -= SetActual_PropertyChanged;
                SetActual.PropertyChanged += SetActual_PropertyChanged;
            }

            RefreshCommands();
        }

        #endregion Constructor
        #region Properties

        public DapperContext Context { get; set; }

        EstadoProceso _EstadoProcesoRemoto;
        public EstadoProceso EstadoProcesoRemoto
        {
            get
            {
                return _EstadoProcesoRemoto;
            }
            set
            {
                SetProperty(ref _EstadoProcesoRemoto, value);
            }
        }

        EvvaRex_FACE_SetPruebas _SetActual;
        public EvvaRex_FACE_SetPruebas SetActual
        {
            get
            {
                return _SetActual;
            }
            set
            {
                SetProperty(ref _SetActual, value);
            }
        }

        ObservableCollection<EvvaRex_FACE_SetPruebas> _SetsDePruebas;
        public ObservableCollection<EvvaRex_FACE_SetPruebas> SetsDePruebas
        {
            get
            {
                return _SetsDePruebas;
            }
            set
            {
                SetProperty(ref _SetsDePruebas, value);
            }
        }

        ProgresoTarea _Progreso;
        public ProgresoTarea Progreso
        {
            get
            {
                return _Progreso;
            }
            set
            {
                SetProperty(ref _Progreso, value);
            }
        }

        Merlin_Contratos _TerceroSeleccionado;
        public Merlin_Contratos TerceroSeleccionado
        {
            get
            {
                return _TerceroSeleccionado;
            }
            set
            {
                SetProperty(ref _TerceroSeleccionado, value);
            }
        }

        Merlin_ConceptosFacturacion _ItemSeleccionado;
        public Merlin_ConceptosFacturacion ItemSeleccionado
        {
            get
            {
                return _ItemSeleccionado;
            }
            set
            {
                SetProperty(ref _ItemSeleccionado, value);
            }
        }

        AsyncObservableCollection<EvvaRex_FACE_SendQueue> _ArchivosDelSet;
        public AsyncObservableCollection<EvvaRex_FACE_SendQueue> ArchivosDelSet
        {
            get
            {
                return _ArchivosDelSet;
            }
            set
            {
                SetProperty(ref _ArchivosDelSet, value);
            }
        }

        EvvaRex_FACE_SendQueue _ArchivoSeleccionado;
        public EvvaRex_FACE_SendQueue ArchivoSeleccionado
        {
            get
            {
                return _ArchivoSeleccionado;
            }
            set
            {
                SetProperty(ref _ArchivoSeleccionado, value);
            }
        }

        #endregion Properties
        #region Commands

        void DelegateCommands()
        {
            // Each command pairs its action with a can-execute check that reads `Ocupado` and
            // `SetActual`.
            ProcesarSetCommand = new DelegateCommandBase(ExecuteProcesarSet, CanExecuteProcesarSet);
            CreateSetCommand = new DelegateCommandBase(ExecuteCreateSet, CanExecuteCreateSet);
            RefreshCommand = new DelegateCommandBase(ExecuteRefresh, CanExecuteRefresh);
            EliminarSetCommand = new DelegateCommandBase(ExecuteEliminarSet, CanExecuteEliminarSet);
            CheckStatusCommand = new DelegateCommandBase(ExecuteCheckStatus, CanExecuteCheckStatus);
        }

        void RefreshCommands()
        {
            ProcesarSetCommand.RaiseCanExecuteChanged();
            CreateSetCommand.RaiseCanExecuteChanged();
            RefreshCommand.RaiseCanExecuteChanged();
            EliminarSetCommand.RaiseCanExecuteChanged();
            CheckStatusCommand.RaiseCanExecuteChanged();
        }

        #region ProcesarSetCommand
        public DelegateCommandBase ProcesarSetCommand { get; set; }

        /// <summary>
        /// Processing and deleting are open only for sets not yet sent, and the status check only
        /// for sent ones. So, when not busy, a set offers one path or the other.
        /// </summary>
        public bool CanExecuteProcesarSet(object p)
        {
            return
                !Ocupado &&
                SetActual != null &&
                !SetActual.Enviado;
        }

        public async void ExecuteProcesarSet(object p)
        {
            await Procesar();
        }

        #endregion ProcesarSetCommand
        #region CreateSetCommand
        public DelegateCommandBase CreateSetCommand { get; set; }

        public bool CanExecuteCreateSet(object p)
        {
            return !Ocupado;
        }

        /// <summary>
        /// A new set starts with an empty Id, which fails the GUID check in `ValidarSet`. Nothing
        /// is saved until the user enters a valid Id and the required values.
        /// </summary>
        public async void ExecuteCreateSet(object p)
        {
            SetActual = new EvvaRex_FACE_SetPruebas()
            {
                Status = 0,
                Id = string.Empty,
            };
            TerceroSeleccionado = new Merlin_Contratos
            {
                StrNombreUsuario = string.Empty
            };
            ItemSeleccionado = new Merlin_ConceptosFacturacion
            {
                StrSearchKey = null
            };
            await ValidarSet();
        }

        #endregion CreateSetCommand
        #region RefreshCommand
        public DelegateCommandBase RefreshCommand { get; set; }

        public bool CanExecuteRefresh(object p)
        {
            return
                !Ocupado;
        }

        public async void ExecuteRefresh(object p)
        {
            await RefreshSets(true);
        }

        #endregion RefreshCommand
        #region EliminarSetCommand
        public DelegateCommandBase EliminarSetCommand { get; set; }

        public bool CanExecuteEliminarSet(object p)
        {
            return
                !Ocupado &&
                SetActual != null &&
                !SetActual.Enviado;
        }

        /// <summary>
        /// After deletion, the reload cannot find the old Id, so `SetActual` becomes null, and the
        /// process and delete commands turn off.
        /// </summary>
        public async void ExecuteEliminarSet(object p)
        {
            using (var dpCx = Cx.Default())
            {
                await dpCx.DeleteAsync(SetActual);
                await this.RefreshSets(true);
            }
        }

        #endregion EliminarSetCommand
        #region TestStatusCommand
        public DelegateCommandBase CheckStatusCommand { get; set; }

        public bool CanExecuteCheckStatus(object p)
        {
            return
                SetActual != null &&
                !Ocupado &&
                SetActual.Enviado;
        }

        public async void ExecuteCheckStatus(object p)
        {
            await CheckZip();
        }

        #endregion TestStatusCommand
        #endregion Commands

        #region Procesar
        private async Task Procesar()
        {
            // Remote messages from an earlier run are cleared before a new submission, so
            // `ListenedAsync` only collects this run's entries.
            EstadoProcesoRemoto = EstadoProcesoRemoto ?? new EstadoProceso();
            EstadoProcesoRemoto.Clean();
            Progreso.IniciarProgreso(10, 5);
            Ocupado = true;

            if (this.SetActual != null)
            {
                EstadoValidar.Clean();
                int localResultObject = default(int);

                // The service client is disposed when the block ends, whether or not the call
                // succeeds.
                using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
                {
                    FactE svc = new FactE(svcClient);
                    try
                    {
                        // Sends the credentials, the set Id and `MyGuid`. The reply is a base64
                        // zipped JSON `EvvaRexSoaResult`, and only a string `Result` is parsed and
                        // followed by a reload.
                        string respuesta = await svc.SetDePruebasAsync(UserCredentials.Serialized, SetActual.Id, MyGuid);
                        EvvaRexSoaResult result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(respuesta));
                        object resultObject = result.Result;
                        if (resultObject is string resultS)
                        {
                            localResultObject = JsonConvert.DeserializeObject<int>(resultS);
                            // The reload replaces `EstadoValidar` with a fresh instance, so the
                            // server's validation state has to be joined after it, or it would be
                            // discarded.
                            await this.RefreshSets(true);
                            EstadoValidar.JoinSimple(result.EstadoValidar);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures are recorded as an inconsistency tagged with the method path
                        // instead of propagating from this async void command.
                        EstadoValidar.AddInconsistencia("", "FACE_SetDePruebas." + nameof(Procesar) + "(" + nameof(FactE) + "." + nameof(FactEExtensions.SetDePruebasAsync) + "())", ex);
                    }
                }
            }

            Ocupado = false;
            Progreso.FinalizarProgreso();
        }
        #endregion Procesar

        #region ValidarSet
        /// <summary>
        /// Validates the current set and, if there are no inconsistencies, inserts it when its Id
        /// is new or updates it otherwise. Problems land in `EstadoValidar` instead of being
        /// thrown.
        /// </summary>
        private async Task ValidarSet()
        {
            try
            {
                bool crear = true;

                using (DapperContext dpCx = Cx.Default())
                {
                    EstadoValidar.Clean();

                    // Copies the selected type's key into the stored column. For example, choosing
                    // the POS equivalent document entry stores 2.
                    SetActual.TipoSet = SetActual.TipoSetPruebas.Key;

                    // The pattern accepts a GUID with or without hyphens and optional surrounding
                    // braces or parentheses. It is not anchored, so a longer string that contains
                    // a GUID also matches.
                    if (Regex.Match(SetActual.Id, "[({]?[a-fA-F0-9]{8}[-]?([a-fA-F0-9]{4}[-]?){3}[a-fA-F0-9]{12}[})]?").Success)
                    {
                        // Whether to insert or update is decided by reloading all stored test sets
                        // and looking for the same Id.
                        var sets = await FACERepository.GetTestSets(Cx.Default(), null);
                        var existe = sets.Where(x => x.Id == SetActual?.Id).FirstOrDefault();
                        if (existe != null)
                        {
                            crear = false;
                        }

                        // The conditional overload is given each zero total and zero minimum, and
                        // each missing customer or item id; any of these blocks the save below.
                        EstadoValidar.AddInconsistencia(SetActual.QFacturasTotales == 0, "", Errores.FACE_NumeroDeFacturasDePrueba);
                        EstadoValidar.AddInconsistencia(SetActual.QNotasCrTotales == 0, "", Errores.FACE_NumeroDeNotasCrDePrueba);
                        EstadoValidar.AddInconsistencia(SetActual.QNotasDbTotales == 0, "", Errores.FACE_NumeroDeNotasDbDePrueba);

                        EstadoValidar.AddInconsistencia(SetActual.QMinFacturasAprobadas == 0, "", Errores.FACE_NumeroMinDeFacturasDePruebaAprobadas);
                        EstadoValidar.AddInconsistencia(SetActual.QMinNotasCrAprobadas == 0, "", Errores.FACE_NumeroMinDeNotasCrDePruebaAprobadas);
                        EstadoValidar.AddInconsistencia(SetActual.QMinNotasDbAprobadas == 0, "", Errores.FACE_NumeroMinDeNotasDbDePruebaAprobadas);

                        EstadoValidar.AddInconsistencia(!SetActual.IdTercero.HasValue, "", Errores.DOCUMENTO_TerceroRequerido);
                        EstadoValidar.AddInconsistencia(!SetActual.IdItem.HasValue, "", Errores.ITEMS_NoExiste);
                    }
                    else
                    {
                        EstadoValidar.AddInconsistencia("", Errores.FACE_IdSetDePruebasNoEsValido);
                    }

                    if (!EstadoValidar.TieneInconsistencias)
                    {
                        // The prior status is kept so a failed insert or update can restore it.
                        int oldTestState = SetActual.Status;
                        try
                        {
                            if (crear)
                            {
                                // `Status` and `FechaCreado` are assigned with
                                // `DontHandleOnPropertyChanged` raised. The flag is lowered after
                                // the insert and again in the catch, so a failure cannot leave it
                                // raised.
                                SetActual.DontHandleOnPropertyChanged = true;
                                SetActual.Status = 0;
                                // The creation date comes from the server's clock through the open
                                // context, not from the local machine.
                                SetActual.FechaCreado = SrvFuncs.NowOnServer(dpCx);
                                await dpCx.InsertAsync(SetActual);
                                SetActual.DontHandleOnPropertyChanged = false;
                            }
                            else
                                await dpCx.UpdateAsync(SetActual);

                            // The reload swaps in fresh instances and reselects by Id, which runs
                            // the selection handler again for the saved set.
                            await this.RefreshSets(true);
                        }
                        catch (Exception ex)
                        {
                            SetActual.Status = oldTestState;
                            SetActual.DontHandleOnPropertyChanged = false;
                            EstadoValidar.AddInconsistencia("", "", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", "", ex);
            }
        }
        #endregion ValidarSet

        #region RefreshSets

        /// <summary>
        /// Reloads all test sets and attaches each one's type entry. With `resetSetActual`, it also
        /// replaces `SetActual` with the reloaded instance that has the same Id, or with null when
        /// none matches.
        /// </summary>
        public async Task RefreshSets(bool resetSetActual)
        {
            // The Id is captured first because the list and its objects are replaced below, and
            // reselection can only match by Id.
            string idActual = SetActual != null ? SetActual.Id : string.Empty;
            Ocupado = true;
            // `EstadoValidar` is replaced on every reload, so validation messages added before
            // this call do not survive it.
            EstadoValidar = new EstadoProceso();

            this.SetsDePruebas = new ObservableCollection<EvvaRex_FACE_SetPruebas>(await FACERepository.GetTestSets(Cx.Default(), null));

            foreach (var item in this.SetsDePruebas)
            {
                item.TipoSetPruebas = this.TiposSetPruebas.Where(x => x.Key == item.TipoSet).First();
            }

            if (resetSetActual)
            {
                // The handler is detached from the old instance so that edits to the discarded
                // object no longer trigger validation or saves.
                if (this.SetActual != null)
                    this.SetActual.PropertyChanged -= SetActual_PropertyChanged;
                this.SetActual = this.SetsDePruebas.Where(x => x.Id == idActual).FirstOrDefault();
            }

            Ocupado = false;
        }

        #endregion RefreshSets
        #region CheckZip
        /// <summary>
        /// Asks the remote service for the current set's test status and reloads the sets
        /// afterwards. Unlike `Procesar`, the reload runs even when the result is not a string.
        /// </summary>
        private async Task CheckZip()
        {
            Progreso.IniciarProgreso(10, 5);
            Ocupado = true;

            bool localResultObject = default(bool);
            using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
            {
                FactE svc = new FactE(svcClient);
                try
                {
                    // The reply uses the same base64 zipped JSON envelope as the submit call, but
                    // here its `Result` is read as a boolean.
                    string respuesta = await svc.GetSetTestStatusAsync(UserCredentials.Serialized, this.SetActual.Id);
                    EvvaRexSoaResult result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(respuesta));
                    object resultObject = result.Result;
                    if (resultObject is string resultS)
                        localResultObject = JsonConvert.DeserializeObject<bool>(resultS);
                    await this.RefreshSets(true);
                }
                catch (Exception ex)
                {
                    // Errors are recorded as an inconsistency named after this method, and the
                    // progress and busy state are still reset below.
                    EstadoValidar.AddInconsistencia("", nameof(FACE_SetDePruebasVM) + "." + nameof(CheckZip) + "()", ex);
                }
            }

            Progreso.FinalizarProgreso();
            Ocupado = false;
        }
        #endregion CheckZip

    }
}

/*
 * Backs a settings screen for the current workstation. It lazily loads the company parameters, tag
 * capture info, workstation config, branches, warehouses, devices and notification profiles, then
 * writes later user changes back to storage. Loading is driven through the object's own
 * PropertyChanged event: Init subscribes the handler and flips Dummie, so the first change
 * notification runs the loads. Later notifications for the selected branch, warehouse,
 * terminal-services flag or Enter-navigation preference each persist one value. Profile toggles
 * and tag selection changes are saved through their own handlers.
 */
using System;
using System.Linq;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared.Enums;
using System.ComponentModel;
using EvvaRex.Modelos.Shared.Extensions;
using System.Threading.Tasks;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Pos;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class WorkStationSettingsVM : BaseModel
    {
        public WorkStationSettingsVM()
        {
            Init(Cx.Default());
        }

        public WorkStationSettingsVM(DapperContext context)
        {
            Init(context);
        }
        /// <summary>
        /// The handler must be subscribed before Dummie is toggled, because that toggle raises the
        /// first PropertyChanged and starts loading; in the other order nothing would load until
        /// some other property changed. The cache is cleared against the default connection, not
        /// the passed context.
        /// </summary>
        private void Init(DapperContext context)
        {
            Context = context;
            BussinessObjects.CacheInfo.Cache.CleanCache(Cx.Default());
            this.PropertyChanged += UserSettingsVM_PropertyChanged;
            Dummie = !Dummie;
        }       

        private bool Loading { get; set; }

        public Merlin_ParametrosEmpresa Empresa { get; set; }

        public DapperContext Context { get; set; }

        /// <summary>
        /// Every property change on this object enters here, including changes raised by its own
        /// loading code. The Loading flag makes those nested calls return at once, so assigning
        /// SedeSeleccionada or BodegaSeleccionada during loading does not write them back. Each
        /// block loads only while its target is still null, so the loads run once.
        /// </summary>
        private async void UserSettingsVM_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (Loading) return;

            if (WorkStation == null)
            {
                Loading = true;
                // The cloned connection is disposed when this if block ends.
                using var dpCx = Cx.Clone(Context);
                
                Empresa = await dpCx.Select<Merlin_ParametrosEmpresa>().FirstOrDefaultAsync();
                // Needs Empresa loaded just above; selection changes on the resulting capture info
                // are routed to GuardarEtiquetasAsync.
                EtiquetableInfo = await Empresa.GetInfoCaptura(null, Context);
                EtiquetableInfo.SelectionChangedAsync += GuardarEtiquetasAsync;
                EtiquetableInfo.Descripcion = Labels.TAGS_Etiquetas;
                WorkStation = await Funcs.LoadWorkStationConfig(Context);
                Loading = false;
            }

            if (Sedes == null)
            {
                Loading = true;
                Sedes = new AsyncObservableCollection<EvvaRex_Sedes>(await Funcs.GetAllSedesAsync(Context));
                // Relies on WorkStation from the first block; if no branch matches IdSede, the
                // selection stays null.
                SedeSeleccionada = Sedes.Where(x => x.Id == WorkStation.IdSede).FirstOrDefault();

                Bodegas = new AsyncObservableCollection<Merlin_INV_Bodegas>(await InventariosRepository.GetStoresAllAsync(Context));
                TerminalServicesStation = WorkStation.TerminalServicesStation;
                // The warehouse selection is set only when the station has one assigned; otherwise
                // it stays null.
                if (WorkStation.IntIdBodega != null)
                    BodegaSeleccionada = Bodegas.Where(x => x.IntIdBodega == WorkStation.IntIdBodega).FirstOrDefault();
                NavegacionHorizontalEnter = await Funcs.GetUserSettingByType<bool>(PreferenciasUsuarioEnum.NavegacionConEnterHorizontalPOS, Context);
                Loading = false;
            }

            if (Devices == null)
            {
                Loading = true;
                Devices = await Funcs.GetOposDevicesInfoAsync(Context, ModoProcesamiento.Totalitario);
                Loading = false;
            }


            // GetProfiles is not wrapped in Loading. Assigning Perfiles re-enters this handler,
            // but Perfiles is already non-null by then, so nothing reloads.
            if (Perfiles == null)
            {
                await GetProfiles();
            }

            if (e.PropertyName == nameof(SedeSeleccionada))
            {
                using var dpCx = Cx.Clone(Context);
                // Reloads the station row through the cloned connection and updates only the
                // IdSede column, leaving the other stored columns untouched.
                var estacion = await Funcs.LoadWorkStationConfig(dpCx);
                estacion.IdSede = SedeSeleccionada.Id;
                await dpCx.UpdateAsync(estacion, x => new { x.IdSede });
            }

            if (e.PropertyName == nameof(BodegaSeleccionada))
            {
                using var dpCx = Cx.Clone(Context);
                var estacion = await Funcs.LoadWorkStationConfig(dpCx);
                estacion.IntIdBodega = BodegaSeleccionada.IntIdBodega;
                await dpCx.UpdateAsync(estacion, g => new { g.IntIdBodega });
            }

            if (e.PropertyName == nameof(TerminalServicesStation))
            {
                using var dpCx = Cx.Clone(Context);
                // Builds a new entity holding only the station name and the flag, and updates just
                // the TerminalServicesStation column.
                var estacion = new Merlin_ParametrosEmpresa_Estaciones() { StrNombreEstacion = WorkStation.StrNombreEstacion, TerminalServicesStation = TerminalServicesStation };
                await dpCx.UpdateAsync(estacion, g => g.TerminalServicesStation);
            }

            if (e.PropertyName == nameof(NavegacionHorizontalEnter))
            {
                // Stored as a user preference through the default connection rather than Context.
                await Funcs.SetValue(PreferenciasUsuarioEnum.NavegacionConEnterHorizontalPOS, NavegacionHorizontalEnter, Cx.Default());
            }
        }

        /// <summary>
        /// Marks as selected each entry whose Key equals a saved profile's numeric value; saved
        /// values with no matching entry are ignored. Handlers are attached only after marking, so
        /// these initial IsSelected changes do not trigger a save.
        /// </summary>
        private async Task GetProfiles()
        {
            if (Perfiles == null)
            {
                Perfiles = new AsyncObservableCollection<IntEnumList>(EnumExtensions.GetEnumList(NotificationProfile.Desactivado));
                var actualProfiles = (await Funcs.GetNotificationProfiles(Cx.Default())).Cast<int>().ToList();
                foreach (var item in actualProfiles)
                {
                    var perfil = Perfiles.Where(x => x.Key == item).FirstOrDefault();
                    if (perfil != null)
                        perfil.IsSelected = true;
                }
                foreach (var perfil in Perfiles.ToList())
                {
                    perfil.PropertyChanged += Perfil_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Any single toggle saves the complete current selection, not just the changed entry. For
        /// example, with entries keyed 1, 2 and 3 and only 1 and 3 selected, unticking 3 saves a
        /// list holding only profile 1.
        /// </summary>
        private async void Perfil_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IntEnumList.IsSelected))
            {
                await Funcs.SaveNotificationProfiles(this, Perfiles.Where(x => x.IsSelected).Select(s => (NotificationProfile)s.Key).ToList(), Cx.Default());
            }
        }


        private OposDevicesInfo _Devices;
        private Merlin_ParametrosEmpresa_Estaciones _WorkStation;
        private AsyncObservableCollection<EvvaRex_Sedes> _Sedes;
        private EvvaRex_Sedes _SedeSeleccionada;
        private AsyncObservableCollection<Merlin_INV_Bodegas> _Bodegas;
        private Merlin_INV_Bodegas _BodegaSeleccionada;
        private bool _Dummie;
        private bool _TerminalServicesStation;
        private bool _NavegacionHorizontalEnter;
        private AsyncObservableCollection<IntEnumList> _Perfiles;
        private AsyncObservableCollection<IntEnumList> _PerfilesSeleccionados;
        private ICapturarEtiquetaInfo _EtiquetableInfo;

        public OposDevicesInfo Devices { get => _Devices; set => SetProperty(ref _Devices, value); }  
        public Merlin_ParametrosEmpresa_Estaciones WorkStation { get => _WorkStation; set => SetProperty(ref _WorkStation, value); }
        public AsyncObservableCollection<EvvaRex_Sedes> Sedes { get => _Sedes; set => SetProperty(ref _Sedes, value); }
        public EvvaRex_Sedes SedeSeleccionada { get => _SedeSeleccionada; set => SetProperty(ref _SedeSeleccionada, value); }
        public AsyncObservableCollection<Merlin_INV_Bodegas> Bodegas { get => _Bodegas; set => SetProperty(ref _Bodegas, value); }
        public Merlin_INV_Bodegas BodegaSeleccionada { get => _BodegaSeleccionada; set => SetProperty(ref _BodegaSeleccionada, value); }
        /// <summary>
        /// Carries no data of its own; Init flips it only to raise the change notification that
        /// starts loading.
        /// </summary>
        public bool Dummie { get => _Dummie; set => SetProperty(ref _Dummie, value); }
        public bool TerminalServicesStation { get => _TerminalServicesStation; set => SetProperty(ref _TerminalServicesStation, value); }
        public bool NavegacionHorizontalEnter { get => _NavegacionHorizontalEnter; set => SetProperty(ref _NavegacionHorizontalEnter, value); }
        public AsyncObservableCollection<IntEnumList> Perfiles { get => _Perfiles; set => SetProperty(ref _Perfiles, value); }
        public AsyncObservableCollection<IntEnumList> PerfilesSeleccionados { get => _PerfilesSeleccionados; set => SetProperty(ref _PerfilesSeleccionados, value); }
        public ICapturarEtiquetaInfo EtiquetableInfo { get => _EtiquetableInfo; set => SetProperty(ref _EtiquetableInfo, value); }

        /// <summary>
        /// Runs when the tag capture selection changes and saves the whole capture info against the
        /// loaded company parameters.
        /// </summary>
        private async Task GuardarEtiquetasAsync()
        {
            await Empresa.SaveInfoCaptura(EtiquetableInfo, Context);
        }
    }
}

/*
 * Backs a report of location state changes over a date and time range. The constructor sets
 * today's bounds from the server clock, builds the refresh command and the end-state tag search,
 * and Init must then be awaited to fill the location types. AplicarFiltro queries the changes
 * through GrupoUbicacionFuncs and adds notes to them. It runs on the command, on a tag choice, or,
 * when ActualizarAutomaticamente is on, on a change to a watched filter property.
 */
using EvvaRex.BussinessObjects.ABH;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;

namespace EvvaRex.Administrativo.BO.Reports
{
    public class ABH_CambiosDeEstadoUbicacionVM
     : EvvaRexViewModelBase
    {
        private DapperContext Context { get; set; }
        /// <summary>
        /// Entries are compared with PropertyChangedEventArgs.PropertyName, so they must match the
        /// property names exactly; IdUbicacion and IdTercero are not listed and so never trigger an
        /// automatic refresh.
        /// </summary>
        List<string> PropiedadesMonitorear { get; set; } = new List<string>() { "FechaInicial", "FechaFinal", "TipoUbicacion", "ActualizarAutomaticamente", "HoraInicial", "HoraFinal" };        
        public ABH_CambiosDeEstadoUbicacionVM() : base()
        {
            Context = Cx.Default();
            Cambios = new ObservableCollection<CambiosDeEstado>();

            // The default range is the server's current day, not the local machine's.
            var horaServidor = SrvFuncs.NowOnServer(Context);
            FechaInicial = horaServidor.IncioDelDia();
            FechaFinal = horaServidor.FinDelDia(997);

            HoraInicial = new TimeSpan(0, 0, 0);
            // The five-argument overload starts with days, so this is 23:59:59.999.
            HoraFinal = new TimeSpan(0, 23, 59, 59, 999);
            
            DelegateCommands();
            BusqTagFinal = EvvaRex.BussinessObjects.Search.SearchFuncs.GetSearchTagsParms(Context, EvvaRexTagsGroups.ABH_ESTADOS, null, OnSelectedTagChanged, null, null);



            PropertyChanged += ABH_CambiosDeEstadoUbicacionVM_PropertyChanged;
        }

        /// <summary>
        /// A null result clears the tag filter to NULL, which is also the only case in which
        /// GenerarAnotaciones adds notes. Selecting a tag always refreshes, whether or not
        /// automatic updates are on.
        /// </summary>
        private async Task<bool> OnSelectedTagChanged(SearchResults arg1, object arg2)
        {
            if (arg1 != null)
                this.FiltroTagFinal = (EvvaRexTags)Convert.ToInt32(arg1.Key);
            else
                this.FiltroTagFinal = EvvaRexTags.NULL;

            await AplicarFiltro();
            return true;
        }


        public async Task Init()
        {
            // The cloned context is disposed when the block ends, and the shared Context is left
            // open.
            using(var dpCx = Cx.Clone(Context))
            {
                TiposDeUbicaciones = new ObservableCollection<Merlin_br_ubicacionesTipos>(
                    await GrupoUbicacionFuncs.GetTiposUbicascionesAsync(dpCx));
            }
        }

        private async void ABH_CambiosDeEstadoUbicacionVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (PropiedadesMonitorear.Contains(e.PropertyName))
            {
                // ActualizarAutomaticamente is itself watched, so switching it on refreshes at
                // once, while switching it off does not.
                if (ActualizarAutomaticamente)
                    await AplicarFiltro();
            }
        }
        /// <summary>
        /// Plain auto-property with no notification, so assigning it does not reach the
        /// PropertyChanged handler.
        /// </summary>
        public EvvaRexTags FiltroTagFinal { get; set; }

        IEasySearchParms _BusqTagFinal;
        public IEasySearchParms BusqTagFinal { get => _BusqTagFinal; set => SetProperty(ref _BusqTagFinal, value); }

        ObservableCollection<CambiosDeEstado> _Cambios;
        public ObservableCollection<CambiosDeEstado> Cambios { get => _Cambios; set => SetProperty(ref _Cambios, value); }


        DateTime _FechaInicial;
        public DateTime FechaInicial { get => _FechaInicial; set => SetProperty(ref _FechaInicial, value); }

        DateTime _FechaFinal;
        public DateTime FechaFinal { get => _FechaFinal; set => SetProperty(ref _FechaFinal, value); }

        int _IdUbicacion;
        public int IdUbicacion { get => _IdUbicacion; set => SetProperty(ref _IdUbicacion, value); }

        Merlin_br_ubicacionesTipos _TipoUbicacion;
        public Merlin_br_ubicacionesTipos TipoUbicacion { get => _TipoUbicacion; set => SetProperty(ref _TipoUbicacion, value); }

        decimal _IdTercero;
        public decimal IdTercero { get => _IdTercero; set => SetProperty(ref _IdTercero, value); }

        bool _ActualizarAutomaticamente;
        public bool ActualizarAutomaticamente { get => _ActualizarAutomaticamente; set => SetProperty(ref _ActualizarAutomaticamente, value); }

        ObservableCollection<Merlin_br_ubicacionesTipos> _TiposDeUbicaciones;
        public ObservableCollection<Merlin_br_ubicacionesTipos> TiposDeUbicaciones { get => _TiposDeUbicaciones; set => SetProperty(ref _TiposDeUbicaciones, value); }


        TimeSpan _HoraInicial;
        public TimeSpan HoraInicial { get => _HoraInicial; set => SetProperty(ref _HoraInicial, value); }
        TimeSpan _HoraFinal;
        public TimeSpan HoraFinal { get => _HoraFinal; set => SetProperty(ref _HoraFinal, value); }



        void DelegateCommands()
        {
            ActualizarCommand = new DelegateCommandBase(ExecuteActualizar, CanExecuteActualizar);
        }

        public DelegateCommandBase ActualizarCommand { get; set; }
        public bool CanExecuteActualizar(object p)
        {
            return true;
        }

        public async void ExecuteActualizar(object p)
        {
            await AplicarFiltro();
        }


        public async Task AplicarFiltro()
        {
            // The time of day is added in whole minutes (TotalMinutes), so seconds and
            // milliseconds are kept as a fraction of a minute; FechaFinal is taken from the start
            // of its day, so HoraFinal sets the end time within that same day.
            DateTime tmpFechaIni = FechaInicial.AddMinutes(HoraInicial.TotalMinutes);
            // Example: HoraFinal 23:59:59.999 gives TotalMinutes of about 1439.99998, which puts
            // the end at 23:59:59.999 on FechaFinal's day. FechaInicial is not cut to .Date, so
            // its own time part, midnight by default, is added to.
            DateTime tmpFechaFin = FechaFinal.Date.AddMinutes(HoraFinal.TotalMinutes);

            Ocupado = true;
            // Errors from the previous run are cleared first; otherwise TieneInconsistencias would
            // block every later query.
            EstadoValidar.Clean();

            // This compares the date properties alone. When it fails, the list is emptied so that
            // older rows are not shown beside the error.
            if (FechaInicial > FechaFinal)
            {
                EstadoValidar.AddInconsistencia("", Errores.FILTRODOCUMENTOS_Fechas);
                Cambios = new ObservableCollection<CambiosDeEstado>();
            }

            if (!EstadoValidar.TieneInconsistencias)
            {
                // An empty string is sent when no location type is chosen.
                var tipoUbicacion = string.Empty;
                if (TipoUbicacion != null)
                    tipoUbicacion = TipoUbicacion.StrTipoUbicacion;

                Cambios = new ObservableCollection<CambiosDeEstado>(
                    await GrupoUbicacionFuncs.GetCambiosDeEstadoAsync(tmpFechaIni, tmpFechaFin, IdUbicacion, tipoUbicacion, IdTercero, FiltroTagFinal, Context));



                // GenerarAnotaciones returns a task that has not been started, so Start is
                // required, and WaitAll blocks until the notes are written, before Ocupado is
                // reset.
                var tareaAnotaciones = GenerarAnotaciones();                
                tareaAnotaciones.Start();
                Task.WaitAll(tareaAnotaciones);
            }

            Ocupado = false;            
        }

        /// <summary>
        /// Groups the loaded changes by location and, for type "H" locations, appends a note to the
        /// earliest change if it ended in ESTADO_PENDIENTEPREPARAR, and to the latest if it ended
        /// in ESTADO_EMPLEADOAUSENTE.
        /// </summary>
        Task GenerarAnotaciones()
        {
            return new Task(() =>
            {
                if (this.FiltroTagFinal == EvvaRexTags.NULL)
                {
                    List<int> ubicaciones = Cambios.Select(s => s.IdUbicacion).Distinct().ToList();
                    foreach (var ubicacion in ubicaciones)
                    {
                        // First cannot fail here, because every id in ubicaciones came from
                        // Cambios.
                        var cambio = Cambios.Where(x => x.IdUbicacion == ubicacion).OrderBy(o => o.FechaCambio).First();
                        if (cambio.StrTipoUbicacion == "H")
                        {
                            var ultimoCambioDelGrupo = Cambios.Where(x => x.IdUbicacion == ubicacion).OrderBy(o => o.FechaCambio).Last();

                            if (cambio.TagEstadoFinal == (int)EvvaRexTags.ESTADO_PENDIENTEPREPARAR)
                                cambio.Anotaciones = cambio.Anotaciones + ": " + Labels.ABH_NoSePreparoEnTurnoAnterior;

                            // A location with a single change has the same row as first and last,
                            // so only the first-change note can apply to it.
                            if (cambio.Id != ultimoCambioDelGrupo.Id)
                            {
                                if (ultimoCambioDelGrupo.TagEstadoFinal == (int)EvvaRexTags.ESTADO_EMPLEADOAUSENTE)
                                    ultimoCambioDelGrupo.Anotaciones = ultimoCambioDelGrupo.Anotaciones + ": " + Labels.ABH_SeDejaParaPrepararSiguienteTurno;
                            }
                        }
                    }

                }
            });            
        }
    }
    
}

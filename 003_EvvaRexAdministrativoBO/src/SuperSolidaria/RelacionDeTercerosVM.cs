/*
 * Loads every tercero contract with its patient data and one predio, writes the user's edits back
 * to the database as they happen, and exports the whole list to an Excel sheet. A Recargar message
 * addressed to this instance's MyGuid runs InicializarListas, which fills the tag lookup lists,
 * loads Terceros and attaches change handlers to each tercero, its patient data and its predio.
 * When TerceroSeleccionado changes, RelacionDeTercerosVM_PropertyChanged loads that tercero's tag
 * selections, place search boxes and predio. Any other view model property change goes to
 * ProcesarEtiqueta, which replaces the tercero's tag for that category. The flags CargandoTercero,
 * CargandoEtiquetas and GuardandoPredio are shared by these handlers so that values set while
 * loading or saving are not saved again as edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Etiquetas;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.Recursos.Lenguaje;
using GenericMessage = EvvaRex.Modelos.Shared.Base.Messaging.GenericMessage;
using MessageType = EvvaRex.Modelos.Shared.Enums.MessageType;
using System.Linq.Expressions;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.BO.SuperSolidaria
{
    public class RelacionDeTercerosVM:EvvaRexBase
    {
        /// <summary>
        /// Shared connection used directly for lookups; each save opens its own clone of it with
        /// Cx.Clone inside a using block, which disposes the clone after the save.
        /// </summary>
        public DapperContext Context { get; set; }
        /// <summary>
        /// True while a tercero and its related data are being filled in. The tercero, patient data
        /// and predio place handlers check it, so values assigned during loading are not written
        /// back as user edits.
        /// </summary>
        public bool CargandoTercero { get; set; }
        #region Propiedades
        /// <summary>
        /// Tag id chosen in the assistance tag search, or 0 when that selection is cleared;
        /// GenerarArchivo passes it to every TerceroSuperSolidaria.Load.
        /// </summary>
        private int _IdEtiquetaAsistencia;
        public int IdEtiquetaAsistencia { get { return _IdEtiquetaAsistencia; } set { SetProperty(ref _IdEtiquetaAsistencia, value); } }
        private IEasySearchParms _BusqTagAsistencia;
        public IEasySearchParms BusqTagAsistencia
        {
            get { return _BusqTagAsistencia; }
            set { SetProperty(ref _BusqTagAsistencia, value); }
        }


        /// <summary>
        /// Every contract returned by GetRelacionTerceros; InicializarListas attaches
        /// Tercero_PropertyChanged to each item, so an edit made through this list is saved column
        /// by column.
        /// </summary>
        private AsyncObservableCollection<Merlin_Contratos> _Terceros;
        public AsyncObservableCollection<Merlin_Contratos> Terceros { get { return _Terceros; } set { SetProperty(ref _Terceros, value); } }


        /// <summary>
        /// The lookup lists are filled one per meta tag in InicializarListas. LoadMetaTags finds
        /// each selection in them by IdTag, so they must be loaded before a tercero is selected.
        /// </summary>
        private AsyncObservableCollection<EvvaRex_Tags> _EstadoCivil;
        public AsyncObservableCollection<EvvaRex_Tags> EstadoCivil { get { return _EstadoCivil; } set { SetProperty(ref _EstadoCivil, value); } }

        private AsyncObservableCollection<EvvaRex_Tags> _Genero;
        public AsyncObservableCollection<EvvaRex_Tags> Genero { get { return _Genero; } set { SetProperty(ref _Genero, value); } }

        private AsyncObservableCollection<EvvaRex_Tags> _Estrato;
        public AsyncObservableCollection<EvvaRex_Tags> Estrato { get { return _Estrato; } set { SetProperty(ref _Estrato, value); } }

        private AsyncObservableCollection<EvvaRex_Tags> _TiposContrato;
        public AsyncObservableCollection<EvvaRex_Tags> TiposContrato { get { return _TiposContrato; } set { SetProperty(ref _TiposContrato, value); } }

        private AsyncObservableCollection<EvvaRex_Tags> _Escolaridad;
        public AsyncObservableCollection<EvvaRex_Tags> Escolaridad { get { return _Escolaridad; } set { SetProperty(ref _Escolaridad, value); } }

        private AsyncObservableCollection<EvvaRex_Tags> _JornadaLaboral;
        public AsyncObservableCollection<EvvaRex_Tags> JornadaLaboral { get { return _JornadaLaboral; } set { SetProperty(ref _JornadaLaboral, value); } }

        private AsyncObservableCollection<EvvaRex_Tags> _Ocupaciones;
        public AsyncObservableCollection<EvvaRex_Tags> Ocupaciones { get { return _Ocupaciones; } set { SetProperty(ref _Ocupaciones, value); } }

        private AsyncObservableCollection<EvvaRex_Tags> _Roles;
        public AsyncObservableCollection<EvvaRex_Tags> Roles { get { return _Roles; } set { SetProperty(ref _Roles, value); } }

        private AsyncObservableCollection<EvvaRex_Tags> _SectoresEconomicos;
        public AsyncObservableCollection<EvvaRex_Tags> SectoresEconomicos { get { return _SectoresEconomicos; } set { SetProperty(ref _SectoresEconomicos, value); } }

        private AsyncObservableCollection<EvvaRex_Tags> _NivelesDeIngresos;
        public AsyncObservableCollection<EvvaRex_Tags> NivelesDeIngresos { get { return _NivelesDeIngresos; } set { SetProperty(ref _NivelesDeIngresos, value); } }





        /// <summary>
        /// Person search whose chosen key OnSelectedPersonChanged turns into TerceroSeleccionado.
        /// </summary>
        private IEasySearchParms _BusqTercero;
        public IEasySearchParms BusqTercero { get => _BusqTercero; set => SetProperty(ref _BusqTercero, value); }
        
        
        /// <summary>
        /// Assigning a non-null value raises PropertyChanged, which
        /// RelacionDeTercerosVM_PropertyChanged uses to load that tercero's tags, places and
        /// predio.
        /// </summary>
        private Merlin_Contratos _TerceroSeleccionado;
        public Merlin_Contratos TerceroSeleccionado { get => _TerceroSeleccionado; set => SetProperty(ref _TerceroSeleccionado, value); }
        

        /// <summary>
        /// Search callback for the predio municipality: resolves the chosen key to a location and
        /// copies its StrCodigoGeo to PredioSeleccionado, where Predios_PropertyChanged validates
        /// and saves it once the predio reports the change. Skipped while CargandoTercero because
        /// loading sets this search box itself. Returns true in every case.
        /// </summary>
        private async Task<bool> LugarPredioChangedAsync(SearchResults arg1, object arg2)
        {
            if (arg1 != null && TerceroSeleccionado != null && !CargandoTercero)
            {
                LugarPredio = await Funcs.GetGeoByCode2Async((string)arg1.Key, Context);
                PredioSeleccionado.CodigoGeoPredio = LugarPredio.StrCodigoGeo;
            }
            return true;
        }



        private void _BusqlugarExpedicion_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// Copies the chosen expedition place code onto the tercero. There is no CargandoTercero
        /// check here, but the database write still goes through Tercero_PropertyChanged, which
        /// skips while that flag is set.
        /// </summary>
        private async Task<bool> LugarExpedicionChangedAsync(SearchResults arg1, object arg2)
        {
            
            if (arg1 != null && TerceroSeleccionado != null)
            {
                
                LugarExpedicion = await Funcs.GetGeoByCode2Async((string)arg1.Key, Context);
                TerceroSeleccionado.StrCodigoGeoExpedicionIdentificacion = LugarExpedicion.StrCodigoGeo;
            }
            return true;
        }

        /// <summary>
        /// Looks the birth place up directly in Merlin_Geo_Ubicaciones by StrCodigoGeo and stores
        /// its code on the patient data, where Merlin_Terceros_DatosPaciente_PropertyChanged saves
        /// that single column.
        /// </summary>
        private async Task<bool> LugarNacimientoChangedAsync(SearchResults arg1, object arg2)
        {
            if (arg1 != null && TerceroSeleccionado != null)
            {
                LugarNacimiento = await Context.Select<Merlin_Geo_Ubicaciones>().Where(x=>x.StrCodigoGeo == (string)arg1.Key).FirstOrDefaultAsync();
                TerceroSeleccionado.Merlin_Terceros_DatosPaciente.StrCodigoGeo_LugarNacimiento = LugarNacimiento.StrCodigoGeo;
            }
            return true;
        }



        /// <summary>
        /// Each selected tag below is set by LoadMetaTags with CargandoEtiquetas on. A user change
        /// reaches ProcesarEtiqueta, which stores it as the tercero's only tag in that category.
        /// </summary>
        private EvvaRex_Tags _EstadoCivilSeleccionado;
        public EvvaRex_Tags EstadoCivilSeleccionado { get => _EstadoCivilSeleccionado; set => SetProperty(ref _EstadoCivilSeleccionado, value); }


        private EvvaRex_Tags _GeneroSeleccionado;
        public EvvaRex_Tags GeneroSeleccionado { get => _GeneroSeleccionado; set => SetProperty(ref _GeneroSeleccionado, value); }
        
        private EvvaRex_Tags _EstratoSeleccionado;
        public EvvaRex_Tags EstratoSeleccionado { get => _EstratoSeleccionado; set => SetProperty(ref _EstratoSeleccionado, value); }



        private EvvaRex_Tags _TipoContratoSeleccionado;
        public EvvaRex_Tags TipoContratoSeleccionado { get => _TipoContratoSeleccionado; set => SetProperty(ref _TipoContratoSeleccionado, value); }


        private EvvaRex_Tags _EscolaridadSeleccionada;
        public EvvaRex_Tags EscolaridadSeleccionada { get => _EscolaridadSeleccionada; set => SetProperty(ref _EscolaridadSeleccionada, value); }


        private EvvaRex_Tags _JornadaSeleccionada;
        public EvvaRex_Tags JornadaSeleccionada { get => _JornadaSeleccionada; set => SetProperty(ref _JornadaSeleccionada, value); }


        private EvvaRex_Tags _OcupacionSeleccionada;
        public EvvaRex_Tags OcupacionSeleccionada { get => _OcupacionSeleccionada; set => SetProperty(ref _OcupacionSeleccionada, value); }


        private EvvaRex_Tags _RolSeleccionado;
        public EvvaRex_Tags RolSeleccionado { get => _RolSeleccionado; set => SetProperty(ref _RolSeleccionado, value); }


        private EvvaRex_Tags _SectorEconomicoSeleccionado;
        public EvvaRex_Tags SectorEconomicoSeleccionado { get => _SectorEconomicoSeleccionado; set => SetProperty(ref _SectorEconomicoSeleccionado, value); }

        private EvvaRex_Tags _NivelIngresosSeleccionado;
        public EvvaRex_Tags NivelIngresosSeleccionado { get => _NivelIngresosSeleccionado; set => SetProperty(ref _NivelIngresosSeleccionado, value); }


        /// <summary>
        /// Names of view model properties that ProcesarEtiqueta reacts to; a selection whose name
        /// is not listed is never saved as a tag.
        /// </summary>
        public List<string> PropiedadesEtiquetables { get; set; }


        /// <summary>
        /// Search parameters for the three place pickers; RelacionDeTercerosVM_PropertyChanged sets
        /// SelectedItem on them from the stored codes when a tercero is selected.
        /// </summary>
        private IEasySearchParms _BusqLugarNacimiento;
        public IEasySearchParms BusqLugarNacimiento { get { return _BusqLugarNacimiento; } set { SetProperty(ref _BusqLugarNacimiento, value); } }

        private IEasySearchParms _BusqlugarExpedicion;
        public IEasySearchParms BusqlugarExpedicion { get { return _BusqlugarExpedicion; } set { SetProperty(ref _BusqlugarExpedicion, value); } }

        private IEasySearchParms _BusqLugarPredio;
        public IEasySearchParms BusqLugarPredio { get { return _BusqLugarPredio; } set { SetProperty(ref _BusqLugarPredio, value); } }
        private Merlin_Geo_Ubicaciones _LugarNacimiento;
        public Merlin_Geo_Ubicaciones LugarNacimiento { get { return _LugarNacimiento; } set { SetProperty(ref _LugarNacimiento, value); } }

        private Merlin_Geo_Ubicaciones _LugarExpedicion;
        public Merlin_Geo_Ubicaciones LugarExpedicion { get { return _LugarExpedicion; } set { SetProperty(ref _LugarExpedicion, value); } }


        private Merlin_Geo_Ubicaciones _LugarPredio;
        public Merlin_Geo_Ubicaciones LugarPredio { get { return _LugarPredio; } set { SetProperty(ref _LugarPredio, value); } }
        /// <summary>
        /// Sector search whose selection is handled by OnSelectedSectorChanged; it is filled from
        /// PredioSeleccionado.IdSectorPredio on load.
        /// </summary>
        private IEasySearchParms _BusqSector;
        public IEasySearchParms BusqSector { get { return _BusqSector; } set { SetProperty(ref _BusqSector, value); } }


        private Merlin_Sectores _SectorPredio;
        public Merlin_Sectores SectorPredio { get { return _SectorPredio; } set { SetProperty(ref _SectorPredio, value); } }


        /// <summary>
        /// Entry of Predios whose IdTercero equals the selected tercero's NumIdContrato; the sector
        /// and predio place callbacks write into it.
        /// </summary>
        private EvvaRex_Predios _PredioSeleccionado;
        public EvvaRex_Predios PredioSeleccionado { get { return _PredioSeleccionado; } set { SetProperty(ref _PredioSeleccionado, value); } }


        #endregion

        /// <summary>
        /// Converts the chosen key to an int, for example key "12" gives 12; a cleared selection
        /// (null) resets the id to 0.
        /// </summary>
        private bool OnTagAsistenciaChanged(SearchResults arg1, object arg2)
        {
            IdEtiquetaAsistencia = arg1 != null ? Convert.ToInt32(arg1.Key) : 0;
            return true;
        }

        /// <summary>
        /// Handler for this view model's own PropertyChanged. A non-null TerceroSeleccionado runs
        /// the loading path; every other property name, including TerceroSeleccionado set to null,
        /// goes to ProcesarEtiqueta.
        /// </summary>
        private async void RelacionDeTercerosVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TerceroSeleccionado" && TerceroSeleccionado != null)
            {
                // Set before any search box is filled so that changes made while loading are not
                // saved as edits; cleared again at the end of this block.
                CargandoTercero = true;
                await LoadMetaTags();
                BusqlugarExpedicion.SelectedItem = await SearchFuncs.GetCiudadById(TerceroSeleccionado.StrCodigoGeoExpedicionIdentificacion, Context);
                BusqLugarNacimiento.SelectedItem = await SearchFuncs.GetCiudadById(TerceroSeleccionado.Merlin_Terceros_DatosPaciente.StrCodigoGeo_LugarNacimiento, Context);
                // A tercero without a stored predio got a placeholder in InicializarListas with
                // IdTercero = NumIdContrato, so this match also finds that placeholder.
                PredioSeleccionado = Predios.Where(x => x.IdTercero == TerceroSeleccionado.NumIdContrato).FirstOrDefault();
                BusqSector.SelectedItem = await SearchFuncs.GetZonaSectorById(PredioSeleccionado.IdSectorPredio, Context);
                BusqLugarPredio.SelectedItem = await SearchFuncs.GetCiudadById(PredioSeleccionado.CodigoGeoPredio, Context);
                // The predio location is resolved from the key that was just loaded into the
                // search box, and left null when no municipality was found.
                LugarPredio = BusqLugarPredio.SelectedItem != null
                    ? await Funcs.GetGeoByCode2Async((string)BusqLugarPredio.SelectedItem.Key, Context)
                    : null;
                CargandoTercero = false;
            }
            else
            {
                await ProcesarEtiqueta(e.PropertyName);
            }
        }

        /// <summary>
        /// Names of tercero properties that Tercero_PropertyChanged never writes to the database.
        /// </summary>
        private List<string> PropiedadesExcluidas { get; set; }
        /// <summary>
        /// Saves each tercero change at once by updating only the changed column, for example an
        /// edited name updates just that field, on a cloned connection disposed after the update.
        /// Excluded names and changes made during loading are skipped.
        /// </summary>
        private async void Tercero_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var tercero = sender as Merlin_Contratos;
            if (tercero != null && !PropiedadesExcluidas.Contains(e.PropertyName)  && !CargandoTercero)
            {
                using (var dpCx = Cx.Clone(Context))
                {
                    await dpCx.UpdateAsync(tercero, new List<string>(){e.PropertyName});
                }
            }
        }

        /// <summary>
        /// Same per-column save for patient data. It never writes the link back to the contract,
        /// the key NumIdTercero_DatosPaciente or the Merlin_Geo_Ubicaciones property, and skips
        /// every change made while CargandoTercero is set.
        /// </summary>
        private async void Merlin_Terceros_DatosPaciente_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var paciente = sender as Merlin_Terceros_DatosPaciente;
            if (paciente!=null && e.PropertyName != "Merlin_Contratos_Paciente" && e.PropertyName != "NumIdTercero_DatosPaciente" && !CargandoTercero )
            {
                if (e.PropertyName != "Merlin_Geo_Ubicaciones")
                {
                    using (var dpCx = Cx.Clone(Context))
                    {
                        await dpCx.UpdateAsync(paciente, new List<string>() { e.PropertyName });
                    }
                }
            }

        }

        /// <summary>
        /// Converts the key to decimal and selects the tercero in Terceros with that NumIdContrato,
        /// or null if none matches. A cleared search (null) leaves the current selection unchanged.
        /// </summary>
        private bool OnSelectedPersonChanged(SearchResults arg1, object arg2)
        {
            if (arg1 != null)
            {
                TerceroSeleccionado = Terceros.Where(x => x.NumIdContrato == Convert.ToDecimal(arg1.Key)).FirstOrDefault();
            }
            return true;
        }

        /// <summary>
        /// Guard for Predios_PropertyChanged: while a predio is being checked or saved, further
        /// predio changes are ignored, including those the handler makes itself, such as setting
        /// IdPredio after an insert.
        /// </summary>
        public bool GuardandoPredio { get; set; }

        /// <summary>
        /// Validates the changed predio and saves it only when it is complete; otherwise it fills
        /// EstadoValidar with one message per missing value.
        /// </summary>
        private async void Predios_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!GuardandoPredio)
            {
                GuardandoPredio = true;
                var p = sender as EvvaRex_Predios;
                if (p!=null)
                {
                    // EstadoValidar is created on first use and cleaned each time, so only the
                    // messages from this check remain.
                    if (p.EstadoValidar == null) p.EstadoValidar = new EstadoProceso();
                    p.EstadoValidar.Clean();
                    // All five conditions are needed for a save: a sector, a municipality code, a
                    // productive animal count above 0, an extension above 0 and a name. For
                    // example, an extension of 0 skips the save and adds the extension message.
                    if (p.IdSectorPredio != 0 && p.CodigoGeoPredio!=null && p.CantidadAnimalesProductiva >0 && p.ExtensionPredio >0 && !String.IsNullOrEmpty(p.Nombre))
                    {
                        using (var dpCx = Cx.Clone(Context))
                        {
                            // IdPredio 0 marks a predio not yet stored: its first complete state
                            // is inserted and the returned key kept, and later changes update only
                            // the changed column.
                            if (p.IdPredio == 0)
                                p.IdPredio = Convert.ToDecimal(await dpCx.InsertAsync<EvvaRex_Predios>(p));
                            else
                                await dpCx.UpdateAsync(p, new List<string>() { e.PropertyName });

                           
                        }
                    }
                    else
                    {
                        // Each missing value adds its own message, so several can show at once. A
                        // negative count or extension fails the check above but matches none of
                        // these conditions, so it adds no message.
                        if (p.IdSectorPredio == 0) p.EstadoValidar.AddInconsistencia("","No has seleccionado el sector del predio");
                        if (String.IsNullOrEmpty(p.CodigoGeoPredio)) p.EstadoValidar.AddInconsistencia("", "Falta el municipio del predio");
                        if (p.CantidadAnimalesProductiva ==0) p.EstadoValidar.AddInconsistencia("", "No has indicado la cantidad de animales productiva");
                        if (p.ExtensionPredio ==0 ) p.EstadoValidar.AddInconsistencia("", "La extensión del predio es requerida");
                        if (String.IsNullOrEmpty(p.Nombre)) p.EstadoValidar.AddInconsistencia("", "No has ingresado el nombre del predio");

                    }
                }

                GuardandoPredio = false;
            }
         
        }

        /// <summary>
        /// Loads the chosen sector on a cloned connection and copies its NumIdSector to
        /// PredioSeleccionado, which then goes through the predio validation and save.
        /// </summary>
        private async Task<bool> OnSelectedSectorChanged(SearchResults arg1, object arg2)
        {
            if (arg1 != null)
            {
                using (var dpCx = Cx.Clone(Context))
                {
                    var idSector = Convert.ToDecimal(arg1.Key);

                    this.SectorPredio = await dpCx.Select<Merlin_Sectores>()
                        .Where(x => x.NumIdSector == (decimal)idSector).FirstOrDefaultAsync();

                    PredioSeleccionado.IdSectorPredio = this.SectorPredio.NumIdSector;
                }
            }
            return true;
        }
        #region Mensajeria
        /// <summary>
        /// Reloads everything only for a Recargar message whose Message equals this instance's
        /// MyGuid; Ocupado stays true for the whole reload.
        /// </summary>
        public override async void ListenedAsync(GenericMessage msg)
        {
            if (msg.MessageType == MessageType.Recargar && msg.Message == MyGuid)
            {
                Ocupado = true;
                await InicializarListas();
                Ocupado = false;
            }
        }
        #endregion
        #region Ayudas de carga
        /// <summary>
        /// One predio per tercero, added in the same order as Terceros; placeholders that have not
        /// yet been saved have IdPredio 0.
        /// </summary>
        private List<EvvaRex_Predios> _Predios;
        public List<EvvaRex_Predios> Predios
        {
            get { return _Predios; }
            set { SetProperty(ref _Predios, value); }
        }

        
        /// <summary>
        /// Fills the ten tag lookup lists on one cloned connection, then loads Terceros and
        /// prepares each one: it attaches handlers, creates missing patient data and picks or
        /// creates its predio, reporting progress per tercero.
        /// </summary>
        private async Task InicializarListas()
        {
            using (var dpCx = Cx.Clone(Context))
            {
                // Predios is replaced first, so a reload does not keep the predios of an earlier
                // load.
                Predios = new List<EvvaRex_Predios>();
                
                Progreso.IniciarProgreso(10, 3, "");
                // CargandoTercero stays true through the whole load so that the handlers attached
                // below, and the patient data assigned to new rows, do not trigger saves.
                CargandoTercero = true;
                Ocupado = true;
                this.EstadoCivil = new AsyncObservableCollection<EvvaRex_Tags>(await Funcs.TagsByMetaTagAsync(MetaTagsEnum.EstadoCivil, dpCx));
                this.Genero = new AsyncObservableCollection<EvvaRex_Tags>(await Funcs.TagsByMetaTagAsync(MetaTagsEnum.GeneroPaciente, dpCx));
                this.Estrato = new AsyncObservableCollection<EvvaRex_Tags>(await Funcs.TagsByMetaTagAsync(MetaTagsEnum.Estrato, dpCx));
                this.TiposContrato = new AsyncObservableCollection<EvvaRex_Tags>(await Funcs.TagsByMetaTagAsync(MetaTagsEnum.TipoContrato, dpCx));
                this.Escolaridad= new AsyncObservableCollection<EvvaRex_Tags>(await Funcs.TagsByMetaTagAsync(MetaTagsEnum.Escolaridad, dpCx));
                this.JornadaLaboral = new AsyncObservableCollection<EvvaRex_Tags>(await Funcs.TagsByMetaTagAsync(MetaTagsEnum.JornadaLaboral, dpCx));
                this.Ocupaciones = new AsyncObservableCollection<EvvaRex_Tags>(await Funcs.TagsByMetaTagAsync(MetaTagsEnum.Ocupacion, dpCx));
                this.Roles = new AsyncObservableCollection<EvvaRex_Tags>(await Funcs.TagsByMetaTagAsync(MetaTagsEnum.RolUsuario, dpCx));
                this.SectoresEconomicos = new AsyncObservableCollection<EvvaRex_Tags>(await Funcs.TagsByMetaTagAsync(MetaTagsEnum.Sector, dpCx));
                this.NivelesDeIngresos= new AsyncObservableCollection<EvvaRex_Tags>(await Funcs.TagsByMetaTagAsync(MetaTagsEnum.NivelIngresos, dpCx));
            }
            // Terceros is loaded on the shared Context after the cloned connection used for the
            // tags has been disposed.
            this.Terceros = new AsyncObservableCollection<Merlin_Contratos>(await TerceroFuncs.GetRelacionTerceros(Context));
            // Progress restarts with the number of terceros as its total; the counter below
            // reports each one by its StrNombreUsuario.
            Progreso.IniciarProgreso(Terceros.Count);
            var tercerosProcesados = 0;
            foreach (var tercero in Terceros)
            {
                

                tercerosProcesados ++;
                tercero.PropertyChanged += Tercero_PropertyChanged;
                
                // A tercero with no patient data gets a new row keyed by its NumIdContrato,
                // inserted right away, so later per-column updates have a row to change.
                if (tercero.Merlin_Terceros_DatosPaciente == null)
                {
                    using (var dpCx = Cx.Clone(Context))
                    {
                        tercero.Merlin_Terceros_DatosPaciente = new Merlin_Terceros_DatosPaciente()
                            { NumIdTercero_DatosPaciente = tercero.NumIdContrato };
                        await dpCx.InsertAsync(tercero.Merlin_Terceros_DatosPaciente);
                    }
                }

                EvvaRex_Predios predio;
                // Only the first stored predio is used. A tercero with none gets an unsaved
                // placeholder that Predios_PropertyChanged inserts once all its required values
                // are filled.
                if (tercero.EvvaRex_Predios.Count() == 0)
                {
                    predio = new EvvaRex_Predios() { IdTercero = tercero.NumIdContrato };
                }
                else
                {
                    predio = tercero.EvvaRex_Predios.FirstOrDefault();
                }
                Predios.Add(predio);
                predio.PropertyChanged += Predios_PropertyChanged;
                
                // Attached after any new patient data is created, so the handler is on the object
                // the tercero actually holds.
                tercero.Merlin_Terceros_DatosPaciente.PropertyChanged += Merlin_Terceros_DatosPaciente_PropertyChanged;

                Progreso.ActualizarProgreso(tercerosProcesados, tercero.StrNombreUsuario);
            }

            // Flags are cleared only after every tercero is prepared; from here on, edits are
            // saved.
            CargandoTercero = false;
            Ocupado = false;
            Progreso.FinalizarProgreso();
        }

        /// <summary>
        /// For each of ten categories, takes the first tag the selected tercero has for that meta
        /// tag and finds the entry with the same IdTag in the matching lookup list. The selection
        /// is null when the tercero has no such tag or the id is not in the list. CargandoEtiquetas
        /// is on throughout, so these assignments do not reach AgregarEtiqueta, and a call made
        /// while it is already set returns without loading.
        /// </summary>
        private async Task LoadMetaTags()
        {
            if (!CargandoEtiquetas)
            {
                using (var dpCx = Cx.Default())
                {
                    CargandoEtiquetas = true;
                    var eti = (await TerceroSeleccionado.MetaTags(MetaTagsEnum.EstadoCivil, dpCx)).FirstOrDefault();
                    EstadoCivilSeleccionado = eti == null ? null : this.EstadoCivil.Where(x => x.IdTag == eti.IdTag).FirstOrDefault();


                    eti = (await TerceroSeleccionado.MetaTags(MetaTagsEnum.GeneroPaciente, dpCx)).FirstOrDefault();
                    GeneroSeleccionado = eti == null ? null : this.Genero.Where(x => x.IdTag == eti.IdTag).FirstOrDefault();

                    eti = (await TerceroSeleccionado.MetaTags(MetaTagsEnum.Estrato, dpCx)).FirstOrDefault();
                    EstratoSeleccionado = eti == null ? null : this.Estrato.Where(x => x.IdTag == eti.IdTag).FirstOrDefault();

                    eti = (await TerceroSeleccionado.MetaTags(MetaTagsEnum.TipoContrato, dpCx)).FirstOrDefault();
                    TipoContratoSeleccionado = eti == null ? null : this.TiposContrato.Where(x => x.IdTag == eti.IdTag).FirstOrDefault();


                    eti = (await TerceroSeleccionado.MetaTags(MetaTagsEnum.Escolaridad, dpCx)).FirstOrDefault();
                    EscolaridadSeleccionada = eti == null ? null : this.Escolaridad.Where(x => x.IdTag == eti.IdTag).FirstOrDefault();


                    eti = (await TerceroSeleccionado.MetaTags(MetaTagsEnum.JornadaLaboral, dpCx)).FirstOrDefault();
                    JornadaSeleccionada = eti == null ? null : this.JornadaLaboral.Where(x => x.IdTag == eti.IdTag).FirstOrDefault();


                    eti = (await TerceroSeleccionado.MetaTags(MetaTagsEnum.Ocupacion, dpCx)).FirstOrDefault();
                    OcupacionSeleccionada = eti == null ? null : this.Ocupaciones.Where(x => x.IdTag == eti.IdTag).FirstOrDefault();


                    eti = (await TerceroSeleccionado.MetaTags(MetaTagsEnum.RolUsuario, dpCx)).FirstOrDefault();
                    RolSeleccionado = eti == null ? null : this.Roles.Where(x => x.IdTag == eti.IdTag).FirstOrDefault();


                    eti = (await TerceroSeleccionado.MetaTags(MetaTagsEnum.NivelIngresos, dpCx)).FirstOrDefault();
                    NivelIngresosSeleccionado = eti == null ? null : this.NivelesDeIngresos.Where(x => x.IdTag == eti.IdTag).FirstOrDefault();


                    eti = (await TerceroSeleccionado.MetaTags(MetaTagsEnum.Sector, dpCx)).FirstOrDefault();
                    SectorEconomicoSeleccionado = eti == null ? null : this.SectoresEconomicos.Where(x => x.IdTag == eti.IdTag).FirstOrDefault();

                    CargandoEtiquetas = false;

                }
                
            }
            
        }



        /// <summary>
        /// Replaces the tercero's tag for one category. The delete statement first removes the
        /// entity's tags that EvvaRex_TagsXTag links to the meta id, then the new tag is linked, so
        /// each category keeps at most the one tag added here. The delete uses TerceroSeleccionado,
        /// which every caller in ProcesarEtiqueta also passes as tercero.
        /// </summary>
        public async Task AgregarEtiqueta(Merlin_Contratos tercero, int idtag, MetaTagsEnum meta)
        {
            using (var dpCx = Cx.Default())
            {
                await dpCx.ExecuteAsync(
                    "Delete from EvvaRex_TagsXTercero where IdEntidad = @IdEntidad and IdTag in (select IdMetaTag from EvvaRex_TagsXTag where IdTag = @IdMetaTag)",
                    new { IdEntidad = TerceroSeleccionado.NumIdContrato, IdMetaTag = (int)meta });
                // AddNew creates the link for idtag, the full tag record is attached to it, and
                // SetTag applies it on the same connection before it is disposed.
                var eti = await tercero.AddNew(idtag, dpCx);
                eti.EvvaRex_Tags = await TagFuncs.GetTagByIdAsync(idtag, dpCx);

                await tercero.SetTag(dpCx, eti);
            }
        }

        public bool CargandoEtiquetas { get; set; }
        /// <summary>
        /// Saves a changed tag selection through AgregarEtiqueta. It needs a listed property name,
        /// a selected tercero, no tag load or save already running, and a non-null value read by
        /// reflection, so clearing a selection removes nothing.
        /// </summary>
        private async Task ProcesarEtiqueta(string propertyName)
        {
            if (this.PropiedadesEtiquetables.Contains(propertyName) && TerceroSeleccionado != null && !CargandoEtiquetas
                && GetType().GetProperty(propertyName)?.GetValue(this) != null)
            {
                
                // Held on during the save so that property changes raised while it runs are not
                // processed again; cleared after the switch.
                CargandoEtiquetas = true;
                switch (propertyName)
                {

                    case "EstadoCivilSeleccionado":
                        // A cleared selection is skipped before the switch, so the value
                        // here is never null.
                        await AgregarEtiqueta(TerceroSeleccionado, EstadoCivilSeleccionado.IdTag,
                            MetaTagsEnum.EstadoCivil);
                        break;
                    case "GeneroSeleccionado":
                        await AgregarEtiqueta(TerceroSeleccionado, GeneroSeleccionado.IdTag,
                            MetaTagsEnum.GeneroPaciente);
                        break;
                    case "EstratoSeleccionado":
                        await AgregarEtiqueta(TerceroSeleccionado, EstratoSeleccionado.IdTag,
                            MetaTagsEnum.Estrato);

                        break;

                    case "TipoContratoSeleccionado":
                        await AgregarEtiqueta(TerceroSeleccionado, TipoContratoSeleccionado.IdTag,
                            MetaTagsEnum.TipoContrato);

                        break;
                    case "EscolaridadSeleccionada":
                        await AgregarEtiqueta(TerceroSeleccionado, EscolaridadSeleccionada.IdTag,
                            MetaTagsEnum.Escolaridad);

                        break;
                    case "JornadaSeleccionada":
                        await AgregarEtiqueta(TerceroSeleccionado, JornadaSeleccionada.IdTag,
                            MetaTagsEnum.JornadaLaboral);

                        break;
                    case "OcupacionSeleccionada":
                        await AgregarEtiqueta(TerceroSeleccionado, OcupacionSeleccionada.IdTag,
                            MetaTagsEnum.Ocupacion);

                        break;
                    case "RolSeleccionado":
                        await AgregarEtiqueta(TerceroSeleccionado, RolSeleccionado.IdTag,
                            MetaTagsEnum.RolUsuario);

                        break;
                    case "SectorEconomicoSeleccionado":
                        await AgregarEtiqueta(TerceroSeleccionado, SectorEconomicoSeleccionado.IdTag,
                            MetaTagsEnum.Sector);

                        break;
                    case "NivelIngresosSeleccionado":
                        await AgregarEtiqueta(TerceroSeleccionado, NivelIngresosSeleccionado.IdTag,
                            MetaTagsEnum.NivelIngresos);

                        break;


                }

                CargandoEtiquetas = false;
            }
        }

        #endregion
        #region Implementación Comandos
        /// <summary>
        /// Creates the three commands; each CanExecute method returns true, so they are always
        /// enabled.
        /// </summary>
        public override void DelegateCommands()
        {
            base.DelegateCommands();
            ExportarCommand = new DelegateCommandBase(ExecuteExportar, CanExecuteExportar);
            ActualizarterceroCommand = new DelegateCommandBase(ExecuteActualizartercero, CanExecuteActualizartercero);
            ImprimirAcuerdoCommand = new DelegateCommandBase(ExecuteImprimirAcuerdo, CanExecuteImprimirAcuerdo);
        }


        public DelegateCommandBase ExportarCommand {get;set;}
        public bool CanExecuteExportar(object p){ return true;}
        public async void ExecuteExportar(object p)
        {
            await GenerarArchivo();
        }

        public DelegateCommandBase ActualizarterceroCommand { get; set; }
        public bool CanExecuteActualizartercero(object p) { return true; }
        /// <summary>
        /// Reloads the selected tercero and its patient data from the database by the kept id. It
        /// holds CargandoTercero on while doing so, so the assignments made during the reload are
        /// not written back.
        /// </summary>
        public async void ExecuteActualizartercero(object p)
        {
            if (this.TerceroSeleccionado!=null)
            {
                CargandoTercero = true;
                var tmpId = this.TerceroSeleccionado.NumIdContrato;
                // Tag selections are loaded from the tercero that is selected before the reload.
                await LoadMetaTags();
                // The reloaded object is a new instance and is not the one stored in Terceros, so
                // the change handlers are attached to it here.
                TerceroSeleccionado = await TerceroFuncs.GetByIdAsync(tmpId, Context);
                TerceroSeleccionado.Merlin_Terceros_DatosPaciente =
                    await TerceroFuncs.GetDatosPacienteByIdAsync(tmpId, Context, true);
                TerceroSeleccionado.PropertyChanged += Tercero_PropertyChanged;
                TerceroSeleccionado.Merlin_Terceros_DatosPaciente.PropertyChanged += Merlin_Terceros_DatosPaciente_PropertyChanged;
                CargandoTercero = false;
            }
        }

        public DelegateCommandBase ImprimirAcuerdoCommand { get; set; }
        public bool CanExecuteImprimirAcuerdo(object p) { return true; }
        public async void ExecuteImprimirAcuerdo(object p)
        {
            // Shows a message box that combines fixed text with the support error description, and
            // does nothing else.
            PlatformObjects.UIPlatform.ShowMessageBox("Sin implementar "+Errors.PregunteASoporte.Descripcion );
        }


        #endregion


        /// <summary>
        /// Builds one TerceroSuperSolidaria per tercero, using the assistance tag id, and writes
        /// the list to a new Excel sheet, then opens the output folder. Nothing happens while
        /// Terceros is null.
        /// </summary>
        private async Task GenerarArchivo()
        {
            
            if (this.Terceros != null)
            {
                using (var dpCx = Cx.Default())
                {
                                      Progreso.IniciarProgreso(Terceros.Count);
                    List<TerceroSuperSolidaria> tercSuper = new List<TerceroSuperSolidaria>();
                    foreach (var tercero in Terceros)
                    {
                        // Progress is advanced before each tercero's data is loaded, so the count
                        // includes the one in progress.
                        Progreso.NumeroTareasProcesadas++;
                        TerceroSuperSolidaria newTer = new TerceroSuperSolidaria();
                        await newTer.Load(tercero, IdEtiquetaAsistencia, dpCx);
                        tercSuper.Add(newTer);

                    }
                    FileGenerator engine = new FileGenerator();
                    // The first configuration returned supplies both the engine settings and the
                    // folder where the sheet is created.
                    var configs = await engine.BuildConfig(9);
                    engine.Configuration = configs.FirstOrDefault();
                    var document =  FileHelper.CreateExcelSheetPath("Supersolidaria", configs.FirstOrDefault().Folder, "SSTerceros");


                    await engine.EntityToExcel(tercSuper, document, false);
                    FileHelper.OpenFolder();
                }
                    
                }
                
            }













    }
}

/*
 * Loads the sedes and the treasury cash boxes, then keeps each one saved to the database as its
 * properties and module parameters change. It also offers commands to delete a sede and to pick
 * its logo. The constructor sets up the municipality search, the view model's change handler and
 * the commands. Init must run next: it fills Sedes and Cajas and attaches the per-sede handlers.
 * Selecting a sede reloads its module parameters, its cash box and its municipality, while the
 * Procesando flag drops property changes raised during that reload. An existing sede (Id > 0) is
 * reread and overwritten on each edit; a new one is inserted once description, address and phone
 * are filled in.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.BussinessObjects.Tesoreria;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Administrativo.BO.Sedes
{
	public class SedesVM : BaseModel
	{
		public SedesVM()
		{
			// This shared context serves the municipality lookup and the saves made in
			// Modulo_PropertyChanged; the other operations open their own Cx.Default() contexts.
			Context = Cx.Default();
			BusqMunicipio = SearchFuncs.GetSearchCiudadParms(Context, null, MunicipioEncontradoAsync);
			this.PropertyChanged += SedesVM_PropertyChanged;
			DelegateCommands();
		}

		/// <summary>
		/// Finds the location whose StrCodigoGeo equals the search key and copies it onto
		/// SedeSeleccionada, so a sede must be selected when the search completes; a null result
		/// changes nothing, and the method always returns true.
		/// </summary>
		private async Task<bool> MunicipioEncontradoAsync(SearchResults arg1, object arg2)
		{
			if (arg1 != null)
			{
				var ubi = await Context.Select<Merlin_Geo_Ubicaciones>().Where(x => x.StrCodigoGeo == (string)arg1.Key).FirstOrDefaultAsync();
				SedeSeleccionada.CodigoGeo = ubi.StrCodigoGeo;
			}
			return true;
		}

		Merlin_Geo_Ubicaciones _MunicipioSeleccionado;
		public Merlin_Geo_Ubicaciones MunicipioSeleccionado
		{
			get { return _MunicipioSeleccionado; }
			set { SetProperty(ref _MunicipioSeleccionado, value); }
		}

		DapperContext Context { get; set; }

		AsyncObservableCollection<EvvaRex_Sedes> _Sedes;
		public AsyncObservableCollection<EvvaRex_Sedes> Sedes
		{
			get { return _Sedes; }
			set { SetProperty(ref _Sedes, value); }
		}

		EvvaRex_Sedes _SedeSeleccionada;
		public EvvaRex_Sedes SedeSeleccionada
		{
			get { return _SedeSeleccionada; }
			set
			{
				SetProperty(ref _SedeSeleccionada, value);
			}
		}

		EvvaRex_Sedes_Parametros_x_Modulo _ParametroSeleccionado;

		public EvvaRex_Sedes_Parametros_x_Modulo ParametroSeleccionado
		{
			get { return _ParametroSeleccionado; }
			set { SetProperty(ref _ParametroSeleccionado, value); }
		}

		AsyncObservableCollection<Merlin_cajas> _Cajas;
		public AsyncObservableCollection<Merlin_cajas> Cajas
		{
			get { return _Cajas; }
			set { SetProperty(ref _Cajas, value); }
		}

		Merlin_cajas _CajaSeleccionada;
		public Merlin_cajas CajaSeleccionada
		{
			get { return _CajaSeleccionada; }
			set { SetProperty(ref _CajaSeleccionada, value); }
		}

		IEasySearchParms _BusqMunicipio;
		public IEasySearchParms BusqMunicipio
		{
			get { return _BusqMunicipio; }
			set { SetProperty(ref _BusqMunicipio, value); }
		}

		/// <summary>
		/// Cajas is loaded before any sede can be selected, because the selection handler looks up
		/// CajaSeleccionada in it.
		/// </summary>
		public async Task Init()
		{
			Sedes = new AsyncObservableCollection<EvvaRex_Sedes>(await Funcs.GetAllSedesAsync(Cx.Default()));

			Cajas = new AsyncObservableCollection<Merlin_cajas>(await TesoreriaFuncs.Caja.GetCajasbancosAsync(TipoCajaTesoreria.Tesoreria, Cx.Default()));

			// CollectionChanged covers only sedes added later; the loop below wires the sedes
			// already loaded.
			Sedes.CollectionChanged += Sedes_CollectionChanged;
			foreach (var sede in Sedes)
			{
				sede.PropertyChanged += Sede_PropertyChanged;
				// Assigning QuickSearchParms after subscribing raises no save, because
				// Sede_PropertyChanged skips that property name.
				sede.QuickSearchParms = SearchFuncs.GetSearchArchivosParms(FileType.ImageRead, Cx.Default(), null, null, ArchivoEncontrado, sede);
				// Preloads the stored logo file so the search already shows the current logo.
				sede.QuickSearchParms.SelectedItem = await SearchFuncs.GetFileById(sede.IdArchivoLogoSede, (DapperContext)sede.QuickSearchParms.Context);
				SupervisarCambiosParametrosModulo(sede);
			}
		}

		/// <summary>
		/// Runs again whenever a selection replaces the parameter collection, so the newly loaded
		/// parameter objects are also watched.
		/// </summary>
		private void SupervisarCambiosParametrosModulo(EvvaRex_Sedes sede)
		{
			foreach (var p in sede.EvvaRex_Sedes_Parametros_x_Modulo)
			{
				p.PropertyChanged += Modulo_PropertyChanged;
			}
		}

		/// <summary>
		/// Only IntIdDocumento changes are saved: a row is inserted if none exists for this sede
		/// and module, otherwise only that column is updated; the linked document type is then
		/// refreshed from the cache.
		/// </summary>
		private async void Modulo_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var p = sender as EvvaRex_Sedes_Parametros_x_Modulo;
			if (p != null)
			{
				if (e.PropertyName == nameof(p.IntIdDocumento))
				{
					var existe = await Funcs.GetParametroModuloAsync(p.IdSede, p.IntIdmodulo, Context);
					if (existe == null)
						await Context.InsertAsync(p);
					else
						await Context.UpdateAsync(p, x => new { x.IntIdDocumento });

					p.Merlin_TiposDocumentos = await Cache.GetAsync<Merlin_TiposDocumentos>(p.IntIdDocumento, Context);
				}
			}
		}

		public bool Procesando { get; set; }

		/// <summary>
		/// Procesando is cleared only after every await below, so any view-model property change
		/// raised meanwhile is ignored, including the CajaSeleccionada assignment made here.
		/// </summary>
		private async void SedesVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (Procesando == false)
			{
				Procesando = true;
				if (e.PropertyName == nameof(SedeSeleccionada) && SedeSeleccionada != null)
				{
					// Replacing this collection does not trigger a save, because
					// Sede_PropertyChanged skips this property name.
					SedeSeleccionada.EvvaRex_Sedes_Parametros_x_Modulo =
						new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Sedes_Parametros_x_Modulo>(
							await Funcs.GetParametrosModuloAsync(SedeSeleccionada.Id, populate: true, Cx.Default()));
					SupervisarCambiosParametrosModulo(SedeSeleccionada);
					// Yields null when no cash box has the sede's CajaDeLaSede id.
					CajaSeleccionada = Cajas.Where(x => x.IntIdCaja == SedeSeleccionada.CajaDeLaSede).FirstOrDefault();
					MunicipioSeleccionado = await Funcs.GetGeoByCode2Async(SedeSeleccionada.CodigoGeo, Cx.Default());
					ParametroSeleccionado = null;
				}
				// A cash box picked by the user writes its id into the sede.
				if (e.PropertyName == nameof(CajaSeleccionada) && SedeSeleccionada != null && CajaSeleccionada != null)
				{
					SedeSeleccionada.CajaDeLaSede = CajaSeleccionada.IntIdCaja;
				}
				Procesando = false;
			}
		}

		/// <summary>
		/// Sedes added later get the save handler and a logo search, but no logo preload; their
		/// module parameters are watched once the sede is selected.
		/// </summary>
		private void Sedes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
				foreach (var item in e.NewItems)
				{
					var sede = item as EvvaRex_Sedes;
					if (sede != null)
					{
						sede.PropertyChanged += Sede_PropertyChanged;
						sede.QuickSearchParms = SearchFuncs.GetSearchArchivosParms(FileType.ImageRead, Cx.Default(), null, null, ArchivoEncontrado, sede);
					}
				}
		}

		private async Task<bool> ArchivoEncontrado(object arg1, SearchResults arg2, object arg3)
		{
			return true;
		}

		/// <summary>
		/// Every property change saves, apart from the search parameters and the parameter
		/// collection.
		/// </summary>
		private async void Sede_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var sede = sender as EvvaRex_Sedes;
			if (sede != null)
				if (e.PropertyName != nameof(sede.QuickSearchParms) && e.PropertyName != nameof(sede.EvvaRex_Sedes_Parametros_x_Modulo))
					using (var dpCx = Cx.Default())
					{
						// Example: editing Telefono on sede 5 rereads row 5, copies the listed
						// fields onto it and writes the whole row back.
						if (sede.Id > 0)
						{
							var tmpSede = await Funcs.GetSedeAsync(sede.Id, dpCx);
							if (tmpSede != null)
							{
								tmpSede.Descripcion = sede.Descripcion;
								tmpSede.Direccion = sede.Direccion;
								tmpSede.Telefono = sede.Telefono;
								tmpSede.UsuarioSupervisor = sede.UsuarioSupervisor;
								tmpSede.IdArchivoLogoSede = sede.IdArchivoLogoSede?.Trim();
								tmpSede.SedeActiva = sede.SedeActiva;
								tmpSede.CajaDeLaSede = sede.CajaDeLaSede;
								tmpSede.PostalZone = sede.PostalZone;
								tmpSede.RegistroMercantil = sede.RegistroMercantil;
								tmpSede.CodigoGeo = sede.CodigoGeo;
								// Agregamos el color a la sede
								tmpSede.MyColor = sede.MyColor;
								await dpCx.UpdateAsync(tmpSede);
							}
						}
						else
						{
							// A new sede is ignored until these three texts are non-blank. It is
							// then inserted inactive, and without postal zone, mercantile
							// registry, geo code or color.
							if (!string.IsNullOrWhiteSpace(sede.Descripcion) &&
								!string.IsNullOrWhiteSpace(sede.Direccion) &&
								!string.IsNullOrWhiteSpace(sede.Telefono))
							{
								var tmpSede = new EvvaRex_Sedes()
								{
									Id = await Funcs.GetNewId(Cx.Default()),
									Descripcion = sede.Descripcion,
									Direccion = sede.Direccion,
									Telefono = sede.Telefono,
									UsuarioSupervisor = sede.UsuarioSupervisor,
									IdArchivoLogoSede = sede.IdArchivoLogoSede,
									SedeActiva = false,
									CajaDeLaSede = sede.CajaDeLaSede,
								};
								await dpCx.InsertAsync(tmpSede);
								// With Id now above zero, later edits take the update branch and
								// save the fields the insert left out.
								sede.Id = tmpSede.Id;
								sede.SedeActiva = false;
							}
						}
					}
		}

		/// <summary>
		/// Stores the chosen document type for ParametroSeleccionado, inserting a new row or
		/// updating only IntIdDocumento, and uses SedeSeleccionada for the sede id.
		/// </summary>
		private async void BusqTipoDoc_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
		{
			var f = e.SelectedItem as Merlin_TiposDocumentos;
			if (f != null)
			{
				if (ParametroSeleccionado != null)
					using (var dpCx = Cx.Default())
					{
						var parm = await Funcs.GetParametroModuloAsync(SedeSeleccionada.Id, ParametroSeleccionado.IntIdmodulo, dpCx);
						if (parm == null)
						{
							var tmpParm = new EvvaRex_Sedes_Parametros_x_Modulo()
							{
								IdSede = SedeSeleccionada.Id,
								IntIdmodulo = ParametroSeleccionado.IntIdmodulo,
								IntIdDocumento = f.IntIdDocumento,
								IntIdEmpresa = f.IntIdEmpresa,
							};
							await dpCx.InsertAsync(tmpParm);
						}
						else
						{
							parm.IntIdDocumento = f.IntIdDocumento;
							await dpCx.UpdateAsync(parm, x => x.IntIdDocumento);
						}
						ParametroSeleccionado.Merlin_TiposDocumentos = f;
					}
			}
		}

		/// <summary>
		/// The constructor calls this, so both commands exist before any binding uses them.
		/// </summary>
		public void DelegateCommands()
		{
			DeleteCommand = new DelegateCommandBase(ExecuteDelete, CanExecuteDelete);
			GetLogoCommand = new DelegateCommandBase(ExecuteGetLogo, CanExecuteGetLogo);
		}

		public DelegateCommandBase DeleteCommand { get; set; }
		public bool CanExecuteDelete(object p)
		{
			return true;
		}
		/// <summary>
		/// Module parameters are deleted before the sede row. The sede leaves Sedes only if every
		/// delete succeeds; otherwise the exception is recorded as an inconsistency under the sedes
		/// title.
		/// </summary>
		public async void ExecuteDelete(object p)
		{
			var s = p as EvvaRex_Sedes;
			if (s != null)
				using (var dpCx = Cx.Default())
				{
					var sede = await Funcs.GetSedeAsync(s.Id, dpCx);
					if (sede != null)
					{
						try
						{
							var parms = await Funcs.GetParametrosModuloAsync(s.Id, populate: false, dpCx);
							foreach (var parm in parms)
							{
								await dpCx.DeleteAsync(parm);
							}
							await dpCx.DeleteAsync(sede);
							Sedes.Remove(s);
						}
						catch (Exception ex)
						{
							EstadoValidar.AddInconsistencia(Labels.SEDES_Titulo, "", ex);
						}
					}
				}
		}
		public DelegateCommandBase GetLogoCommand { get; set; }
		public bool CanExecuteGetLogo(object p)
		{
			return true;
		}

		/// <summary>
		/// Stores the id of the image file picked by path; for a saved sede, the sede's change
		/// handler then persists it.
		/// </summary>
		public async void ExecuteGetLogo(object p)
		{
			if (SedeSeleccionada != null)
			{
				SedeSeleccionada.IdArchivoLogoSede = await ArchivoFuncs.GetFileFromPathByType(FileType.ImageRead, Cx.CloneOrDefault(null));
			}
		}
	}
}

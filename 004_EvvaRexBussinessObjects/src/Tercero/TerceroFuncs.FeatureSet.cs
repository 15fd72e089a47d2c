/*
 * Builds the tabbed editing screen for a third-party record of type Merlin_Contratos and decides
 * which tabs it shows. GetFeatureSet creates one FeatureSetBase holding a FeatureBase per tab. It
 * then attaches callbacks: PreInsertAction numbers a new record, PostInsertUpdateAction sets
 * labels after an insert, the search callback loads the chosen record, and Listen follows tree
 * view selections. ControlDeOpcionesTercero sets each tab's visibility from the featured element's
 * flags, the set's IdModo and cached parameters. FeaturedElement is the shared state that these
 * callbacks read or replace.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Dapper;


namespace EvvaRex.BussinessObjects.Tercero
{
	public static partial class TerceroFuncs
	{		
		/// <summary>
		/// Returns a new feature set on every call, so callbacks capture this instance and the
		/// passed context rather than any shared one.
		/// </summary>
		public static IFeatureSet<Merlin_Contratos> GetFeatureSet(DapperContext context)
		{
			
			// The tab order below matters, because the search callback selects Features.First(),
			// which is the general information tab. Every tab except the two patient tabs gets its
			// own cloned context, and only the first is created with Visible set to true.
			var terFeatureset = new FeatureSetBase<Merlin_Contratos>()
			{
				Context = context,
				Name = "Tercero",
				ItemExists = ExisteYo,
				SearchElementParms = SearchFuncs.GetStadardPerson(SearchFuncs.GetSearchPersonParms(context, new RolDelTercero[1], null, null)),				
				FeaturedElement = null,
				FeaturesControl = ControlDeOpcionesTercero,
				Features = new ObservableCollection<IFeature<Merlin_Contratos>>()
				{ 

					 new FeatureBase<Merlin_Contratos>("Tercero")
					 {
						// Every tab is tagged with Organizationpcial except payroll contracts,
						// which use Organizationpcial_Administration, and the health contracts
						// tab, which uses EntidadDeSalud.
						Dna = new DnaElements[] { DnaElements.Organizationpcial },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Sales Man-WF.png",
						Context = Cx.Clone(context),
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Terceros.TerceroInfoGeneral",
						ValidationSet = GetVldSetInfoGeneral(),
						Visible = true,
						FeatureId = Features.TerceroInfoGeneral
					 },

					 new FeatureBase<Merlin_Contratos>("Sucursales / Sedes ")
					 {
						Dna = new DnaElements[] { DnaElements.Organizationpcial },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Industry - 01.png",
						Context = Cx.Clone(context),
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Terceros.TerceroInfoSucursales",
						ValidationSet = GetVldSetInfoGeneral(),
						FeatureId = Features.TercerosBranches
					 },

					 new FeatureBase<Merlin_Contratos>("Contactos")
					 {
						Dna = new DnaElements[] { DnaElements.Organizationpcial },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Contact-WF.png",
						Context = Cx.Clone(context),
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Terceros.TerceroInfoContactos",
						ValidationSet = new List<ValidationItem<Merlin_Contratos>>(),
						FeatureId = Features.TercerosContactos
					 },

					 new FeatureBase<Merlin_Contratos>("Etiquetas ")
					 {
						Dna = new DnaElements[] { DnaElements.Organizationpcial },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Tag-03.png",
						Context = Cx.Clone(context),
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Terceros.TerceroEtiquetas",
						ValidationSet = new List<ValidationItem<Merlin_Contratos>>(),
						FeatureId = Features.TercerosLabels
					 },

					 new FeatureBase<Merlin_Contratos>("Cliente")
					 {
						Dna = new DnaElements[] { DnaElements.Organizationpcial },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/BusinessMan.png",
						Context = Cx.Clone(context),
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Terceros.TerceroInfoCliente",
						ValidationSet = GetVldCliente(),
						FeatureId = Features.TercerosCli,
						OnFeatureSelected = EvtActivarTabCliente
					},

					 new FeatureBase<Merlin_Contratos>("Proveedor")
					{
						Dna = new DnaElements[] { DnaElements.Organizationpcial },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/BusinessMan.png",
						Context = Cx.Clone(context),
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Terceros.TerceroInfoProveedor",
						ValidationSet = GetVldProveedor(),
						FeatureId = Features.TercerosPro,
						OnFeatureSelected = EvtActivarTabProveedor

					 },

					 new FeatureBase<Merlin_Contratos>("Vendedor")
					 {
						Dna = new DnaElements[] { DnaElements.Organizationpcial },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Sales Man-WF.png",
						Context = Cx.Clone(context),
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Terceros.TerceroInfoVendedor",
						ValidationSet = GetVldProveedor(),
						FeatureId = Features.TercerosVnd,
						OnFeatureSelected = EvtActivarTabVendedor
					},

					 new FeatureBase<Merlin_Contratos>("Empleado / Colaborador")
					{
						Dna = new DnaElements[] { DnaElements.Organizationpcial },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Men-Work.png",
						Context = Cx.Clone(context),
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Terceros.TerceroInfoEmpleado",
						ValidationSet = GetVldSetInfoGeneral(),
						FeatureId = Features.TercerosEmpleado
					 },

					 new FeatureBase<Merlin_Contratos>("Contratos de Nómina")
					 {
						Dna = new DnaElements[] { DnaElements.Organizationpcial_Administration },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Agreement-01.png",
						Context = Cx.Clone(context),
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Terceros.TerceroContratosNomina",
						ValidationSet = GetVldSetInfoGeneral(),
						FeatureId = Features.TercerosContratoEmpleado			
					 },

					 new FeatureBase<Merlin_Contratos>("Contratos")
					 {
						Dna = new DnaElements[] { DnaElements.EntidadDeSalud },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Agreement-01.png",
						Context = Cx.Clone(context),
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Terceros.TerceroInfoContratoESP",
						ValidationSet = GetVldSetInfoGeneral(),
						FeatureId = Features.TercerosContrato			
					 },

					 new FeatureBase<Merlin_Contratos>("Licenciamiento")
					 {
						Dna = new DnaElements[] { DnaElements.Organizationpcial },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Certificate.png",
						Context = Cx.Clone(context),
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Terceros.TerceroInfoLicenciamiento",
						ValidationSet = new List<ValidationItem<Merlin_Contratos>>(),
						FeatureId = Features.TercerosLicenciamiento
					 },

					 new FeatureBase<Merlin_Contratos>("Paciente/Usuario")
					 {
						Dna = new DnaElements[] { DnaElements.Organizationpcial },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Calendar Favourite.png",
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Terceros.TerceroInfoPaciente",
						ValidationSet = GetVldCliente(),					
						FeatureId = Features.TercerosPaciente
					 },

					  new FeatureBase<Merlin_Contratos>("Paciente/Veterinario")
					  {
						Dna = new DnaElements[] { DnaElements.Organizationpcial },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Dog-WF.png",
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Terceros.TerceroPacientesVeterinarios",
						ValidationSet = GetVldCliente(),
						FeatureId = Features.TitloTercerosPacientesVet
					  }
				}

			};

			// Runs after the base insert or update, and is what gives new records their labels.
			terFeatureset.PostInsertUpdateAction = EjecutarAlInsertarActualizar;

            // The lambda reads terFeatureset.FeaturedElement when it runs, not when it is built,
            // so it acts on whatever record is loaded at insert time.
            terFeatureset.PreInsertAction = async () => 
			{

				// A NumContratoNumero of 0 means the record has no number yet, so an existing
				// number is never reassigned.
				if (terFeatureset.FeaturedElement.NumContratoNumero == 0)
				{
					// The number is assigned before the insert. NumIdContrato is then queued for
					// refresh so the screen shows the resulting id.
					await AsignarNumeroDeContrato(terFeatureset.FeaturedElement, context);
					terFeatureset.FeaturedElement.AddToRefreshList(nameof(Merlin_Contratos.NumIdContrato));
				}

			};

			// Allows a search by code as well as by the standard person fields.
			terFeatureset.SearchElementParms.AllowSearchByCode = true;
			// Both this callback and the search parameters above were built from the outer
			// context; dpCx is not used.
			terFeatureset.SearchElementParms.AsyncSelectedItemCallBack = async (s, dpCx) =>
			{
				// A null selection returns false and leaves the loaded record as it is.
				if (s is null) return false;

				//Carga la informacion del Tercero
				terFeatureset.LoadingItem = true;
				// s.Key is cast to decimal before the lookup, so a key that cannot be unboxed as
				// decimal throws here, while LoadingItem is still true.
				terFeatureset.FeaturedElement = await GetParentByIdAsync((decimal)s.Key, context);

				//Reinicia la busqueda y actualiza el Filtro
				terFeatureset.SearchElementParms.SelectedItem = new SearchResults();
				// The loaded id is wrapped in asterisks, so NumIdContrato 1234 gives the filter
				// *1234*.
				terFeatureset.SearchElementParms.Filter = $"*{terFeatureset.FeaturedElement.NumIdContrato}*";

				// LoadingItem is cleared before the first tab is selected, which keeps the two
				// steps in that order.
				terFeatureset.LoadingItem = false;
				terFeatureset.SelectedFeature = terFeatureset.Features.First();

				return true;
			};

			// Only SelectedTreeViewItemChanged messages whose value is a Merlin_Contratos replace
			// the featured element; every other message is ignored.
			terFeatureset.Listen = (msg) =>
			{
				if (msg.MessageType == MessageType.SelectedTreeViewItemChanged &&
				msg.Value is Merlin_Contratos TipoElemento)
					terFeatureset.FeaturedElement = TipoElemento;
			};
			// Limits search results to rows with BitParent = 1, so only parent records can be
			// picked and loaded through GetParentByIdAsync.
			terFeatureset.SearchElementParms.WhereAdicional = " BitParent = 1 ";

			// Property changes on the set are routed to FeatureSet_PropertyChanged.
			terFeatureset.PropertyChanged += FeatureSet_PropertyChanged;

			// The set's own GUID becomes its ParentId.
			terFeatureset.ParentId = terFeatureset.MyGuid;

			return terFeatureset;
		}

		/// <summary>
		/// Does nothing unless the item is a Merlin_Contratos. The campo argument is not read.
		/// </summary>
		private static async Task EjecutarAlInsertarActualizar(BaseModel item, string campo, CrudOperation operation, DapperContext context)
		{
			if (item is Merlin_Contratos registro)
			{
				// Updates fall through with no action. On an insert, a record whose NumIdContrato
				// equals NumIdTerceroParent gets AsignarEtiquetasFACE; any other record is treated
				// as a branch.
				if (operation == CrudOperation.Insert)
				{

					//No tiene matriz
					if (registro.NumIdContrato == registro.NumIdTerceroParent)
						await AsignarEtiquetasFACE(registro, true, context);
					else
					{
						// Branch labels are normalized first and then validated, so
						// ValidarEtiquetas sees the normalized set.
						await NormalizarEtiquetasSucursal(registro.NumIdContrato, context);
						await ValidarEtiquetas(registro, context);
					}
				}
			}
		}

		/// <summary>
		/// Used as FeaturesControl to recompute which tabs are shown for the current featured
		/// element.
		/// </summary>
		private static async Task ControlDeOpcionesTercero(IFeatureSet<Merlin_Contratos> featureSet)
		{
			// With no featured element, every tab keeps its current visibility.
			if (featureSet.FeaturedElement is null) return;

			// An id above 0 marks a saved record. For an unsaved one, every tab but general
			// information is hidden.
			var terceroExiste = featureSet.FeaturedElement.NumIdContrato > 0;

			// The general information tab is always shown, so a new record can still be entered.
			await featureSet.SetFeatureVisibleStatus(Features.TerceroInfoGeneral, true);
			// Branches, labels, employee, payroll contracts and health contracts also need IdModo
			// == 0. Client, provider, seller, contacts, licensing and patient tabs ignore IdModo.
			await featureSet.SetFeatureVisibleStatus(Features.TercerosBranches, terceroExiste && featureSet.IdModo == 0);
			await featureSet.SetFeatureVisibleStatus(Features.TercerosEmpleado, terceroExiste && featureSet.IdModo == 0 && featureSet.FeaturedElement.BitEmpleado);
			await featureSet.SetFeatureVisibleStatus(Features.TercerosContratoEmpleado, terceroExiste && featureSet.IdModo == 0 && featureSet.FeaturedElement.BitEmpleado);
			await featureSet.SetFeatureVisibleStatus(Features.TercerosLabels, terceroExiste && featureSet.IdModo == 0);
			// Client, provider and seller tabs follow their matching flag on the record. For
			// example, BitCliente true with BitProveedor false shows Cliente and hides Proveedor.
			await featureSet.SetFeatureVisibleStatus(Features.TercerosCli, terceroExiste && featureSet.FeaturedElement.BitCliente);
			await featureSet.SetFeatureVisibleStatus(Features.TercerosPro, terceroExiste && featureSet.FeaturedElement.BitProveedor);
			await featureSet.SetFeatureVisibleStatus(Features.TercerosVnd, terceroExiste && featureSet.FeaturedElement.BitVendedor);
			await featureSet.SetFeatureVisibleStatus(Features.TercerosContactos, terceroExiste);
			// Because && short-circuits, the ESPHabilitado parameter is only fetched for a saved
			// record.
			await featureSet.SetFeatureVisibleStatus(Features.TercerosContrato, terceroExiste &&
				await Cache.GetParmAsync<bool>("ESPHabilitado", featureSet.Context) && featureSet.IdModo == 0);
			// Licensing is shown for a saved record only when the ModoEvvaRex parameter is true.
			await featureSet.SetFeatureVisibleStatus(Features.TercerosLicenciamiento,
				terceroExiste && await Cache.GetParmAsync<bool>("ModoEvvaRex", featureSet.Context));

			// The two patient tabs exclude each other. With BitEntidadSalud true and
			// BitHabilitarVeterinario false, only Paciente/Usuario shows. With both true, only
			// Paciente/Veterinario shows. With BitEntidadSalud false, neither shows.
			await featureSet.SetFeatureVisibleStatus(Features.TercerosPaciente, 
				terceroExiste && await Cache.GetParmAsync<bool>("BitEntidadSalud",
				featureSet.Context) && !await Cache.GetParmAsync<bool>("BitHabilitarVeterinario", featureSet.Context));
			await featureSet.SetFeatureVisibleStatus(Features.TitloTercerosPacientesVet, 
				terceroExiste && await Cache.GetParmAsync<bool>("BitEntidadSalud", featureSet.Context)
				&& await Cache.GetParmAsync<bool>("BitHabilitarVeterinario", featureSet.Context));

		}

	
	}
}

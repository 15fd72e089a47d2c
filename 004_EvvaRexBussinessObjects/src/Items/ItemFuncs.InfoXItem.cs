/*
 * Builds three feature-set descriptors for item-related records: export data per concept, material
 * rows of a production technical sheet, and concept presentations. Each set carries the database
 * context, a search configuration filtered by item type, an existence-check delegate and a single
 * feature. The feature names a UI control and an image asset, and lists validation items. Each
 * validation item pairs a numeric code with a validator method and the member names it covers. The
 * two existence checks shown query the database by key fields and report whether any matching row
 * is stored.
 */
using EvvaRex.BussinessObjects.Options;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Items
{
	public static partial class ItemFuncs
	{
		#region ItemInfoExportacionesXItem

		/// <summary>
		/// Search parameters are restricted to TipoDeItem.Producto, while the other two sets use
		/// ProductoSimple.
		/// </summary>
		public static IFeatureSet<Merlin_ConceptosFacturacion_InfoExportaciones> GetInfoExportacionesXItemFeatureSet(DapperContext context)
        {
			// This blank instance exists only as the receiver for GetMemberNames, which turns the
			// anonymous-type selectors into property names for the validation items.
			Merlin_ConceptosFacturacion_InfoExportaciones def = new Merlin_ConceptosFacturacion_InfoExportaciones();
			// MyGuid here is the entity type name, whereas the other sets use literal GUID
			// strings. FeaturedElement starts null.
			return new FeatureSetBase<Merlin_ConceptosFacturacion_InfoExportaciones>
            {
				MyGuid = "Merlin_ConceptosFacturacion_InfoExportaciones",
				Context = context,
				Name = "Retenciones aplicables al Item",
				ItemExists = InfoExportacionesItemExists,
				SearchElementParms = SearchFuncs.GetSearchItemParms(context, TipoDeItem.Producto, null, null, null),
				FeaturedElement = null,
				Features = new System.Collections.ObjectModel.ObservableCollection<IFeature<Merlin_ConceptosFacturacion_InfoExportaciones>>
				{
					#region Impuestos aplicables al Item
					new FeatureBase<Merlin_ConceptosFacturacion_InfoExportaciones>
					{
						// Both validation items use code 101, and each is tied to one property so
						// the validator is associated with that member.
						FeatureName = "Impuestos aplicables al Item",
						Dna= new DnaElements[] { DnaElements.Conceptos },
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoImpuestos",
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Discount-WF.png",
						ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion_InfoExportaciones>>
						{
							new ValidationItem<Merlin_ConceptosFacturacion_InfoExportaciones>(101, TieneHtsCodigoArancelario, def.GetMemberNames(g => new {g.StrHTSCodigoArancelario}), false),
							new ValidationItem<Merlin_ConceptosFacturacion_InfoExportaciones>(101, TieneCodigoGenerico, def.GetMemberNames(g => new {g.StrCodigoGenerico}), false)
						}
					}
					#endregion
				}
			};
        }

        /// <summary>
        /// Accepts any BaseModel but only recognises export-info records, so a model of any other
        /// type yields false without touching the database.
        /// </summary>
        private static async Task<bool> InfoExportacionesItemExists(BaseModel imp, DapperContext context)
        {
            if (imp is Merlin_ConceptosFacturacion_InfoExportaciones)
            {
                // The using block disposes the object obtained from the context once the query has
                // completed, even if the query throws.
                using (var dpCx = Cx.CloneOrDefault(context))
                {
					// Matches on NumIdConcepto alone, so there is at most one export-info record
					// per concept as far as this check is concerned. For example, a model with
					// NumIdConcepto 42 returns true when any stored row has 42.
					return (await dpCx.Select<Merlin_ConceptosFacturacion_InfoExportaciones>().Where(((Merlin_ConceptosFacturacion_InfoExportaciones)imp).NumIdConcepto, nameof(Merlin_ConceptosFacturacion_InfoExportaciones.NumIdConcepto), FilterType.Equal).QueryAsync<Merlin_ConceptosFacturacion_InfoExportaciones>()).FirstOrDefault() != null;
                }
            }
            else return false;
        }

        #endregion

        #region InfoFichaTecnicaMateriales

        /// <summary>
        /// Unlike the export set, this set declares eight validation items, with codes from 501 to
        /// 507. Several of them share the NumIdConcepto member, so a change to that field involves
        /// more than one validator.
        /// </summary>
        public static IFeatureSet<Merlin_Produccion_FT_Materiales> GetInfoFichaTecnicaXItemFeatureSet(DapperContext context)
        {
			// Serves only as the GetMemberNames receiver. In the selector that casts NumIdConcepto
			// to decimal, the explicit "NumIdConcepto =" is needed because a cast expression has
			// no implicit member name.
			Merlin_Produccion_FT_Materiales def = new Merlin_Produccion_FT_Materiales();
			return new FeatureSetBase<Merlin_Produccion_FT_Materiales>
            {
				MyGuid = "fdff6d92-28d9-4ee5-93f3-ba61947deb47",
				Context = context,
				Name = "Ficha técnica materiales",
				ItemExists = InfoProduccionItemExists,
				SearchElementParms = SearchFuncs.GetSearchItemParms(context, TipoDeItem.ProductoSimple, null, null, null),
				FeaturedElement = null,
				Features = new System.Collections.ObjectModel.ObservableCollection<IFeature<Merlin_Produccion_FT_Materiales>>
				{
					#region Ficha técnica materiales
					new FeatureBase<Merlin_Produccion_FT_Materiales>
					{
						// The two unit-of-measure validators also list IntIdUM and
						// IntIdUmPrincipal, so they are tied to those members as well as to the
						// material concept.
						FeatureName = "Ficha técnica materiales",
						Dna= new DnaElements[] { DnaElements.Conceptos },
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoFichaTecnicaMaterialesControl",
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/ItemLinea.png",
						ValidationSet = new List<ValidationItem<Merlin_Produccion_FT_Materiales>>
						{
							new ValidationItem<Merlin_Produccion_FT_Materiales>(501, ValidarItemPadre, def.GetMemberNames(g => new {g.NumIdConceptoPadre, g.NumIdConcepto}), false),
							new ValidationItem<Merlin_Produccion_FT_Materiales>(502, VerificarMaterialyUnidadDeMedidaDelMaterial, def.GetMemberNames(g => new {NumIdConcepto = (decimal)g.NumIdConcepto}), false),
							new ValidationItem<Merlin_Produccion_FT_Materiales>(503, AsignarUnidadDeMedidaDelMaterial, def.GetMemberNames(g => new {g.NumIdConcepto, g.IntIdUM}), false),
							new ValidationItem<Merlin_Produccion_FT_Materiales>(505, VldUnidadDeMedidaMaterial, def.GetMemberNames(g => new {g.NumIdConcepto, g.IntIdUM}), false),
							new ValidationItem<Merlin_Produccion_FT_Materiales>(504, ValidarCantidadDelMaterial, def.GetMemberNames(g => new {g.NumIdConcepto, g.NumCantidad}), false),
							new ValidationItem<Merlin_Produccion_FT_Materiales>(505, VldCompatibilidadUMProduccion, def.GetMemberNames(g => new {g.NumIdConcepto, g.IntIdUM, g.IntIdUmPrincipal}), false),
							new ValidationItem<Merlin_Produccion_FT_Materiales>(506, VldProductoComoMaterial, def.GetMemberNames(g => new {g.NumIdConceptoPadre, g.NumIdConcepto}), false),
							new ValidationItem<Merlin_Produccion_FT_Materiales>(507, VldComponenteVariable, def.GetMemberNames(g => new {g.BitComponenteVariable, g.CantidadSeleccionableCompVariable, g.IdTagOpcionesCompVariable }), false),
						}
					}
					#endregion
				}
			};
        }

        private static async Task<bool> InfoProduccionItemExists(BaseModel imp, DapperContext context)
        {
            // Other model types return false immediately, mirroring the export check.
            if (imp is Merlin_Produccion_FT_Materiales)
            {
                using (var dpCx = Cx.CloneOrDefault(context))
                {
					// Chains two Where filters, on the parent concept and on the material concept,
					// so the lookup identifies a material line within a specific parent's sheet
					// rather than the material alone.
					return (await dpCx.Select<Merlin_Produccion_FT_Materiales>().Where(((Merlin_Produccion_FT_Materiales)imp).NumIdConceptoPadre, nameof(Merlin_Produccion_FT_Materiales.NumIdConceptoPadre), FilterType.Equal).Where(((Merlin_Produccion_FT_Materiales)imp).NumIdConcepto, nameof(Merlin_Produccion_FT_Materiales.NumIdConcepto), FilterType.Equal).QueryAsync<Merlin_Produccion_FT_Materiales>()).FirstOrDefault() != null;
                }
            }
            else return false;
        }
        #endregion

        #region InfoPresentacionesXItem

        /// <summary>
        /// Reuses the Name, FeatureName, PageControl and image asset of the materials set, so on
        /// screen it is labelled the same way. Only its entity type, GUID, existence check and
        /// validation differ.
        /// </summary>
        public static IFeatureSet<Merlin_Conceptos_Presentaciones> GetInfoPresentacionesXItemFeatureSet(DapperContext context)
        {
			// Used only for GetMemberNames in the single validation item.
			Merlin_Conceptos_Presentaciones def = new Merlin_Conceptos_Presentaciones();
			return new FeatureSetBase<Merlin_Conceptos_Presentaciones>
            {
				MyGuid = "fb1e6ccc-ea0d-45f8-ac36-5cdde073c2c9",
				Context = context,
				Name = "Ficha técnica materiales",
				ItemExists = InfoPresentacionItemExists,
				SearchElementParms = SearchFuncs.GetSearchItemParms(context, TipoDeItem.ProductoSimple, null, null, null),
				FeaturedElement = null,
				Features = new System.Collections.ObjectModel.ObservableCollection<IFeature<Merlin_Conceptos_Presentaciones>>
				{
					#region  Presentaciones simples
					new FeatureBase<Merlin_Conceptos_Presentaciones>
					{
						// ValidarPresentacion (code 601) is tied to four members together: the
						// concept, the presentation concept, the presentation quantity and
						// IntOperacion.
						FeatureName = "Ficha técnica materiales",
						Dna= new DnaElements[] { DnaElements.Conceptos },
						PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoFichaTecnicaMaterialesControl",
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/ItemLinea.png",
						ValidationSet = new List<ValidationItem<Merlin_Conceptos_Presentaciones>>
						{
							new ValidationItem<Merlin_Conceptos_Presentaciones>(601, ValidarPresentacion, def.GetMemberNames(g => new {g.NumIdConcepto, g.NumIdConceptoPresentacion,g.NumCantidadPresentacion, g.IntOperacion}), false),
						}
					}
					#endregion
				}
			};
        }
		#endregion
	}
}

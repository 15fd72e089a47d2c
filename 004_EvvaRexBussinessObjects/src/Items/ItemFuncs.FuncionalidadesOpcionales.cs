/*
 * Builds the validation rules and optional feature descriptors for billing concept items of type
 * Merlin_ConceptosFacturacion. GetBasicItemValidations returns a list of ValidationItem entries.
 * Each entry pairs a numeric code with a check method and the item member names that the check is
 * tied to. Each Get...Feature factory returns a new FeatureBase describing one optional section:
 * its display name, required Dna elements, a control type name, an image resource path, a context
 * derived from the caller's, a feature id and the section's own validation set. Only the prices
 * feature does work at run time, lazily loading cost and price data the first time it is selected
 * for an item.
 */
using System;
using System.Collections.Generic;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        #region Validaciones
        /// <summary>
        /// Builds a new list on every call, so callers can change what they receive without
        /// affecting later calls. Codes run from 101 to 126, and every entry passes false as its
        /// final argument.
        /// </summary>
        public static List<ValidationItem<Merlin_ConceptosFacturacion>> GetBasicItemValidations()
        {
            // One member set shared by the classification rules 109 to 120. Each of those rules is
            // therefore tied to every classification flag and every other-item flag, not just its
            // own flag. A flag added here reaches all twelve rules at once.
            var basicPreciosProperties = _item.GetMemberNames(g => new { g.BitProducido, g.Bit_AF_EsActivoFijo, g.BitInteresCorriente, g.BitInteresPorMora, g.IntTipoEspecialItem, g.BitEsMaterialDeEmpaque, g.BitEsManoDeObra, g.BitEsCostoIndirectoCIF, g.EsTarifaHospedaje, g.BitProrrateable, g.BitConceptoAporteCooperativas, g.ItemDeCuentaEnParticipacion, g.BitEsMaterialDeEmpaqueRetornable, g.BitOtrosItms_DeEgreso, g.BitOtrosItms_DeIngreso, g.BitOtrosItms_Anticipos, g.BitOtrosItms_CapturarBase, g.BitAprovechamientoCartera });

            // These five flags are also part of basicPreciosProperties. Rules 123 to 125 use only
            // this narrower set.
            var otherItemTypes = _item.GetMemberNames(g => new { g.BitOtrosItms_DeEgreso, g.BitOtrosItms_DeIngreso, g.BitOtrosItms_Anticipos, g.BitOtrosItms_CapturarBase, g.BitAprovechamientoCartera });

            // Most entries include NumIdConcepto next to the field they check. ValidarInactivo
            // (108) and ValidarUnidadDeMedida (122) list only their own fields. Rule 121 uses a
            // method on the Impuestos class rather than one from ItemFuncs.
            return new List<ValidationItem<Merlin_ConceptosFacturacion>>
            {
                new ValidationItem<Merlin_ConceptosFacturacion>(101, ItemExiste, _item.GetMemberNames(g => new { g.NumIdConcepto, g.IncluirEnECommerce }), false),
                new ValidationItem<Merlin_ConceptosFacturacion>(102, VerificarImagen, _item.GetMemberNames(g => new { g.NumIdConcepto, g.IncluirEnECommerce, g.ImageSet }), false),
                new ValidationItem<Merlin_ConceptosFacturacion>(103, ValidarCodigo, _item.GetMemberNames(g => new { g.NumIdConcepto, g.StrItemCodigo }), false),
                new ValidationItem<Merlin_ConceptosFacturacion>(104, ValidarDescripcion, 
                    _item.GetMemberNames(g => new { g.NumIdConcepto, g.StrDescripcionConcepto }), false),
                new ValidationItem<Merlin_ConceptosFacturacion>(105, ValidarReferencia, 
                    _item.GetMemberNames(g => new { g.NumIdConcepto, g.StrReferencia }), false),
                new ValidationItem<Merlin_ConceptosFacturacion>(106, ValidarCodigoDeBarras, _item.GetMemberNames(g => new { g.NumIdConcepto, g.StrCodBarras }), false),
                new ValidationItem<Merlin_ConceptosFacturacion>(107, CantidadDecimales, 
                    _item.GetMemberNames(g => new { g.NumIdConcepto, g.IntPlazasDecimales }), false),
                new ValidationItem<Merlin_ConceptosFacturacion>(108, ValidarInactivo, _item.GetMemberNames(g => new { g.Inactivo }), false),
                new ValidationItem<Merlin_ConceptosFacturacion>(109, ClasificarInteresDeMora, basicPreciosProperties, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(110, ClasificarInteresCorriente, basicPreciosProperties, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(111, ValidarTipoEspecial, basicPreciosProperties, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(112, ClasificarMaterialEmpaque, basicPreciosProperties, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(113, ClasificarMaterialEmpRetornable, basicPreciosProperties, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(114, ClasificacionActivoFijo, basicPreciosProperties, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(114, ClasificarProduccion, basicPreciosProperties, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(115, ClasificarManoDeObra, basicPreciosProperties, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(116, ClasificarCostiIndirectoCIF, basicPreciosProperties, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(117, ClasificarProrrateable, basicPreciosProperties, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(118, ClasificarAporteCooperativa, basicPreciosProperties, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(119, ClasificarHospedaje, basicPreciosProperties, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(120, ClasificarCuentasParticipacion, basicPreciosProperties, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(121, Impuestos.ConfigurarExentoExcluido,
                    _item.GetMemberNames(g => new { g.BitExento_Excluido, g.BitAplicanImpuestos, g.StrDescripcionConcepto }), false),
                new ValidationItem<Merlin_ConceptosFacturacion>(122, ValidarUnidadDeMedida, 
                    _item.GetMemberNames(g => new { g.IntIdUM, g.IntIdUM_Consumo }), false),
                new ValidationItem<Merlin_ConceptosFacturacion>(123, ValidarOtrosItemDeEgreso, otherItemTypes, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(124, ValidarOtrosItemDeIngreso, otherItemTypes, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(125, ValidarOtrosItemAprovechamCartera, otherItemTypes, false),
                new ValidationItem<Merlin_ConceptosFacturacion>(126, ValidarPrecioVariable, 
                    _item.GetMemberNames(g => new { g.ItemPrecioVariable }), false)
            };
        }
        #endregion
        #region Funcionalidades Opcionales
        /// <summary>
        /// The only factory here that supplies a validation rule. Code 201 checks whether the item
        /// may be included in eCommerce, tied to NumIdConcepto and IncluirEnECommerce. Visible is
        /// not set, so it keeps whatever default FeatureBase gives it.
        /// </summary>
        public static IFeature<Merlin_ConceptosFacturacion> GetEcommerceFeature(DapperContext context)
        {
            var result = new FeatureBase<Merlin_ConceptosFacturacion>
            {
                FeatureName = "Integración con eCommerce",
                Dna = new[] { DnaElements.La_opcion_eCommerce },
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemECommerceIntegration",
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Shopping Basket1-WF.png",
                Context = Cx.Clone(context),
                FeatureId = Features.eCommerce,
                ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion>>
                {
                    new ValidationItem<Merlin_ConceptosFacturacion>(201, SePuedeIncluirEnECommerce, 
                        _item.GetMemberNames(g => new { g.NumIdConcepto, g.IncluirEnECommerce }), false),
                }
            };

            return result;
        }

        /// <summary>
        /// The taxes section requires the inventory-module Dna element and is explicitly visible.
        /// Its validation set is empty, so it adds no checks of its own.
        /// </summary>
        public static IFeature<Merlin_ConceptosFacturacion> GetImpuestosFeature(DapperContext context)
        {
            var result = new FeatureBase<Merlin_ConceptosFacturacion>
            {
                FeatureName = "Impuestos",
                Dna = new[] { DnaElements.El_catalogo_de_productos_se_rige_por_el_modulo_de_inventarios },
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoImpuestos",
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Discount-WF.png",
                Context = Cx.Clone(context),
                Visible = true,
                FeatureId = Features.Impuestos,
                ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion>>()
            };

            return result;
        }

        /// <summary>
        /// Shares its Dna element with the taxes feature. It is the only factory shown that sets
        /// OnFeatureSelected, which defers the database reads until the section is actually opened.
        /// </summary>
        public static IFeature<Merlin_ConceptosFacturacion> GetPreciosFeature(DapperContext context)
        {
            var result = new FeatureBase<Merlin_ConceptosFacturacion>
            {
                FeatureName = "Información de precios y contable",
                Dna = new[] { DnaElements.El_catalogo_de_productos_se_rige_por_el_modulo_de_inventarios },
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoPreciosYContable",
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Dollar-Tag.png",
                Context = Cx.Clone(context),
                Visible = true,
                FeatureId = Features.PreciosYContables,
                ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion>>(),
                OnFeatureSelected = async (item, feature) =>
                {
                    // The null test makes loading happen once per item instance. Later selections
                    // keep the cost and prices already attached, even if the stored data has
                    // changed since.
                    if (item.UltimoCosto == null)
                    {
                        // When no cost record exists, an empty Merlin_ConceptosFacturacion_Costos
                        // is used instead. This keeps UltimoCosto non-null so the next line can
                        // assign Precios. The handler captures the context parameter itself, not
                        // the Context value stored on the feature.
                        item.UltimoCosto = await GetUltimoCostoByItemIdAsync(item.NumIdConcepto, context) ?? new Merlin_ConceptosFacturacion_Costos();
                        // Runs after UltimoCosto is assigned, because it writes into that object.
                        // The current prices for the item are fetched with false as the third
                        // argument. They are wrapped in an AsyncObservableCollection so the list
                        // can be observed for changes.
                        item.UltimoCosto.Precios = new Modelos.Shared.Base.AsyncObservableCollection<Merlin_ListaPreciosdetalle>(await GetPreciosActualesByItemAsync(item.NumIdConcepto, context, false));
                    }
                }
            };

            return result;
        }

        /// <summary>
        /// Requires two Dna elements: consumption entry and lot/serial control. Its FeatureId is
        /// Features.Contabilidad, and Visible is left at its default. The validation set is empty.
        /// </summary>
        public static IFeature<Merlin_ConceptosFacturacion> GetExportacionesFeature(DapperContext context)
        {
            var result = new FeatureBase<Merlin_ConceptosFacturacion>
            {
                FeatureName = "Información para exportaciones.",
                Dna = new[] { DnaElements.El_N_I_ingresa_consumo, DnaElements.La_opcion_controla_lotes_y_series },
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoExportaciones",
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Export-01-WF.png",
                FeatureId = Features.Contabilidad,
                Context = Cx.Clone(context),
                ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion>>()
            };

            return result;
        }

        /// <summary>
        /// The food, beverage and hotel section is gated by a single Dna element and is explicitly
        /// visible. Like the taxes and export sections, it carries no validation rules.
        /// </summary>
        public static IFeature<Merlin_ConceptosFacturacion> GetABHFeature(DapperContext context)
        {
            var result = new FeatureBase<Merlin_ConceptosFacturacion>
            {
                FeatureName = "ABH (Alimentos/Bebidas/Hotel)",
                Dna = new[] { DnaElements.FE_Activado_y_demo_en_hacienda },
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoABH",
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Fork and Spoon-WF.png",
                Context = Cx.Clone(context),
                Visible = true,
                FeatureId = Features.ABH,
                ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion>>()
            };

            return result;
        }
        #endregion
    }
}

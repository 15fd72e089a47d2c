/*
 * Builds the feature sets that describe item editing screens for additional barcodes, a
 * placeholder entity, classes and lines, and supplies the existence checks they use. Each
 * Get...FeatureSet method returns a FeatureSetBase holding the DapperContext, a fixed GUID, search
 * parameters, an ItemExists delegate and one or more FeatureBase entries. Each FeatureBase names a
 * page control, an icon and a list of validations. The Exists methods pattern-match the incoming
 * BaseModel to the expected entity, run one query on a connection from Cx.CloneOrDefault, and
 * report whether a row came back. The FeaturesControl callbacks receive a set whose
 * FeaturedElement may still be null and decide which features are visible.
 */
using Dapper;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

using DummieEntity = EvvaRex.Modelos.Shared.DummieEntity;
namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        public static async Task<bool> InfoPresentacionItemExists(BaseModel imp, DapperContext context)
        {
            // Only presentation records are looked up, and a row must match both the concept id
            // and the presentation id; any other model type returns false.
            if (imp is Merlin_Conceptos_Presentaciones pres)
            {
                // The using block disposes the connection as soon as the single query finishes, so
                // nothing stays open between existence checks.
                using (var dpCx = Cx.CloneOrDefault(context))
                {
                    return (await dpCx.Select<Merlin_Conceptos_Presentaciones>().Where(pres.NumIdConcepto, "NumIdConcepto").Where(pres.NumIdConceptoPresentacion, "NumIdConceptoPresentacion").QueryAsync<Merlin_Produccion_FT_Materiales>()).FirstOrDefault() != null;
                }
            }
            else
            {
                return false;
            }
        }

        public static IFeatureSet<Merlin_ConceptosFacturacion_Ean13> GetCodBarrasAdicionalesXItemFeatureSet(DapperContext context)
        {
            // This empty instance is only used to read member names for the validation list below;
            // it is never saved or queried.
            var item = new Merlin_ConceptosFacturacion_Ean13() { };
            return new FeatureSetBase<Merlin_ConceptosFacturacion_Ean13>()
            {
                MyGuid = "fb1e6ccc-ea0d-45f8-ac36-5cdde073c2c9",
                Context = context,
                Name = "Ficha técnica materiales",
                ItemExists = InfoCodBarrasAdicionalExists,
                SearchElementParms = SearchFuncs.GetSearchItemParms(context, TipoDeItem.Producto, null, null),
                FeaturedElement = null,
                Features = new ObservableCollection<IFeature<Merlin_ConceptosFacturacion_Ean13>>()
                {
                    new FeatureBase<Merlin_ConceptosFacturacion_Ean13>
                    {
                        FeatureName = "Ficha técnica materiales",
                        Dna = new [] { DnaElements.Administrativo },
                        PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoFichaTecnicaMaterialesControl",
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/ItemLinea.png",
                        ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion_Ean13>>()
                        {
                            new(701, CodigoDeBarrasAdicionalExiste, item.GetMemberNames(g => new {g.NumidConcepto,g.StrCodBarras})  )
                        },
                    }
                }
            };
        }

        public static async Task<bool> InfoCodBarrasAdicionalExists(BaseModel imp, DapperContext context)
        {
            if (imp is Merlin_ConceptosFacturacion_Ean13 ean)
            {                
                using (var dpCx = Cx.CloneOrDefault(context))
                {
                    // Existence here depends only on the record's Id, whereas the presentation
                    // check needs two keys to match.
                    return (await dpCx.Select<Merlin_ConceptosFacturacion_Ean13>().Where(ean.Id, "Id").FirstOrDefaultAsync()) != null;
                }
            }
            else
            {
                // Any model that is not an additional barcode record is reported as not existing.
                return false;
            }
        }

        //*************************************DUMMIE****************************************

        public static IFeatureSet<DummieEntity> GetDummieFeatureSet(DapperContext context)
        {
            var item = new DummieEntity() { };
            return new FeatureSetBase<DummieEntity>()
            {
                MyGuid = "a3f8c123-1b6e-4fb3-a51a-76471a04d24c",
                Context = context,
                Name = "Gestion de Inconsistencias",
                ItemExists = InfoDummieExists,
                SearchElementParms = SearchFuncs.GetSearchItemParms(context, TipoDeItem.Producto, null, null),
                FeaturedElement = null,
                Features = new ObservableCollection<IFeature<DummieEntity>>()
                {
                    new FeatureBase<DummieEntity>
                    {
                        // The single feature opens the CreateTabError control and has an empty
                        // validation set, so choosing it shows the unavailable or unlicensed page
                        // and validates nothing.
                        FeatureName = "Característica no disponible o sin licencia de uso",
                        Dna = new [] { DnaElements.Administrativo },
                        PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.CreateTabError",
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Discount-WF.png",
                        ValidationSet = new List<ValidationItem<DummieEntity>>()
                        {
                        },
                    }
                }
            };
        }

        private static async Task<bool> InfoDummieExists(BaseModel imp, DapperContext context)
        {
            if (imp is Merlin_Produccion_FT_Materiales mat)
            {
                //El registro que no se puede eliminar es el dummie, así que solo hay que verificar que exista en los materiales y eso es todo
                using (var dpCx = Cx.CloneOrDefault(context))
                {
                    // The row must match both the parent concept and the concept of the material
                    // record; a match on only one of them does not count.
                    return (await dpCx.Select<DummieEntity>().Where(mat.NumIdConceptoPadre, "NumIdConceptoPadre").Where(mat.NumIdConcepto, "NumIdConcepto").QueryAsync<DummieEntity>()).FirstOrDefault() != null;
                }
            }
            else
            {
                // Unlike the other checks, any model that is not a material record is reported as
                // existing.
                return true;
            }
        }

        //*************************************CLASE*****************************************
        //CLASE 
        public static IFeatureSet<Merlin_ConceptosFacturacion_Clases> GetClaseStandardFeatureSet(DapperContext context)
        {
            // Only the Main feature is included here, and ControlDeOpcionesClase makes it visible
            // once an element is selected.
            return new FeatureSetBase<Merlin_ConceptosFacturacion_Clases>
            {
                MyGuid = "9e2b3520-e178-4138-b35e-d94531829cf5",
                Context = context,
                Name = "Clase",
                ItemExists = ClaseExists,
                SearchElementParms = SearchFuncs.GetSearchAllItemsParms(context, null, null, null),
                FeaturedElement = null,
                FeaturesControl = ControlDeOpcionesClase,
                Features = new ObservableCollection<IFeature<Merlin_ConceptosFacturacion_Clases>>()
                {
                    GetClaseValidationFeature(),
                }
            };
        }

        private static async Task ControlDeOpcionesClase(IFeatureSet<Merlin_ConceptosFacturacion_Clases> featureSet)
        {
            // While no element is selected, feature visibility is left as it is.
            if (featureSet.FeaturedElement == null) return;
            await featureSet.SetFeatureVisibleStatus(Features.Main, true);
        }

        public static IFeature<Merlin_ConceptosFacturacion_Clases> GetClaseValidationFeature()
        {
            // Each validation entry pairs a numeric code, the check to run and the member names it
            // covers. Here the codes cover the class code, the no-control, inventory and resource
            // flags, and the fixed asset flag.
            return new FeatureBase<Merlin_ConceptosFacturacion_Clases>
            {
                FeatureName = "Características básicas",
                FeatureId = Features.Main,
                Dna = new[] { DnaElements.Administrativo },
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/ItemClase.png",
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemClase",
                ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion_Clases>>
                {
                    new(101, ValidarCodigoClase, _clase.GetMemberNames(g => new { g.StrCodigoClase })),
                    new(102, SinControlEnClase, _clase.GetMemberNames(g => new { g.BitSinControl })),
                    new(103, ControlInventarioEnClase, _clase.GetMemberNames(g => new { g.BitControlInventario })),
                    new(104, ControlRecursosEnClase, _clase.GetMemberNames(g => new { g.BitControlrecursos })),
                    new(104, ControlActivosFijosEnClase, _clase.GetMemberNames(g => new { g.Bit_AF_EsActivoFijo })), //Un item que se maneje como activo fijo no se puede manejar desde ninguna otra parte k no sea el módulo de activos fijos
                }
            };
        }

        //*************************************LINEA***************************************** 
        //LINEA Standar
        public static IFeatureSet<Merlin_ConceptosFacturacion_Lineas> GetLineaStandardFeatureSet(DapperContext context)
        {
            // Lines carry the basic line feature and the tax feature; ControlDeOpcionesLinea only
            // sets visibility for Main and LineaControlAlarma, so the tax feature's visibility is
            // not changed there.
            return new FeatureSetBase<Merlin_ConceptosFacturacion_Lineas>
            {
                MyGuid = "47bf50f1-ae68-4a40-8b34-a64f24740a40",
                Context = context,
                Name = "Linea",
                ItemExists = LineaExists,
                SearchElementParms = SearchFuncs.GetSearchAllItemsParms(context, null, null, null),
                FeaturedElement = null,
                FeaturesControl = ControlDeOpcionesLinea,
                AlwaysRefreshFields = new List<string>() { "Grupos" },
                Features = new ObservableCollection<IFeature<Merlin_ConceptosFacturacion_Lineas>>()
                {
                    GetLineaValidationFeature(),
                    GetImpuestosValidationFeature(),
                }
            };
        }

        private static async Task ControlDeOpcionesLinea(IFeatureSet<Merlin_ConceptosFacturacion_Lineas> featureSet)
        {
            // When no line is selected yet, this returns before either feature's visibility is
            // changed.
            if (featureSet.FeaturedElement == null) return;

            // A positive NumIdLineaProducto marks a line already stored. For example, 0 on a new
            // line hides the alarm feature, while 12 shows it.
            bool lineaExiste = featureSet.FeaturedElement.NumIdLineaProducto > 0;

            await featureSet.SetFeatureVisibleStatus(Features.Main, true);
            // Main is always shown once a line is selected; only the alarm feature depends on
            // whether the line already exists.
            await featureSet.SetFeatureVisibleStatus(Features.LineaControlAlarma, lineaExiste);
        }
    }
}

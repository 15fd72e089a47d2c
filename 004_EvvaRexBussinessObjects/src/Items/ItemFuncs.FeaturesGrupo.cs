/*
 * Builds the feature descriptors and feature sets that drive editing of billing lines,
 * tax-per-line rows and groups. Each feature pairs a FeatureId, DNA elements, an image asset and a
 * page control type name with a list of numbered validation delegates, each tied to the property
 * names it covers. The feature sets bundle those features with a context, search parameters and an
 * existence check delegate. The group set also registers ControlDeOpcionesGrupo, which sets each
 * feature's visibility once a group is featured, using the cached ABH license and the inventory
 * flags of the group, its line and that line's class.
 */
using AutoMapper;
using Dapper.Contrib.Extensions;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        #region  Linea

        /// <summary>
        /// Every call builds a new FeatureBase and new lists, so callers never share or mutate one
        /// instance's ValidationSet.
        /// </summary>
        public static IFeature<Merlin_ConceptosFacturacion_Lineas> GetLineaValidationFeature()
        {
            FeatureBase<Merlin_ConceptosFacturacion_Lineas> validationInfo = new FeatureBase<Merlin_ConceptosFacturacion_Lineas>
            {
                FeatureName = "Características básicas",
                FeatureId = Features.BasicItemInfo,
                Dna = new DnaElements[] { DnaElements.ItemFacturacion },
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/ItemLinea.png",
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.LineaInfoGeneral",

                ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion_Lineas>>() 
                    {
                        {new ValidationItem<Merlin_ConceptosFacturacion_Lineas>(101, VldDescripcionLinea, _linea.GetMemberNames(g => new { g.StrDescripcion, g.StrCodigoLinea }),false) },
                        {new ValidationItem<Merlin_ConceptosFacturacion_Lineas>(102, ValidarCodigoLinea, _linea.GetMemberNames(g => new { g.StrCodigoLinea }))}
                    }
            };

            return validationInfo;
        }


        /// <summary>
        /// The tax feature carries an empty ValidationSet list, not a null one, so it registers no
        /// validations.
        /// </summary>
        public static IFeature<Merlin_ConceptosFacturacion_Lineas> GetImpuestosValidationFeature()
        {
            FeatureBase<Merlin_ConceptosFacturacion_Lineas> validationInfo = new FeatureBase<Merlin_ConceptosFacturacion_Lineas>
            {
                FeatureName = "Impuestos asociados a la línea.",
                FeatureId = Features.ManagesImpuestosLinea,
                Dna = new DnaElements[] { DnaElements.ItemFacturacion },
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Discount-WF.png",
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.LineaInfoImpuestos",
                ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion_Lineas>>()
            }; 

            return validationInfo;
        }

        /// <summary>
        /// The fixed Guid string gives this set the same MyGuid on every call, and the search
        /// parameters are restricted to TipoDeItem.Impuestos.
        /// </summary>
        public static IFeatureSet<Merlin_ConceptosFacturacion_ImpuestosxLinea> GetImpuestosXLineaFeatureSet(DapperContext context)
        {
            FeatureSetBase<Merlin_ConceptosFacturacion_ImpuestosxLinea> set = new FeatureSetBase<Merlin_ConceptosFacturacion_ImpuestosxLinea>
            {
                MyGuid=new Guid("75ac619b-ea6d-49ef-a3a6-c719836ccd4e").ToString(),
                Context = context,
                Name = "Impuestos aplicables al Item",
                ItemExists = ImpuestoLineaExists,
                SearchElementParms = SearchFuncs.GetSearchItemParms(context, TipoDeItem.Impuestos, null, null, null),
                FeaturedElement = null,
                Features = new ObservableCollection<IFeature<Merlin_ConceptosFacturacion_ImpuestosxLinea>>
                {
                    new FeatureBase<Merlin_ConceptosFacturacion_ImpuestosxLinea>
                    {
                        // FeatureId is not assigned here, so this single feature keeps the default
                        // Features value; its one validation, numbered 1, covers only
                        // NumIdConcepto_Impuesto.
                        FeatureName = "Impuestos aplicables al Item",
                        Dna = new DnaElements[] { DnaElements.ItemFacturacion },
                        PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoImpuestos",
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Discount-WF.png",
                        ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion_ImpuestosxLinea>>()
                        {
                            {new ValidationItem<Merlin_ConceptosFacturacion_ImpuestosxLinea>(1, ValidarImpuestoXLinea,_impLinea.GetMemberNames(g=>new {g.NumIdConcepto_Impuesto}))}
                        }
                    }
                }
            };
            return set;
        }

        /// <summary>
        /// Any object that is not a tax-per-line row makes the method return true, so a wrong type
        /// is reported as existing rather than new.
        /// </summary>
        private static async Task<bool> ImpuestoLineaExists(BaseModel imp, DapperContext context)
        {
            if (imp is not Merlin_ConceptosFacturacion_ImpuestosxLinea i)
                return true;

            using DapperContext dpCx = Cx.CloneOrDefault(context);
            return (await dpCx.Select<Merlin_ConceptosFacturacion_ImpuestosxLinea>().Where(i.NumIdLineaProducto, nameof(Merlin_ConceptosFacturacion_ImpuestosxLinea.NumIdLineaProducto))
                                                                                                .Where(i.NumIdConcepto_Impuesto, nameof(Merlin_ConceptosFacturacion_ImpuestosxLinea.NumIdConcepto_Impuesto))
                                                                                                .QueryAsync<Merlin_ConceptosFacturacion_ImpuestosxLinea>())
                                                                                                .FirstOrDefault() != null;
        }
        #endregion



        #region Grupo
        /// <summary>
        /// FeaturesControl is the visibility callback defined below. The properties named in
        /// IgnorablePropertiesChanged, ImageSet and Items, are listed as ignorable for
        /// property-change handling. FeaturedElement starts null, so no group-specific visibility
        /// applies until an element is set.
        /// </summary>
        public static IFeatureSet<Merlin_ConceptosFacturacion_Grupos> GetGrupoStandardFeatureSet(DapperContext context)
        {
            FeatureSetBase<Merlin_ConceptosFacturacion_Grupos> set = new FeatureSetBase<Merlin_ConceptosFacturacion_Grupos>
            {
                MyGuid = new Guid("47bf50f1-ae68-4a40-8b34-a64f24740a40").ToString(),
                Context = context,
                Name = "Grupo",
                ItemExists=GrupoExists<BaseModel>,
                SearchElementParms = SearchFuncs.GetSearchAllItemsParms(context, null, null, null),
                FeaturedElement = null,
                FeaturesControl= ControlDeOpcionesGrupo,
                IgnorablePropertiesChanged = new List<string>(){"ImageSet","Items"},
                Features = new ObservableCollection<IFeature<Merlin_ConceptosFacturacion_Grupos>>
                {   
                    GetGrupoInfoGeneralFeature(),
                    GetEtiquetasFeature(),
                    GetGrupoInventarioFeature(),
                    GetGrupoABHFeature(),
                    GetGrupoCitasFeature(),                    
                }
            };
            return set;
        }

        /// <summary>
        /// Controla las opciones a mostrar dependiendo del estado del grupo, de la configuración general 
        /// del producto y la licencia ABH.
        /// </summary>
        /// <param name="featureSet">Setde funcionalidades</param>
        private static async Task ControlDeOpcionesGrupo(IFeatureSet<Merlin_ConceptosFacturacion_Grupos> featureSet)
        {
            // Without a featured group the method returns at once and changes no visibility
            // status.
            if (featureSet.FeaturedElement is null)
                return;

            Merlin_ConceptosFacturacion_Grupos grupo = featureSet.FeaturedElement;
            // The ABH license object is read from the cache before any status is set, because its
            // State decides whether the ABH feature shows.
            DnaObject licenciaAbh = await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.NegocioABH, featureSet.Context);
            // The calls run one after another, each awaited. Basic info, labels and appointments
            // are always set visible, while inventory and ABH depend on data.
            await featureSet.SetFeatureVisibleStatus(Features.BasicItemInfo, true);
            await featureSet.SetFeatureVisibleStatus(Features.ManagesEtiquetaItem, true);
            await featureSet.SetFeatureVisibleStatus(Features.ManagesInfoInventario, await GrupoMuestraOpcionInventarioAsync(grupo, featureSet.Context));
            await featureSet.SetFeatureVisibleStatus(Features.ManagesInfoAbh, licenciaAbh.State);
            await featureSet.SetFeatureVisibleStatus(Features.ManageInfoCitas, true);
        }

        /// <summary>
        /// The inventory option shows when the group itself controls inventory; otherwise the
        /// decision falls back to the line, then the line's class.
        /// </summary>
        private static async Task<bool> GrupoMuestraOpcionInventarioAsync(Merlin_ConceptosFacturacion_Grupos grupo, DapperContext context)
        {
            if (grupo.BitControlInventario)
                return true;

            // When the group flag is false, the group's NumIdLineaProducto is resolved to its
            // line; if no line is found, the option is hidden.
            Merlin_ConceptosFacturacion_Lineas linea = await GetLineaAsync(grupo.NumIdLineaProducto, context);
            if (linea is null)
                return false;

            // A missing class or a false class flag both yield false. For example, a group flag of
            // false, a line that is found and a class with BitControlInventario true yield true.
            Merlin_ConceptosFacturacion_Clases clase = await GetClaseAsync(linea.NumIdClaseProducto, context);
            return clase?.BitControlInventario ?? false;
        }

        /// <summary>
        /// Validations 101 and 102 both cover description and code, so a change to either property
        /// runs both delegates.
        /// </summary>
        public static IFeature<Merlin_ConceptosFacturacion_Grupos> GetGrupoInfoGeneralFeature()
        {
            FeatureBase<Merlin_ConceptosFacturacion_Grupos> validationInfo = new FeatureBase<Merlin_ConceptosFacturacion_Grupos>
            {
                FeatureName = "Características básicas",
                FeatureId = Features.BasicItemInfo,
                Dna = new DnaElements[] { DnaElements.ItemFacturacion },
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/ItemGrupo.png",
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.GrupoInfoGeneral",
                ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion_Grupos>>()
                {
                    {new ValidationItem<Merlin_ConceptosFacturacion_Grupos>(101, ValidarCodigoGrupo, _grupo.GetMemberNames(g=>new {g.StrDescripcion,g.StrCodigoGrupo})) },
                    {new ValidationItem<Merlin_ConceptosFacturacion_Grupos>(102, ValidarNombreGrupo,_grupo.GetMemberNames(g=>new {g.StrDescripcion,g.StrCodigoGrupo}))},
                    {new ValidationItem<Merlin_ConceptosFacturacion_Grupos>(103,  ActualizarItemsInfoDescuentoContable, _grupo.GetMemberNames(g=>new{g.BitPermiteDesctoComercial,g.BitDescuentoComercialManual,
                                                                                                                                    g.StrCuentaContableDiferido,g.StrCuentaDestino,g.StrCuentaDestinoCompras,
                                                                                                                                    g.StrCuentaDestinoComprasDevoluciones,g.StrCuentaDestinoDevoluciones,g.StrCuentaDestinoGastos,
                                                                                                                                    g.StrCuentaDestinoInventario}))},
                    {new ValidationItem<Merlin_ConceptosFacturacion_Grupos>(104,  AplicarInfoInvItemsDelGrupo, _grupo.GetMemberNames(g=>new {g.BitControlInventario,g.IntModoSerial} )) }
                }
            };
            return validationInfo;
        }

        /// <summary>
        /// The inventory feature has no validations of its own. ControlDeOpcionesGrupo shows or
        /// hides it through Features.ManagesInfoInventario, depending on the group, line and class
        /// inventory flags.
        /// </summary>
        public static IFeature<Merlin_ConceptosFacturacion_Grupos> GetGrupoInventarioFeature()
        {
            FeatureBase<Merlin_ConceptosFacturacion_Grupos> validationInfo = new FeatureBase<Merlin_ConceptosFacturacion_Grupos>
            {
                FeatureName = "Controla Inventario",
                FeatureId = Features.ManagesInfoInventario,
                Dna = new DnaElements[] { DnaElements.ItemFacturacion },
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Industry - 01.png",
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.GrupoInfoInventario",
                ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion_Grupos>>()
            };
            return validationInfo;
        }

        /// <summary>
        /// Unlike the billing features, this one uses the NegocioABH DNA element, and its
        /// visibility follows the cached ABH license State.
        /// </summary>
        public static IFeature<Merlin_ConceptosFacturacion_Grupos> GetGrupoABHFeature()
        {
            FeatureBase<Merlin_ConceptosFacturacion_Grupos> validationInfo = new FeatureBase<Merlin_ConceptosFacturacion_Grupos>
            {
                FeatureName = "Parametros ABH",
                FeatureId = Features.ManagesInfoAbh,
                Dna = new DnaElements[] { DnaElements.NegocioABH },
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Fork and Spoon-WF.png",
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.GrupoInfoABH",
                ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion_Grupos>>()
            };
            return validationInfo;
        }

        /// <summary>
        /// The appointments feature uses the Clinica DNA element and has no validations;
        /// ControlDeOpcionesGrupo always sets it visible when a group is featured.
        /// </summary>
        public static IFeature<Merlin_ConceptosFacturacion_Grupos> GetGrupoCitasFeature()
        {
            FeatureBase<Merlin_ConceptosFacturacion_Grupos> validationInfo = new FeatureBase<Merlin_ConceptosFacturacion_Grupos>
            {
                FeatureName = "Citas /Calendario",
                FeatureId = Features.ManageInfoCitas,
                Dna = new[] { DnaElements.Clinica },
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Calendar Favourite.png",
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.GrupoInfoCitas",
                ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion_Grupos>>()
            };
            return validationInfo;
        }

        #endregion

    }
}

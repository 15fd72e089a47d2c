/*
 * Builds the feature pages that an item (Merlin_ConceptosFacturacion) editor offers. Each factory
 * creates a FeatureBase and sets its display name, Dna element, image asset path, page control
 * type name, feature id and validation set, then returns it as an IFeature. Every factory except
 * GetEtiquetarFeature gives its feature a clone of the passed DapperContext. Only the statistics
 * feature attaches an OnFeatureSelected handler, which loads cost, price and sales data when the
 * feature is selected.
 */
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// Unlike the other factories, this one leaves Visible at its FeatureBase default.
        /// </summary>
        public static IFeature<Merlin_ConceptosFacturacion> GetResumenItemFeature(DapperContext context)
        {
            FeatureBase<Merlin_ConceptosFacturacion> feature = new FeatureBase<Merlin_ConceptosFacturacion>();

            feature.FeatureName = "Estadísticas";
            feature.Dna = new DnaElements[] { DnaElements.MERCADERIA };
            feature.PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Graph-03.png";
            // A clone keeps the handler's queries on a context separate from the caller's.
            feature.Context = Cx.Clone(context);
            feature.PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemResumen";
            feature.FeatureId = Features.RESUMENITEMFEATURE;
            feature.ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion>>();
            // The handler runs its queries only when item.UltimoCosto is null. Once a cost object
            // has been assigned, even an empty fallback one, selecting the feature again does not
            // reload cost, prices or stats.
            feature.OnFeatureSelected = async (item, selectedFeature) =>
            {
                if (item.UltimoCosto == null)
                {
                    // If no last cost is found, an empty Merlin_ConceptosFacturacion_Costos is
                    // used instead. This keeps the Precios assignment on the next line from
                    // hitting a null object and stops the loading from repeating.
                    item.UltimoCosto = await GetUltimoCostoByItemIdAsync(item.NumIdConcepto, context) ?? new Merlin_ConceptosFacturacion_Costos();
                    // The current prices are wrapped in an AsyncObservableCollection before being
                    // stored on the cost object.
                    item.UltimoCosto.Precios = new AsyncObservableCollection<Merlin_ListaPreciosdetalle>(await GetPreciosActualesByItemAsync(item.NumIdConcepto, context, false));
                    // The arguments 360 and null are passed as given. The result replaces any
                    // earlier item.Stats.
                    item.Stats = await GetVentasSemanalesByItem(item.NumIdConcepto, 360, null, context);
                }
            };

            return feature;
        }
       

        public static IFeature<Merlin_ConceptosFacturacion> GetEtiquetarFeature(DapperContext context)
        {
            FeatureBase<Merlin_ConceptosFacturacion> feature = new FeatureBase<Merlin_ConceptosFacturacion>();

            feature.FeatureName = "Etiquetas ";
            feature.Dna = new DnaElements[] { DnaElements.MERCADERIA };
            feature.PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Tag-03.png";
            // This feature stores the caller's context itself rather than a clone. Any state held
            // on that context is shared with the caller.
            feature.Context = context;
            feature.PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemEtiquetas";
            feature.Visible = true;
            feature.FeatureId = Features.ETIQUETARFEATURE;
            // An empty set means this feature adds no validation rules of its own.
            feature.ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion>>();
            return feature;
        }

        public static IFeature<Merlin_ConceptosFacturacion> GetRentaActivosFeature(DapperContext context)
        {
            FeatureBase<Merlin_ConceptosFacturacion> feature = new FeatureBase<Merlin_ConceptosFacturacion>();

            feature.FeatureName = "Opciones alquiler AF";
            feature.Dna = new DnaElements[] { DnaElements.ALQUILER };
            feature.PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Calendar Favourite.png";
            feature.Context = Cx.Clone(context);
            feature.PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemRentaActivo";
            feature.Visible = true;
            feature.FeatureId = Features.RENTAACTIVOSFEATURE;
            // Both rules use code 101 and false as the last argument. Each lists, through
            // GetMemberNames over an anonymous type, the item members it concerns. The second rule
            // lists the same members as the first except IntIdUM_Alquiler.
            feature.ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion>>()
            {
                new ValidationItem<Merlin_ConceptosFacturacion>(101,
                ConfiguracionRentaActivos,
                _item.GetMemberNames(g => new { g.Bit_AF_Alquiler, g.IntIdUM_Alquiler, g.NumIdConceptoActivo }), false),
                new ValidationItem<Merlin_ConceptosFacturacion>(101,
                ClasificarAlquilerAf,
                _item.GetMemberNames(g => new { g.Bit_AF_Alquiler, g.NumIdConceptoActivo }), false)
            };

            return feature;
        }

        public static IFeature<Merlin_ConceptosFacturacion> GetActivosFijosFeature(DapperContext context)
        {
            FeatureBase<Merlin_ConceptosFacturacion> feature = new FeatureBase<Merlin_ConceptosFacturacion>();

            feature.FeatureName = "Opciones activos fijos";
            feature.Dna = new DnaElements[] { DnaElements.ACTIVOS_FIJOS };
            feature.PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Forklift.png";
            feature.Context = Cx.Clone(context);
            feature.PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemActivoFijo";
            feature.Visible = true;
            feature.FeatureId = Features.ACTIVOSFIJOSFEATURE;
            // This feature uses the same two validation rules as GetRentaActivosFeature even
            // though its Dna is ACTIVOS_FIJOS. A change to one list leaves the other as it is.
            feature.ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion>>()
            {
                new ValidationItem<Merlin_ConceptosFacturacion>(101,
                ConfiguracionRentaActivos,
                _item.GetMemberNames(g => new { g.Bit_AF_Alquiler, g.IntIdUM_Alquiler, g.NumIdConceptoActivo }), false),
                new ValidationItem<Merlin_ConceptosFacturacion>(101,
                ClasificarAlquilerAf,
                _item.GetMemberNames(g => new { g.Bit_AF_Alquiler, g.NumIdConceptoActivo }), false)
            };

            return feature;
        }

        public static IFeature<Merlin_ConceptosFacturacion> GetAdministrativoFeature(DapperContext context)
        {
            FeatureBase<Merlin_ConceptosFacturacion> feature = new FeatureBase<Merlin_ConceptosFacturacion>();

            feature.FeatureName = "Características básicas";
            feature.Dna = new DnaElements[] { DnaElements.MERCADERIA };
            feature.PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Shoe-WF.png";
            feature.Context = Cx.Clone(context);
            feature.PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoGeneral";
            feature.Visible = true;
            feature.FeatureId = Features.ITEMADMINISTRATIVOFEATURE;
            // The basic item feature takes its whole rule set from GetBasicItemValidations instead
            // of an inline list.
            feature.ValidationSet = GetBasicItemValidations();
            return feature;
        }

    }
}

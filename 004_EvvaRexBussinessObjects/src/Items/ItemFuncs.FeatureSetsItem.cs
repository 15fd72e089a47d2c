/*
 * Builds the descriptors the item administration screens use: one inventory feature, plus feature
 * sets for taxes per item, prices and withholdings per item. Each feature set carries the Dapper
 * context, search parameters from SearchFuncs.GetSearchItemParms, an existence check and one
 * feature that names a page control, an image asset and numbered validation rules tied to model
 * members. The existence checks open a context from Cx.CloneOrDefault and look for a stored row by
 * key columns. The price set also runs a before-save step and a post insert/update action.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Enums;
using System.Threading.Tasks;
using System.Linq;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// Returns a single feature rather than a set. It is given Cx.Clone(context) instead of the
        /// context passed in, unlike the feature sets below, which take context directly. Rule 121
        /// runs CantidadInterna against the CantidadInterna and CantidadInternaUM members.
        /// </summary>
        public static IFeature<Merlin_ConceptosFacturacion> GetInventarioFeature(DapperContext context)
        {
            return new FeatureBase<Merlin_ConceptosFacturacion>()
            {
                FeatureName = "Inventario",
                Dna = new DnaElements[] { DnaElements.Administrativo_Items },
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoInventario",
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Industry - 01.png",
                Context = Cx.Clone(context),
                Visible = true,
                FeatureId = Features.Items_General_Inventario,
                ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion>>()
                {
                    new ValidationItem<Merlin_ConceptosFacturacion>(121, CantidadInterna, _item.GetMemberNames(g => new { g.CantidadInterna, g.CantidadInternaUM }))
                }
            };
        }
        /// <summary>
        /// Search parameters are requested for TipoDeItem.ImpuestosXProductos with the three
        /// trailing filters left null. The single feature has two rules: rule 1
        /// (ValidarImpuestoXItem) is tied to the tax concept id and the item concept id. Rule 2
        /// (ValidarImpuestoEnValorXItem) is tied to the tax concept id and the tax value.
        /// </summary>
        public static IFeatureSet<Merlin_Impuestos_x_Concepto> GetImpuestosXItemFeatureSet(DapperContext context)
        {
            return new FeatureSetBase<Merlin_Impuestos_x_Concepto>
            {
                MyGuid = "6661a99f-b72f-406e-b6f2-c6e3abb0c980",
                Context = context,
                Name = "Impuestos aplicables al Item",
                ItemExists = ImpuestoItemExists,
                SearchElementParms = EvvaRex.BussinessObjects.Search.SearchFuncs.GetSearchItemParms(context, TipoDeItem.ImpuestosXProductos, null, null, null),
                FeaturedElement = null,
                Features = new ObservableCollection<IFeature<Merlin_Impuestos_x_Concepto>>
                {
                    new FeatureBase<Merlin_Impuestos_x_Concepto>
                    {
                        FeatureName = "Impuestos aplicables al Item",
                        Dna = new DnaElements[] { DnaElements.Administrativo_Items },
                        PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoImpuestos",
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Discount-WF.png",
                        ValidationSet = new List<ValidationItem<Merlin_Impuestos_x_Concepto>>
                        {
                            new ValidationItem<Merlin_Impuestos_x_Concepto>(1, ValidarImpuestoXItem, _impItem.GetMemberNames(g => new { g.NumIdConcepto_Impuesto, g.NumIdConcepto })),
                            new ValidationItem<Merlin_Impuestos_x_Concepto>(2, ValidarImpuestoEnValorXItem, _impItem.GetMemberNames(g => new { g.NumIdConcepto_Impuesto, g.NumValorImpuesto }))
                        }

                    }
                }
            };

        }
        /// <summary>
        /// A row counts as existing only when both NumIdConcepto and NumIdConcepto_Impuesto match,
        /// because the two Where filters apply together. For example, item 10 with tax 3 matches a
        /// stored row (10, 3) but not a row (10, 4).
        /// </summary>
        async static Task<bool> ImpuestoItemExists(BaseModel imp, DapperContext context)
        {
            if (imp is Merlin_Impuestos_x_Concepto i)
            {
                // The await sits inside the using block, so the query finishes before the context
                // is disposed.
                using (DapperContext dpCx = Cx.CloneOrDefault(context))
                {
                    return (await dpCx.Select<Merlin_Impuestos_x_Concepto>()
                        .Where(i.NumIdConcepto, "NumIdConcepto")
                        .Where(i.NumIdConcepto_Impuesto, "NumIdConcepto_Impuesto")
                        .QueryAsync()).FirstOrDefault() != null;
                }
            }
            return true;
        }
        public static IFeatureSet<Merlin_ListaPreciosdetalle> GetPreciosFeatureSet(DapperContext context)
        {
            // This local instance is used only to resolve the member names for rule 101.
            Merlin_ListaPreciosdetalle _precio = new Merlin_ListaPreciosdetalle();
            // Wires BeforeSavePrecio, PrecioItemExists and EjecutarAlInsertarActualizar into the
            // set. Rule 101 (ValidarPrecio) is tied to NumValorFacturacion and PrecioRegular.
            return new FeatureSetBase<Merlin_ListaPreciosdetalle>
            {
                MyGuid = "6661a99f-b72f-406e-b6f2-c6e3abb0c980",
                Context = context,
                Name = "Impuestos aplicables al Item",
                ItemExists = PrecioItemExists,
                BeforeSave = BeforeSavePrecio,
                SearchElementParms = EvvaRex.BussinessObjects.Search.SearchFuncs.GetSearchItemParms(context, TipoDeItem.ImpuestosXProductos, null, null, null),
                FeaturedElement = null,
                PostInsertUpdateAction = EjecutarAlInsertarActualizar,

                Features = new ObservableCollection<IFeature<Merlin_ListaPreciosdetalle>>
                {
                    new FeatureBase<Merlin_ListaPreciosdetalle>
                    {
                        FeatureName = "Impuestos aplicables al Item",
                        Dna = new DnaElements[] { DnaElements.Administrativo_Items },
                        PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoImpuestos",
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Discount-WF.png",
                        ValidationSet = new List<ValidationItem<Merlin_ListaPreciosdetalle>>
                        {
                            new ValidationItem<Merlin_ListaPreciosdetalle>(101, ValidarPrecio, _precio.GetMemberNames(g => new { g.NumValorFacturacion, g.PrecioRegular }))
                        }

                    }
                }
            };

            // Local function run before a price detail is saved. It does nothing when the model is
            // not a Merlin_ListaPreciosdetalle.
            async static Task BeforeSavePrecio(BaseModel model, DapperContext context)
            {
                await Task.Delay(1);
                if (model is Merlin_ListaPreciosdetalle precio)
                {
                    // The cached boolean parameter "PreciosComoPrecioNuevo" is read through the
                    // current context and picks the pricing routine. True routes to Precio and
                    // false routes to PrecioAnterior.
                    if (await CacheInfo.Cache.GetParmAsync<bool>("PreciosComoPrecioNuevo", context))
                        await Precio(context, precio);
                    else
                        await PrecioAnterior(context, precio);
                }

            }

           
            // Existence is decided by NumIdPrecio alone. Any stored detail with the same price id
            // counts as existing, whatever its other values.
            async static Task<bool> PrecioItemExists(BaseModel imp, DapperContext context)
            {
                if (imp is Merlin_ListaPreciosdetalle p)
                {
                    using (DapperContext dpCx = Cx.CloneOrDefault(context))
                    {
                        bool exists = (await dpCx.Select<Merlin_ListaPreciosdetalle>()
                            .Where(p.NumIdPrecio, "NumIdPrecio")
                            .QueryAsync()).FirstOrDefault() != null;
                        return exists;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// Search parameters are requested for TipoDeItem.RetencionXProducto. The feature reuses
        /// the taxes page control and asset. Its rule 1 (ValidarRetencionXItem) is tied to the
        /// withholding concept id and the item concept id.
        /// </summary>
        public static IFeatureSet<Merlin_ConceptosFacturacion_RetencionesXConcepto> GetRetencionesXItemFeatureSet(DapperContext context)
        {
            return new FeatureSetBase<Merlin_ConceptosFacturacion_RetencionesXConcepto>
            {
                MyGuid = "6661a99f-b72f-406e-b6f2-c6e3abb0c980",
                Context = context,
                Name = "Retenciones aplicables al Item",
                ItemExists = RetencionItemExists,
                SearchElementParms = EvvaRex.BussinessObjects.Search.SearchFuncs.GetSearchItemParms(context, TipoDeItem.RetencionXProducto, null, null, null),
                FeaturedElement = null,
                Features = new ObservableCollection<IFeature<Merlin_ConceptosFacturacion_RetencionesXConcepto>>
                {
                    new FeatureBase<Merlin_ConceptosFacturacion_RetencionesXConcepto>
                    {
                        FeatureName = "Impuestos aplicables al Item",
                        Dna = new DnaElements[] { DnaElements.Administrativo_Items },
                        PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoImpuestos",
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Discount-WF.png",
                        ValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion_RetencionesXConcepto>>
                        {
                            new ValidationItem<Merlin_ConceptosFacturacion_RetencionesXConcepto>(1, ValidarRetencionXItem, _rteItem.GetMemberNames(g => new { g.NumIdConcepto_Retencion, g.NumIdConcepto }))
                        }

                    }
                }
            };
        }
        /// <summary>
        /// A row counts as existing only when both NumIdConcepto and NumIdConcepto_Retencion match
        /// a stored row.
        /// </summary>
        async static Task<bool> RetencionItemExists(BaseModel imp, DapperContext context)
        {
            if (imp is Merlin_ConceptosFacturacion_RetencionesXConcepto r)
            {
                using (DapperContext dpCx = Cx.CloneOrDefault(context))
                {
                    // Calls FirstOrDefaultAsync on the query builder directly instead of
                    // materialising a list with QueryAsync first.
                    return await dpCx.Select<Merlin_ConceptosFacturacion_RetencionesXConcepto>()
                        .Where(r.NumIdConcepto, "NumIdConcepto")
                        .Where(r.NumIdConcepto_Retencion, "NumIdConcepto_Retencion")
                        .FirstOrDefaultAsync() != null;
                }
            }
            return false;

        }

    }
}

/*
 * Imports catalog items into an item group. Existing records are matched by import key or class
 * description, or new ones are built. ItemImport copies the import row onto the item, adds
 * price-list rows, unit, brand tag, tax link and an opening movement, then validates it. It
 * renames codes that clash with other items before adding the item to the group. AgregarCodBar and
 * AgregarImpuestos take an item that already has its NumIdConcepto and insert only the barcode and
 * tax rows not already stored for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;

using EvvaRex_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags;
namespace EvvaRex.BussinessObjects.Items
{
 public static partial class ItemFuncs
 {
 /// <summary>
 /// The concept id is copied onto each barcode before the lookup, so the duplicate check and the
 /// inserted row both use the saved item's id.
 /// </summary>
 public static async Task AgregarCodBar(Merlin_ConceptosFacturacion item, DapperContext context)
 {
 foreach (var codbar in item.Merlin_ConceptosFacturacion_Ean13)
 {
 using (var dpCx = CloneOrDefault.Invoke(context))
 {
 codbar.NumidConcepto = item.NumIdConcepto;
 // The existence check runs on a cloned connection, while the insert goes through the caller's
 // context.
 var ean13Existente = await dpCx.Select<Merlin_ConceptosFacturacion_Ean13>().WithNoLock().Where<Merlin_ConceptosFacturacion_Ean13>(x => x.NumidConcepto == codbar.NumidConcepto && x.StrCodBarras == codbar.StrCodBarras).FirstOrDefaultAsync<Merlin_ConceptosFacturacion_Ean13>();
 // A barcode already stored for this concept is skipped, so calling this again for the same item
 // adds no duplicate rows.
 if (ean13Existente == null) await context.InsertAsync(codbar);
 }
 }
 }

 /// <summary>
 /// Same skip-if-present logic as AgregarCodBar, but both the lookup and the insert use the
 /// caller's context directly.
 /// </summary>
 public static async Task AgregarImpuestos(Merlin_ConceptosFacturacion item, DapperContext context)
 {
 foreach (var imp in item.Merlin_Impuestos_x_Concepto)
 {
 imp.NumIdConcepto = item.NumIdConcepto;
 var impItem = await context.Select<Merlin_Impuestos_x_Concepto>().WithNoLock().Where<Merlin_Impuestos_x_Concepto>(x => x.NumIdConcepto == imp.NumIdConcepto && x.NumIdConcepto_Impuesto == imp.NumIdConcepto_Impuesto).FirstOrDefaultAsync<Merlin_Impuestos_x_Concepto>();
 if (impItem == null) await context.InsertAsync(imp);
 }
 }

 /// <summary>
 /// Finds the item class whose description equals the import's class text, or builds a new one from
 /// it. The result is also added to Clases.
 /// </summary>
 public static async Task<Merlin_ConceptosFacturacion_Clases> ItemClassImport(InfoBaseImportarItem info, DapperContext context)
 {
 // A blank class name means the row has no class, so null is returned and Clases is left
 // unchanged.
 if (info.Clase.IsNullOrEmptyOrWhiteSpace()) return null;

 Merlin_ConceptosFacturacion_Clases NuevaClase()
 {
 var tmpClase = new Merlin_ConceptosFacturacion_Clases();
 tmpClase.StrDescripcion = info.Clase;
 tmpClase.BitControlInventario = info.Inventariable;
 tmpClase.StrUsuarioCrea = context.UserName;
 tmpClase.DatfechaCrea = DateTime.Now;
 return tmpClase;
 }

 using (var dpCx = CloneOrDefault.Invoke(context))
 {
 var claseItem = await dpCx.Select<Merlin_ConceptosFacturacion_Clases>().Where<Merlin_ConceptosFacturacion_Clases>(x => x.StrDescripcion == info.Clase).FirstOrDefaultAsync<Merlin_ConceptosFacturacion_Clases>();

 claseItem = claseItem ?? NuevaClase();
 var tmpClase = claseItem;

 // A zero id marks a class that was not found in the database, so only new classes go through
 // creation (Alta) validation.
 if (tmpClase.NumIdClaseProducto == 0)
 await FeatureValidationBase<Merlin_ConceptosFacturacion_Clases>.ValidateAsync(tmpClase, GetClaseStandardFeatureSet(context), null, context, ModoProcesamiento.Alta);
 Clases.Add(tmpClase);
 return tmpClase;
 };
 }
 #region Items
 /// <summary>
 /// Builds or updates the item for one import row and attaches it to the group. Validation results
 /// stay on the item's EstadoValidar for the caller to inspect.
 /// </summary>
 public static async Task<Merlin_ConceptosFacturacion> ItemImport(Merlin_ConceptosFacturacion_Grupos grupo, InfoBaseImportarItem infoBase, DapperContext context)
 {
 using (var dpCx = CloneOrDefault.Invoke(context))
 {
 // Rows are matched by ImportKey, so re-importing the same key updates the stored item instead of
 // creating another one.
 var item = await dpCx.Select<Merlin_ConceptosFacturacion>().Where<Merlin_ConceptosFacturacion>(x => x.ImportKey == infoBase.ImportKey).FirstOrDefaultAsync<Merlin_ConceptosFacturacion>() ?? await NuevoItem(grupo, context);

 var tmpItem = item;
 // Referencia fills both StrItemCodigo and StrReferencia, so one import value drives both codes.
 tmpItem.ImportKey = infoBase.ImportKey;
 tmpItem.StrCodBarras = infoBase.CodigoBarras;
 tmpItem.StrItemCodigo = infoBase.Referencia;
 tmpItem.StrDescripcionConcepto = infoBase.Descripcion;
 tmpItem.StrReferencia = infoBase.Referencia;
 tmpItem.BitControlInventario = infoBase.Inventariable;

 await ListasDePrecios();
 await AddmeasureUnit(tmpItem, infoBase.UnidadDeMedida, context);
 await MarcasImportacion();
 await Impuesto();
 Movimientos();

 // Full validation runs after all related data is attached, so the collision checks in
 // VarificarReferencias see the final codes.
 await FeatureValidationBase<Merlin_ConceptosFacturacion>.ValidateAsync(tmpItem, GetItemStandardFeatureSet(context), null, context);
 await VarificarReferencias();
 grupo.Merlin_ConceptosFacturacion.Add(tmpItem);
 return tmpItem;

 async Task VarificarReferencias()
 {
 // Each clash prefixes another "~" and revalidates only that field, e.g. "A1" becomes "~A1", then
 // "~~A1", until no other item holds it.
 while (((BaseModel)tmpItem).EstadoValidar.HasError(Errors.ITEMS_ReferenciaAsigandaAOtroItem))
 {
 tmpItem.StrReferencia = "~" + tmpItem.StrReferencia.Trim();
 await FeatureValidationBase<Merlin_ConceptosFacturacion>.ValidateAsync(tmpItem, GetItemStandardFeatureSet(context), "StrReferencia", context);
 }
 while (((BaseModel)tmpItem).EstadoValidar.HasError(Errors.ITEMS_CodigoDeItemEnUso))
 {
 tmpItem.StrItemCodigo = "~" + tmpItem.StrItemCodigo.Trim();
 await FeatureValidationBase<Merlin_ConceptosFacturacion>.ValidateAsync(tmpItem, GetItemStandardFeatureSet(context), "StrItemCodigo", context);
 }
 }

 void Movimientos()
 {
 // A stock movement is only created for a positive quantity. It replaces any existing movement
 // collection with a single row carrying the imported cost.
 if (infoBase.Cantidad > decimal.Zero)
 {
 tmpItem.Merlin_Movimientos = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos>()
 {
 new Merlin_Movimientos
 {
 NumCantidad = infoBase.Cantidad,
 NumCostoUnitaro = infoBase.Costo
 }
 };
 }
 }

 // Each positive price goes to the price list whose id is stored in the matching
 // ImportItemListaPrecios parameter. Zero or negative prices add no row.
 async Task ListasDePrecios()
 {
 if (infoBase.Precio1 > decimal.Zero)
 await AssignPrices(tmpItem, await CacheInfo.Cache.GetParmAsync<int>("ImportItemListaPrecios1", context), infoBase.Precio1);
 if (infoBase.Precio2 > decimal.Zero)
 await AssignPrices(tmpItem, await CacheInfo.Cache.GetParmAsync<int>("ImportItemListaPrecios2", context), infoBase.Precio2);
 if (infoBase.Precio3 > decimal.Zero)
 await AssignPrices(tmpItem, await CacheInfo.Cache.GetParmAsync<int>("ImportItemListaPrecios3", context), infoBase.Precio3);
 if (infoBase.Precio4 > decimal.Zero)
 await AssignPrices(tmpItem, await CacheInfo.Cache.GetParmAsync<int>("ImportItemListaPrecios4", context), infoBase.Precio4);
 }

 async Task AssignPrices(Merlin_ConceptosFacturacion tmpItem, int idLista, decimal precio)
 {
 // The server's clock, not the local one, stamps both creation and activation, so the price takes
 // effect at import time.
 var fecha = await SrvFuncs.NowOnServerAsync(context);
 tmpItem.Merlin_ListaPreciosdetalle = tmpItem.Merlin_ListaPreciosdetalle ?? new System.Collections.ObjectModel.ObservableCollection<Merlin_ListaPreciosdetalle>();
 tmpItem.Merlin_ListaPreciosdetalle.Add(new Merlin_ListaPreciosdetalle()
 {
 IntIdlista = idLista,
 NumValorFacturacion = precio,
 StrUsuariocrea = context.UserName,
 DatFechacrea = fecha,
 DatFechaActivacion = fecha,
 BitImpuestosIncluidos = infoBase.ImpuestoIncluido,
 });
 }

 void AddCodBar()
 {
 item.Merlin_ConceptosFacturacion_Ean13 = item.Merlin_ConceptosFacturacion_Ean13 ?? new System.Collections.ObjectModel.ObservableCollection<Merlin_ConceptosFacturacion_Ean13>();
 if (item.StrCodBarras != infoBase.CodigoBarras)
 item.Merlin_ConceptosFacturacion_Ean13.Add(new Merlin_ConceptosFacturacion_Ean13() { StrCodBarras = infoBase.CodigoBarras });
 }

 async Task MarcasImportacion()
 {
 if (!infoBase.Marca.IsNullOrEmptyOrWhiteSpace())
 {
 tmpItem.EtiquetasAlImportar = tmpItem.EtiquetasAlImportar ?? new List<EvvaRex_Tags>();
 // IdTag 0 and the Alta validation below treat the brand as a tag to be created when the item is
 // saved.
 var tagMarca = new EvvaRex_Tags()
 {
 IdGrupoTag = 43,
 IdTag = 0,
 NombreTag = infoBase.Marca,
 RequiereValorAdjunto = false,
 Codigo = string.Empty
 };
 await FeatureValidationBase<EvvaRex_Tags>.ValidateAsync(tagMarca, Funcs.GetFeatureSetTagsBase(context), null, context, ModoProcesamiento.Alta);
 tmpItem.EtiquetasAlImportar.Add(tagMarca);
 }
 }

 // Links the item to the tax item chosen by the imported rate. Any mismatch is recorded as an
 // error on the import row instead of the item.
 async Task Impuesto()
 {
 tmpItem.Merlin_Impuestos_x_Concepto = tmpItem.Merlin_Impuestos_x_Concepto ?? new System.Collections.ObjectModel.ObservableCollection<Merlin_Impuestos_x_Concepto>();
 var imp = await GetItemAsync(await GetIdItemIva(), context);
 // A missing tax item is reported as IMPUESTOS_ImpuestoNoExiste.
 if (imp == null || infoBase.TipoImpuesto == imp.IntIdTipoImpuesto)
 ((BaseModel)infoBase).EstadoValidar.HandleError(imp == null, Errors.IMPUESTOS_ImpuestoNoExiste);

 // When the tax item exists, its type and rate must both equal the imported ones. The link is
 // added only if the import row has no inconsistencies at all, including ones raised earlier.
 if (!((BaseModel)infoBase).EstadoValidar.HasError(Errors.IMPUESTOS_ImpuestoNoExiste))
 {
 ((BaseModel)infoBase).EstadoValidar.HandleError(imp.IntIdTipoImpuesto != infoBase.TipoImpuesto || imp.NumTasaImpuesto != infoBase.TasaImpuesto, Errors.IMPUESTOS_LaTasaOTipoNoCoinciden);
 if (!((BaseModel)infoBase).EstadoValidar.TieneInconsistencias)
 {
 tmpItem.Merlin_Impuestos_x_Concepto.Add(new Merlin_Impuestos_x_Concepto { NumIdConcepto_Impuesto = imp.NumIdConcepto });
 }
 }
 // The taxes flag follows the final collection, so it stays false when no link was added.
 tmpItem.BitAplicanImpuestos = tmpItem.Merlin_Impuestos_x_Concepto.Count() > 0;

 async Task<decimal> GetIdItemIva()
 {
 // A rate of 19 or 5 picks its own VAT parameter. Any other rate falls back to the
 // ImportItemIdImpoconsumoBolsas parameter.
 if (infoBase.TasaImpuesto == 19)
 return await CacheInfo.Cache.GetParmAsync<decimal>("ImportItemIdItemIva19", context);
 else if (infoBase.TasaImpuesto == 5)
 return await CacheInfo.Cache.GetParmAsync<decimal>("ImportItemIdItemIva05", context);
 else
 return await CacheInfo.Cache.GetParmAsync<decimal>("ImportItemIdImpoconsumoBolsas", context);
 }
 }
 }
 }

 #endregion
 }
}

/*
 * Validation and side-effect helpers for items and their barcodes, taxes, retentions, prices and
 * classes. Validators record problems on each object's EstadoValidar through HandleError instead
 * of throwing or returning them, and most database reads run on a cloned DapperContext that is
 * disposed when the method ends. On insert, an item copies the taxes and retentions of its product
 * line inside one transaction. Item and price changes can queue an e-commerce update, but only
 * when the WOOCOMMERCE license object reports State true. Class helpers look classes up, check
 * whether a class is in use, validate its code and keep its control flags mutually exclusive.
 */
#nullable enable

using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;

namespace EvvaRex.BussinessObjects.Items;

public static partial class ItemFuncs
{
    /// <summary>
    /// Checks a barcode against the barcodes stored for other items and flags an empty barcode,
    /// writing both results into codBarras.EstadoValidar.
    /// </summary>
    public static async Task CodigoDeBarrasAdicionalExiste(Merlin_ConceptosFacturacion_Ean13 codBarras, DapperContext context)
	{
		using DapperContext dpCx = Clone.Invoke(context);
        var estado = codBarras.EstadoValidar;
        // Excluding the row's own Id as well keeps a barcode row that is being edited from
        // matching its stored copy.
        var codigoDeBarras = await dpCx.Select<Merlin_ConceptosFacturacion_Ean13>().Where(codBarras.NumidConcepto, "NumIdConcepto", FilterType.Diferent).Where(codBarras.StrCodBarras, nameof(Merlin_ConceptosFacturacion_Ean13.StrCodBarras)).Where(codBarras.Id, nameof(Merlin_ConceptosFacturacion_Ean13.Id), FilterType.Diferent).FirstOrDefaultAsync();
        // Only a row of another item counts as a duplicate, since the lookup excludes this
        // NumIdConcepto.
        estado.HandleError(codigoDeBarras != null, Errors.ITEMS_CodigoDeBarrasAsociadoAOtroItem);
        codBarras.EstadoValidar.HandleError(codBarras.StrCodBarras.IsNullOrEmptyOrWhiteSpace(), Errors.ITEMS_DebesAgregarUnCodigoDeBarras);
	}

    /// <summary>
    /// Both ids must be nonzero; a nonzero retention id loads that retention item from the cache,
    /// and a zero id clears the reference.
    /// </summary>
    public static async Task ValidarRetencionXItem(Merlin_ConceptosFacturacion_RetencionesXConcepto retencion, DapperContext context)
    {
        retencion.EstadoValidar.HandleError(retencion.NumIdConcepto == 0, Errors.ITEMS_SeRequiereUnItem);
        retencion.EstadoValidar.HandleError(retencion.NumIdConcepto_Retencion == 0, Errors.ITEMS_FaltaLaRetencion);
        retencion.Merlin_ConceptosFacturacionRetencion = retencion.NumIdConcepto_Retencion == 0 ? null : await Cache.GetAsync<Merlin_ConceptosFacturacion>(retencion.NumIdConcepto_Retencion, context);
        // Registers the navigation property through AddToUpdateList even when it was just set to
        // null.
        retencion.AddToUpdateList(nameof(Merlin_ConceptosFacturacion_RetencionesXConcepto.Merlin_ConceptosFacturacionRetencion));
    }

	/// <summary>
	/// The item loaded into Merlin_ConceptosFacturacion1 here is what ValidarImpuestoEnValorXItem
	/// reads afterwards.
	/// </summary>
	public static async Task ValidarImpuestoXItem(Merlin_Impuestos_x_Concepto impuesto, DapperContext context)
	{
        impuesto.EstadoValidar.HandleError(impuesto.NumIdConcepto == 0, Errors.ITEMS_SeRequiereUnItem);
        impuesto.EstadoValidar.HandleError(impuesto.NumIdConcepto_Impuesto == 0, Errors.ITEMS_FaltaImpuesto);
        impuesto.Merlin_ConceptosFacturacion1 = impuesto.NumIdConcepto_Impuesto == 0 ? null : await Cache.GetAsync<Merlin_ConceptosFacturacion>(impuesto.NumIdConcepto_Impuesto, context);
	}

	/// <summary>
	/// When NumIdConcepto_Impuesto is nonzero, Merlin_ConceptosFacturacion1 must already be loaded,
	/// as ValidarImpuestoXItem does, because it is dereferenced with no null check.
	/// </summary>
	public static async Task ValidarImpuestoEnValorXItem(Merlin_Impuestos_x_Concepto impuesto, DapperContext context)	
	{
        // Clearing the error first means a record whose tax id is zero ends up with no fixed-value
        // error at all.
        impuesto.EstadoValidar.RemoveError(Errors.ITEMS_ImpuestoValorFijoFaltaValor);
        if (impuesto.NumIdConcepto_Impuesto != 0)
        {
            // The tax type is fetched only when it is not already attached, and it stays cached on
            // the tax item for later calls.
            impuesto.Merlin_ConceptosFacturacion1.Merlin_ConceptosFacturacionTipoImpuesto = impuesto.Merlin_ConceptosFacturacion1.Merlin_ConceptosFacturacionTipoImpuesto
                ?? await Cache.GetAsync<Merlin_ConceptosFacturacionTipoImpuesto>(impuesto.Merlin_ConceptosFacturacion1.IntIdTipoImpuesto, context);

            // Example: a tax type with BitTieneValorFijo true and NumValorImpuesto 0 records the
            // error, while the same zero value on a type without a fixed value does not.
            impuesto.EstadoValidar.HandleError(impuesto.Merlin_ConceptosFacturacion1.Merlin_ConceptosFacturacionTipoImpuesto.BitTieneValorFijo && impuesto.NumValorImpuesto == 0, Errors.ITEMS_ImpuestoValorFijoFaltaValor);
        }
        
	}

    /// <summary>
    /// Loads the price row's item so the zero-price rule can read BitPermitirPrecioCero.
    /// </summary>
    public static async Task ValidarPrecio(Merlin_ListaPreciosdetalle precio, DapperContext context)
    {
        using DapperContext dpCx = Clone.Invoke(context);
        var item = await GetItemAsync(precio.NumIdConcepto, dpCx);
        // Example: NumValorFacturacion 0 on an item whose BitPermitirPrecioCero is false records
        // the error, while the same price on an item that allows zero passes.
        precio.EstadoValidar.HandleError(precio.NumValorFacturacion == 0 && !item.BitPermitirPrecioCero, Errors.ITEMS_PrecioRequiereUnValor);
        // A PrecioRegular of 0 means no regular price; otherwise it must exceed the price, so
        // regular 100 with price 100 fails and regular 120 with price 100 passes.
        precio.EstadoValidar.HandleError(precio.PrecioRegular > 0 && precio.PrecioRegular <= precio.NumValorFacturacion, Errors.ITEMS_PrecioRegularMenorQuePrecio);
        precio.EstadoValidar.HandleError(precio.NumIdConcepto == 0, Errors.ITEMS_NoExiste);
    }

	public static string GetPrefijoImagenes(Merlin_ConceptosFacturacion item)
	{
		// Example: an item with NumIdConcepto 15 gets the prefix Item_15.
		return "Item_" + item.NumIdConcepto.ToString("G0").Trim();
	}

	/// <summary>
	/// A non-item model on insert skips inheritance, and a null campo skips the e-commerce step for
	/// every operation.
	/// </summary>
	private static async Task EjecutarAlInsertarActualizar(BaseModel item, string? campo, CrudOperation operation, DapperContext context)
	{
		// Siempre y cuando la operación sea insertar heredamos impuestos y retenciones de linea.
		if (operation is CrudOperation.Insert)
		{
			if ( item is Merlin_ConceptosFacturacion itm) await ItemFuncs.HeredarDeLinea(itm, context);
		}

		// Si el campo tiene valor va a ser update y por lo tanto validamos si hay que enviar
		// a Woocommerce.

		if (campo is not null) await ItemFuncs.ActualizarEnECommerce(item, context);
	}

	/// <summary>
	/// Reaches the product line through the item's group and inserts one item-level row for each
	/// line tax and each line retention on the cloned context.
	/// </summary>
	public static async Task HeredarDeLinea(Merlin_ConceptosFacturacion item, DapperContext context)
	{
		using DapperContext dpCx = Clone.Invoke(context);
		var g = await ItemFuncs.GetGrupoByIdAsync((decimal)item.NumIdgrupoProducto, context);
		var impuestosLinea = await dpCx.Select<Merlin_ConceptosFacturacion_ImpuestosxLinea>().Where(g.NumIdLineaProducto, nameof(Merlin_ConceptosFacturacion_ImpuestosxLinea.NumIdLineaProducto)).ToListAsync();
		var retencionesLinea = await dpCx.Select<Merlin_ConceptosFacturacion_RetencionesxLinea>().Where(g.NumIdLineaProducto, nameof(Merlin_ConceptosFacturacion_RetencionesxLinea.NumIdLineaProducto)).ToListAsync();
		// commited lets a failure after Commit, such as one during the message send, skip Rollback
		// on a transaction that already committed.
		var commited = false;
		using var transaction = dpCx.BeginTransaction();
		try
		{
			foreach (var impLinea in impuestosLinea)
			{
				var impItem = new Merlin_Impuestos_x_Concepto() { NumIdConcepto = item.NumIdConcepto, NumIdConcepto_Impuesto = impLinea.NumIdConcepto_Impuesto };
				await dpCx.InsertAsync(impItem);
			}
			foreach (var reteLinea in retencionesLinea)
			{
				var reteItem = new Merlin_ConceptosFacturacion_RetencionesXConcepto() { NumIdConcepto = item.NumIdConcepto, NumIdConcepto_Retencion = reteLinea.NumIdConcepto_Retencion, DatFechaCrea = DateTime.Now, StrUsuarioCrea = dpCx.UserName };
				await dpCx.InsertAsync(reteItem);
			}
			transaction.Commit();
			commited = true;
			// Sent only after a successful commit, with the item's MyGuid as the token.
			Messenger.Default.Send(new GenericMessage(MessageType.ITEM_Guardado, null, null), item.MyGuid);
		}
		catch (Exception ex)
		{
			// Failures are recorded on the item rather than rethrown, so callers learn of them
			// only through EstadoValidar.
			item.EstadoValidar.AddInconsistencia("", "", ex);
			if (!commited) transaction.Rollback();
		}
    }

	/// <summary>
	/// Reads the WOOCOMMERCE license object from the cache and does nothing when its State is
	/// false; otherwise it queues the update worker with the item id as a string.
	/// </summary>
	public static async Task ActualizarEnECommerce(BaseModel item, DapperContext context)
	{
		var licenceStatus = await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.WOOCOMMERCE, context);
		if (licenceStatus.State)
		{
			// An item goes to the worker if it is marked for inclusion or already has an
			// ECommerceId, so an item that was published and later unmarked still reaches the
			// worker.
			if (item is Merlin_ConceptosFacturacion ite && (ite.IncluirEnECommerce || !ite.ECommerceId.IsZeroOrNull()))  await TaskFuncs.CallInternalServiceWorkerAsync("WorkerUpdateECommerceItem", [ite.NumIdConcepto.ToString()], context);
			if (item is Merlin_ListaPreciosdetalle d)
			{
				// A price row updates its item only when that item has IncluirEnECommerce set;
				// ECommerceId is not consulted on this path.
				var tmpItem = await GetItemAsync(d.NumIdConcepto, context);
				if (tmpItem.IncluirEnECommerce) await TaskFuncs.CallInternalServiceWorkerAsync("WorkerUpdateECommerceItem", [tmpItem.NumIdConcepto.ToString()], context);
			}
		}
	}

	/// <summary>
	/// Both checks test NumIdConcepto_Impuesto, so a zero id records both errors.
	/// </summary>
	public static async Task ValidarImpuestoXLinea(Merlin_ConceptosFacturacion_ImpuestosxLinea impuesto, DapperContext context)
	{
        impuesto.EstadoValidar.HandleError(impuesto.NumIdConcepto_Impuesto == 0, Errors.ITEMS_SeRequiereUnItem);
        impuesto.EstadoValidar.HandleError(impuesto.NumIdConcepto_Impuesto == 0, Errors.ITEMS_FaltaImpuesto);
        impuesto.Merlin_ConceptosFacturacion = impuesto.NumIdConcepto_Impuesto == 0 ? null : await Cache.GetAsync<Merlin_ConceptosFacturacion>(impuesto.NumIdConcepto_Impuesto, context);
	}

    #region CLASES
    /// <summary>
    /// Returns null when no class has that id.
    /// </summary>
    public static async Task<Merlin_ConceptosFacturacion_Clases?> GetClaseAsync(decimal idClase, DapperContext context)
    {
        using DapperContext dpCx = CloneOrDefault.Invoke(context);
        return (await dpCx.Select<Merlin_ConceptosFacturacion_Clases>().Where(idClase, nameof(Merlin_ConceptosFacturacion_Clases.NumIdClaseProducto)).QueryAsync()).FirstOrDefault();
    }
    /// <summary>
    /// Counts rows in the summarized structure view that use this class; a nonzero count records
    /// the reclassification error and returns true, and the control checks below use that result to
    /// skip their own checks.
    /// </summary>
    public static async Task<bool> ClaseEnUsoAsync(Merlin_ConceptosFacturacion_Clases clase,  DapperContext context)
    {
        using DapperContext dpCx = CloneOrDefault.Invoke(context);
        string cmdText = @"SELECT COUNT(*) 
          from Merlin_vw_ConceptosFacturacion_Estructura_Resumida
          where NumIdClaseProducto = @NumIdClaseProducto ";
        var relacionados = (await dpCx.QueryAsync<int>(cmdText, new { clase.NumIdClaseProducto })).FirstOrDefault();
        clase.EstadoValidar.HandleError(relacionados > 0, Errors.ITEMS_ClaseNoSePuedeReclasificarConMovimiento);
        return relacionados > 0; 
    }
    /// <summary>
    /// For any T other than Merlin_ConceptosFacturacion_Clases it returns false without running a
    /// query.
    /// </summary>
    public static async Task<bool> ClaseExists<T>(T item, DapperContext context)
    {
        using DapperContext dpCx = CloneOrDefault.Invoke(context);
        if (item is Merlin_ConceptosFacturacion_Clases clase)
        {
            int existe = (await dpCx.SelectCount<Merlin_ConceptosFacturacion_Clases>().Where(clase.NumIdClaseProducto, nameof(Merlin_ConceptosFacturacion_Clases.NumIdClaseProducto)).QueryAsync<int>()).FirstOrDefault();
            return existe  > 0;
        }

        return false;
	}

    /// <summary>
    /// Returns an unsaved class with id 0 and inventory control on, stamped with the context user
    /// and the current time.
    /// </summary>
    public static Merlin_ConceptosFacturacion_Clases NuevaClase(DapperContext context, string? descripcion = null)
    {
        return new Merlin_ConceptosFacturacion_Clases()
        {
            NumIdClaseProducto = 0,
            StrDescripcion = descripcion ?? "Nueva Clase",
            StrUsuarioCrea = context.UserName,
            DatfechaCrea = DateTime.Now,
            BitControlInventario = true,
        };
    }

    public static async Task ValidarCodigoClase(Merlin_ConceptosFacturacion_Clases clase, DapperContext context)
    {
        using DapperContext dpCx = CloneOrDefault.Invoke(context);
        // A blank code is replaced with one generated from the coding parameters; a code that was
        // supplied is instead checked for uniqueness.
        if (clase.StrCodigoClase.IsNullOrEmptyOrWhiteSpace())
        {
            clase.StrCodigoClase = await ItemFuncs.CodigoCLase(0, await ItemFuncs.GetParametrosCodificacion(dpCx), context);
        }
        else
        {
            // Excluding the class's own id lets a class be saved again with its unchanged code.
            var tmpClase = await dpCx.Select<Merlin_ConceptosFacturacion_Clases>().Where(clase.StrCodigoClase, nameof(Merlin_ConceptosFacturacion_Clases.StrCodigoClase)).Where(clase.NumIdClaseProducto, nameof(Merlin_ConceptosFacturacion_Clases.NumIdClaseProducto), FilterType.Diferent).FirstOrDefaultAsync();
            clase.EstadoValidar.HandleError(tmpClase != null, Errors.ITEMS_CodigoDeClaseYaExiste);
        }
    }
    #region Controles
    /// <summary>
    /// Runs only while the class is unused; inventory control cannot be combined with
    /// other-concepts control, resources control or no control.
    /// </summary>
    public static async Task ControlInventarioEnClase(Merlin_ConceptosFacturacion_Clases clase, DapperContext context)
    {
        if (!await ClaseEnUsoAsync(clase, context))
        {
            clase.EstadoValidar.HandleError(clase.BitControlInventario && (clase.BitControlOtrosConceptosIngresoEgreso || clase.BitControlrecursos || clase.BitSinControl), Errors.ITEMS_ClaseControlInventarioNoCompatibleOtrosControles);
        }
    }
    /// <summary>
    /// Resources control excludes other-concepts control, inventory control and no control.
    /// </summary>
    public static async Task ControlRecursosEnClase(Merlin_ConceptosFacturacion_Clases clase, DapperContext context)
    {
        if (!await ClaseEnUsoAsync(clase, context))
        {
            clase.EstadoValidar.HandleError(clase.BitControlrecursos && (clase.BitControlOtrosConceptosIngresoEgreso || clase.BitControlInventario || clase.BitSinControl), Errors.ITEMS_ClaseControlInventarioNoCompatibleOtrosControles);
        }
    }
    /// <summary>
    /// No control also excludes the fixed-asset flag, which the inventory and resources checks do
    /// not look at.
    /// </summary>
    public static async Task SinControlEnClase(Merlin_ConceptosFacturacion_Clases clase, DapperContext context)
    {
        if (!await ClaseEnUsoAsync(clase, context))
        {
            clase.EstadoValidar.HandleError(clase.BitSinControl && (clase.BitControlOtrosConceptosIngresoEgreso || clase.BitControlInventario || clase.BitControlrecursos || clase.Bit_AF_EsActivoFijo), Errors.ITEMS_ClaseControlInventarioNoCompatibleOtrosControles);
        }
    }
    /// <summary>
    /// Example: Bit_AF_EsActivoFijo and BitControlInventario both true record the error; all four
    /// control checks report this same error code.
    /// </summary>
    public static async Task ControlActivosFijosEnClase(Merlin_ConceptosFacturacion_Clases clase, DapperContext context)
    {
        if (!await ClaseEnUsoAsync(clase, context))
        {
            clase.EstadoValidar.HandleError(clase.Bit_AF_EsActivoFijo && (clase.BitControlOtrosConceptosIngresoEgreso || clase.BitControlInventario || clase.BitControlrecursos || clase.BitSinControl), Errors.ITEMS_ClaseControlInventarioNoCompatibleOtrosControles);
        }
    }


    #endregion
    #endregion
}

/*
 * Static helpers for item product lines, fixed assets, price import and taxes, all run against a
 * DapperContext. Most methods open a clone of the context they are given and dispose it before
 * returning. The fixed-asset helpers fill in a blank serial or plate, default the type,
 * depreciation method and useful life from the item or from the cached asset type, and record
 * problems through HandleError. The price helpers build the SQL for an item's price rows, work out
 * profit percentages and status, and write imported prices back in a background task. That task
 * reads and updates the CancelarImport, ItemsActualizados and ModeloImportPrecios members.
 */
using Dapper;
using Newtonsoft.Json.Linq;
using OfficeOpenXml;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        #region Linea de Productos / Servicios


        /// <summary>
        /// Counts the groups that point to this line, and deletes the line only when there are
        /// none. The delete runs in its own transaction on a cloned context. It commits only when
        /// DeleteAsync returns true and rolls back otherwise. A thrown exception is recorded on the
        /// line's EstadoValidar and is not rethrown.
        /// </summary>
        public static async Task EliminarLinea(Merlin_ConceptosFacturacion_Lineas linea, DapperContext context)
        {

            // The condition passed to HandleError is true when the count is above zero, so one or
            // more associated groups raises ITEMS_LineaConGruposAsociados.
            linea.EstadoValidar.HandleError(await context
                    .SelectCount<Merlin_ConceptosFacturacion_Grupos>()
                    .Where(linea.NumIdLineaProducto, nameof(linea.NumIdLineaProducto))
                    .FirstOrDefaultAsync<int>() > 0, Errors.ITEMS_LineaConGruposAsociados);
            // Only this error code is checked, so errors already on EstadoValidar for other
            // reasons do not stop the delete.
            if (!linea.EstadoValidar.HasError(Errors.ITEMS_LineaConGruposAsociados))
                using (var dpCx = context.CloneOrDefault())
                    using (var transaction = dpCx.BeginTransaction())
                        try
                        {
                            if (await dpCx.DeleteAsync(linea))
                                transaction.Commit();
                            else
                                transaction.Rollback();
                        }
                        catch (Exception ex)
                        {
                            // The caller finds out about the failure only through this
                            // inconsistency, because the method itself returns nothing.
                            linea.EstadoValidar.AddInconsistencia(string.Empty, string.Empty, ex);
                            transaction.Rollback();
                        }
        }
        #endregion


        #region Activos Fijos

        /// <summary>
        /// A blank serial becomes the asset id, left-padded with zeros to 20 characters. For
        /// example, id 345 gives "00000000000000000345". Nothing happens for a null asset, a serial
        /// that is already filled, or an id of 0 or less.
        /// </summary>
        internal static void AsignarSerieActivoFijo(Merlin_AF_ActivosFijos activo, DapperContext context)
        {
            if (activo != null && activo.StrSerie.IsNullOrEmptyOrWhiteSpace() && activo.NumIdActivo > 0)
            {
                activo.StrSerie = activo.NumIdActivo.ToString().Trim().PadLeft(20, '0');
            }

        }

        /// <summary>
        /// Fills a blank plate the same way as AsignarSerieActivoFijo, then looks for any asset
        /// that already has the resulting plate.
        /// </summary>
        internal static async Task ValidarPlacaActivoFijoAsync(Merlin_AF_ActivosFijos activo, DapperContext context)
        {
            if (activo != null && activo.StrPlaca.IsNullOrEmptyOrWhiteSpace() && activo.NumIdActivo > 0)
            {
                activo.StrPlaca = activo.NumIdActivo.ToString().Trim().PadLeft(20, '0');
            }


            using (var dpCx = context.Clone())
            {
                var tmpExiste = await dpCx.Select<Merlin_AF_ActivosFijos>()
                    .Where(x => x.StrPlaca == activo.StrPlaca)
                    .FirstOrDefaultAsync();

                // A match with the same id is the asset itself, so saving an existing asset again
                // does not raise the duplicate-plate error. A match with a different id does.
                activo.HandleError(tmpExiste != null && activo.NumIdActivo != tmpExiste.NumIdActivo, Errors.ACTIVOSFIJOS_PlacaAsociadaAOtroActivo);
            }
        }

        internal static void ValidarItemActivoFijo(Merlin_AF_ActivosFijos activo, DapperContext context)
        {
            activo.HandleError(activo.NumIdConcepto == 0, Errors.ACTIVOSFIJOS_SinItemAsignado);
        }

        /// <summary>
        /// The type and the depreciation method are each taken from the asset's item only when they
        /// are zero or null. GetItemAsync is called once per missing value, so up to two times.
        /// Each value that is filled in is added to the refresh-and-update list.
        /// </summary>
        internal static async Task AsignarTipoYMetodoDepreciacionAsync(Merlin_AF_ActivosFijos activo, DapperContext context)
        {
            if (activo.IntIdTipoActivo.IsZeroOrNull())
            {
                var item = await GetItemAsync(activo.NumIdConcepto, context);
                activo.IntIdTipoActivo = item.IntIdtipoActivo;
                activo.AddToRefreshAndUpdateList(nameof(activo.IntIdTipoActivo));
            }
            if (activo.IntIdmetodoDepreciacion.IsZeroOrNull())
            {
                var item = await GetItemAsync(activo.NumIdConcepto, context);
                activo.IntIdmetodoDepreciacion = item.Int_AF_IdMetodoDepreciacion;
                activo.AddToRefreshAndUpdateList(nameof(activo.IntIdmetodoDepreciacion));
            }

            // These checks run after the defaults are applied, so they fail only when the item
            // also has no type or method to give.
            activo.HandleError(activo.IntIdTipoActivo.IsZeroOrNull(), Errors.ACTIVOSFIJOS_TipoActivorequerido);
            activo.HandleError(activo.IntIdmetodoDepreciacion.IsZeroOrNull(), Errors.ACTIVOSFIJOS_MetodoDepreciacionRequerido);
        }

        /// <summary>
        /// Runs only when a type is set and the useful life is zero or null. It then copies the
        /// life from the cached asset type and sets the unit to years. A life that is already set
        /// keeps its existing unit.
        /// </summary>
        internal static async Task AsignarVidaUtilAsync(Merlin_AF_ActivosFijos activo, DapperContext context)
        {
            if (activo.IntIdTipoActivo != 0 && activo.NumValorVidaUtil.IsZeroOrNull())
            {
                Merlin_AF_TiposDeActivos tipo = await CacheInfo.Cache.GetAsync<Merlin_AF_TiposDeActivos>(activo.IntIdTipoActivo, context, false);
                activo.NumValorVidaUtil = (tipo.NumValorVidaUtil);
                activo.AddToRefreshAndUpdateList(nameof(activo.NumValorVidaUtil));
                activo.IntIdUmVidaUtil = (int)TiempoUnidadMedida.Ano;
            }
        }

        #region Clon

        /// <summary>
        /// Crea una copia del activo sin identificador, placa ni serie
        /// </summary>
        /// <param name="activo"></param>
        /// <returns></returns>
        private static Merlin_AF_ActivosFijos CrearClonActivoFijo(Merlin_AF_ActivosFijos activo)
        {
            // The id, plate and serial are left empty, so once the copy is saved and gets an id
            // above 0, AsignarSerieActivoFijo and ValidarPlacaActivoFijoAsync can fill its serial
            // and plate from that id.
            return new Merlin_AF_ActivosFijos
            {
                NumIdActivo = 0,
                StrPlaca = string.Empty,
                NumIdConcepto = activo.NumIdConcepto,
                IntIdmetodoDepreciacion = activo.IntIdmetodoDepreciacion,
                NumValorVidaUtil = activo.NumValorVidaUtil,
                IntIdUmVidaUtil = activo.IntIdUmVidaUtil,
                StrSerie = string.Empty,
                StrIdParte = activo.StrIdParte,
                StrIdMarca = activo.StrIdMarca,
                StrIdModelo = activo.StrIdModelo,
                DatFechaCompra = activo.DatFechaCompra,
                StrIdDocumentoCompra = activo.StrIdDocumentoCompra,
                IntiDCentroDeCostos = activo.IntiDCentroDeCostos,
                DatFechaFingarantia = activo.DatFechaFingarantia,
                IntIdTipoActivo = activo.IntIdTipoActivo,
                Intidpoliza = activo.Intidpoliza
            };
        }

        #endregion
        #endregion
        #region Importar Precios

        /// <summary>
        /// Both queries return price detail columns, then a _SplitPoint_ column, then price list
        /// columns. They keep only non-system lists of type 1, ordered by list name. The manual
        /// variant filters on the item's own id. The other filters on the concept id of a row
        /// joined from the cost table.
        /// </summary>
        private static string GetQueryPreciosItem(bool calculoManual)
        {
            if (calculoManual)
                return @"SELECT P.*, P.NumIdPrecio as _SplitPoint_, 
    L.* 
FROM Merlin_ListaPreciosdetalle AS P INNER JOIN 
    merlin_ListaPreciosDetalle_Activa AS Lpa ON P.NumIdPrecio = Lpa.NumIdPrecio INNER JOIN 
    Merlin_ListasPrecios AS L ON Lpa.IntIdLista = L.IntIdLista INNER JOIN 
    Merlin_ConceptosFacturacion AS I ON P.NumIdConcepto = I.NumIdConcepto 
WHERE (I.NumIdConcepto = @NumIdConcepto ) 
    and L.BitListaSistema = 0 
    and L.IntIdTipoLista = 1 ORDER BY StrNombreLista 
";
            else
                return @"SELECT	P.*, P.NumIdPrecio as _SplitPoint_, 
		L.* 
	FROM Merlin_ListaPreciosdetalle AS P INNER JOIN 
   merlin_ListaPreciosDetalle_Activa AS Lpa ON P.NumIdPrecio = Lpa.NumIdPrecio INNER JOIN 
   Merlin_ListasPrecios AS L ON Lpa.IntIdLista = L.IntIdLista INNER JOIN 
   Merlin_ConceptosFacturacion AS I ON P.NumIdConcepto = I.NumIdConcepto RIGHT OUTER JOIN 
   Merlin_ConceptosFacturacion_Costos AS C ON Lpa.NumIdConcepto = C.NumIdConcepto 
WHERE (C.NumIdConcepto = @NumIdConcepto ) 
	and L.BitListaSistema = 0 
	and L.IntIdTipoLista = 1 ORDER BY StrNombreLista ";
        }

        /// <summary>
        /// Builds one price row per non-system list of type 1 for the item, using a cross join.
        /// Prices and taxes start at zero, dates are the current time, and the profit percentage is
        /// copied from the list. The columns follow the same price-then-_SplitPoint_-then-list
        /// layout as GetQueryPreciosItem.
        /// </summary>
        internal static string GetQueryPreciosNuevos()
        {
            return @"select 
    0 as NumIdPrecio, 
    lpr.IntIdLista, 
    itm.NumIdConcepto, 
    GETDATE() as DatFechaActivacion , 
    0 as NumValorFacturacion, 
    '' as StrUsuarioCrea, 
    GETDATE() as DatFechaCrea, 
    null as StrUsuarioModifica, 
    null as DatFechaModifica, 
    CAST(1 as bit) as BitImpuestosIncluidos, 
    CAST(0 as numeric(18,3)) as NumValorFacturacionAntesImpuestos, 
    CAST(0 as numeric(18,3)) as NumValorImpuestos, 
    lpr.NumPorcentajeUtilidad, 
    CAST(0 as numeric(18,3)) as PrecioRegular, 
    CAST(0 as numeric) as _SplitPoint_, 
    lpr.IntIdLista, 
    lpr.StrCodigoLista, 
    lpr.StrNombreLista, 
    lpr.BitListaSistema, 
    lpr.StrUsuarioCrea, 
    lpr.DatFechaCrea, 
    lpr.IntIdmoneda, 
    lpr.IntIdTipoLista, 
    lpr.NumPorcentajeUtilidad 
    from Merlin_ConceptosFacturacion AS itm 
        CROSS JOIN Merlin_ListasPrecios AS lpr 
    where itm.NumIdConcepto = @NumIdConcepto 
        and lpr.IntIdTipoLista = 1 
        and lpr.BitListaSistema = 0 
";
        }

        /// <summary>
        /// Works back from the suggested price to a price before tax. Fixed sales-tax amounts are
        /// subtracted first, then the remainder is divided by one plus the summed sales-tax rates.
        /// Example: suggested 119, no fixed amount and a 19 percent rate gives 100. With a cost of
        /// 80, CostoUtilidad gives 25.00 and the price method gives 20.00. A null cost counts as 0.
        /// </summary>
        private static void CalcularUtilidadSinImpuestos(Merlin_ConceptosFacturacion_Costos item, Merlin_ListaPreciosdetalle precio, MetodoCaluloPrecio metodoCalculo)
        {
            decimal costo = item.NumCostoUltimo ?? 0;
            // Only taxes flagged with BitImpuestoVentas are counted, both for the rates here and
            // for the fixed amounts on the next line.
            decimal impuestos = item.Impuestos.Where(i => i.Merlin_ConceptosFacturacion1.BitImpuestoVentas).Sum(s => s.Merlin_ConceptosFacturacion1.NumTasaImpuesto);
            decimal valorImpuestos = item.Impuestos.Where(i => i.Merlin_ConceptosFacturacion1.BitImpuestoVentas).Sum(s => s.NumValorImpuesto);
            decimal precioVenta = precio.PrecioSugerido - valorImpuestos;
            precioVenta /= 1 + impuestos / 100;
            decimal utilidad = metodoCalculo == MetodoCaluloPrecio.CostoUtilidad ? CalcularMargenSobreCosto(costo, precioVenta) : CalcularMargenSobrePrecio(costo, precioVenta);
            precio.NumPorcentajeUtilidad = Math.Round(utilidad * 100, 2);
        }

        /// <summary>
        /// Same as CalcularUtilidadSinImpuestos, but the suggested price is used as it is, with no
        /// taxes taken out.
        /// </summary>
        private static void CalcularUtilidad(Merlin_ConceptosFacturacion_Costos item, Merlin_ListaPreciosdetalle precio, MetodoCaluloPrecio metodoCalculo)
        {
            decimal costo = item.NumCostoUltimo ?? 0;
            decimal precioVenta = precio.PrecioSugerido;
            decimal utilidad = metodoCalculo == MetodoCaluloPrecio.CostoUtilidad ? CalcularMargenSobreCosto(costo, precioVenta) : CalcularMargenSobrePrecio(costo, precioVenta);
            precio.NumPorcentajeUtilidad = Math.Round(utilidad * 100, 2);
        }

        internal static decimal CalcularMargenSobreCosto(decimal costo, decimal precioVenta)
        {
            // Markup on cost: cost 80 and price 100 give 0.25. A zero cost has no markup, so it
            // gives 0.
            return costo == 0 ? 0 : (precioVenta - costo) / costo;
        }

        /// <summary>
        /// Margin on price: a cost of 80 and a price of 100 give 0.2. There is no zero check here,
        /// so a price of 0 raises DivideByZeroException.
        /// </summary>
        internal static decimal CalcularMargenSobrePrecio(decimal costo, decimal precioVenta)
        {
            return (precioVenta - costo) / precioVenta;
        }

        internal static void AsignarEstadoPrecio(Merlin_ListaPreciosdetalle precio)
        {
            // Compares the suggested price with the current billing value. For example, suggested
            // 120 against current 100 gives "Ok", 90 against 100 gives "No", and equal values give
            // "Same".
            precio.Status = precio.PrecioSugerido > precio.NumValorFacturacion ? "Ok" : precio.PrecioSugerido < precio.NumValorFacturacion ? "No" : "Same";
        }

        internal static InfoCambioPrecio CrearInfoCambioPrecio(Merlin_ConceptosFacturacion_Costos costo)
        {
            // Null previous or current costs become 0. Unlike CalcularUtilidadSinImpuestos, the
            // rate and fixed-amount sums here include every linked tax, not only sales taxes.
            return new InfoCambioPrecio
            {
                IdItem = costo.NumIdConcepto,
                NombreItem = costo.Merlin_ConceptosFacturacion.StrDescripcionConcepto,
                CostoAnterior = (costo.NumCostoAnteriorUltimo ?? 0),
                CostoActual = (costo.NumCostoUltimo ?? 0),
                TasaImpuestosPorcentuales = costo.Impuestos.Sum(s => s.Merlin_ConceptosFacturacion1.NumTasaImpuesto),
                ValorImpuestosFijos = costo.Impuestos.Sum(s => s.NumValorImpuesto)
            };
        }

        internal static EstadoProceso ValidarColumnasImportarPrecios(string path)
        {
            // The import file must contain these four headers. The check and its result are left
            // to ValidateRequiredColumns on the path.
            List<string> required = new List<string>
    {
        "Item",
        "CodBarras",
        "NuevoPrecio",
        "IdLista"
    };
            return path.ValidateRequiredColumns(required, 0, 1);
        }

        internal static void ActualizarPreciosImportados(List<InformeImportarPrecios> procesados, DapperContext contexto)
        {
            // The work runs in Task.Run and is not awaited, so this method returns before any row
            // is updated. Progress is shown through each row's EstadoDeProcesamiento.
            Task.Run(async () =>
            {
                using (var dpCx = contexto.Clone())
                {
                    // The loop goes over the result of ToDList rather than over procesados itself.
                    foreach (var p in procesados.ToDList())
                    {
                        // Stops the whole loop when cancel is requested; a row with no item is
                        // skipped.
                        if (CancelarImport)
                        {
                            break;
                        }
                        if (p.Item == null) continue;
                        p.Item.ModificarPropiedadGlobal = true;
                        if (p.Item.BitEsImpuesto)
                        {
                            var item = p.Item;
                            // This always finds the first tax, since it matches on Merlin_Impuestos_x_Concepto[0]'s
                            // own id. An empty tax list throws here.
                            var impuesto = item.Merlin_Impuestos_x_Concepto.FirstOrDefault(x => x.NumIdConcepto == item.Merlin_Impuestos_x_Concepto[0].NumIdConcepto);
                            if (impuesto != null)
                            {
                                impuesto.Merlin_ConceptosFacturacion1.NumTasaImpuesto = p.NuevoPrecio;
                                await dpCx.UpdateAsync(impuesto.Merlin_ConceptosFacturacion1);
                            }
                        }
                        else
                        {
                            // For an item that is not a tax, the imported value is written to
                            // NumPrecioCompra through AddOrUpdate before the item row is saved.
                            p.Item.AddOrUpdate(q => q.NumPrecioCompra, p.NuevoPrecio);
                            await dpCx.UpdateAsync(p.Item);
                        }
                        // The pre-increment makes the first updated row show 1. The total is the
                        // whole list, including skipped rows, so the last figure can end below the
                        // total. The 5 ms delay follows each update.
                        p.EstadoDeProcesamiento = $"⌛¡Actualizado(s) {++ItemsActualizados} de {procesados.Count}";
                        await Task.Delay(5);

                    }
                    // Reached when the loop ends, either normally or through the cancel break.
                    ModeloImportPrecios = string.Empty;
                }
            });
        }

        /// <summary>
        /// A value that parses as a number is looked up as a concept id, and the result is returned
        /// only if that concept is a tax. A numeric value is never tried as a name. Any other value
        /// is matched against tax descriptions after trimming and lowercasing both sides, so " IVA
        /// " matches "iva", and the first match wins.
        /// </summary>
        internal static async Task<Merlin_ConceptosFacturacion> BuscarImpuestoAsync(DapperContext dpCx, string value)
        {
            if (decimal.TryParse(value.Trim(), out decimal id))
            {
                var byId = await dpCx.Select<Merlin_ConceptosFacturacion>()
                    .WithNoLock()
                    .Where(id, nameof(Merlin_ConceptosFacturacion.NumIdConcepto))
                    .FirstOrDefaultAsync();
                return byId != null && byId.BitEsImpuesto ? byId : null;
            }
            return (await dpCx.Cx.QueryAsync<Merlin_ConceptosFacturacion>("\r\nselect top 1 *\r\n   from Merlin_ConceptosFacturacion with (nolock)\r\n   where BitEsImpuesto = 1\r\n     and lower(ltrim(rtrim(StrDescripcionConcepto))) = lower(ltrim(rtrim(@Nombre)))\r\n",
                new { Nombre = value.Trim() })).FirstOrDefault();
        }

        private class ToolTipHelper
        {
            public decimal Valor { get; set; }
            public string ValorString { get; set; }
            public string Descripcion { get; set; }
        }

        #endregion

        #region Importar Impuestos

        public static partial class Impuestos
        {
            /// <summary>
            /// An id of 0 or less returns false without touching the database. Otherwise every tax
            /// link of the item is deleted, and the method returns true whether or not any rows
            /// existed.
            /// </summary>
            public static async Task<bool> EliminarImpuestosDeItemAsync(decimal numIdConcepto, DapperContext context)
            {
                if (numIdConcepto <= 0) return false;
                using (var dpCx = context.Clone())
                {
                    await dpCx.ExecuteAsync(@"delete from Merlin_Impuestos_x_Concepto where NumIdConcepto = @NumIdConcepto",
                        param: new { NumIdConcepto = numIdConcepto });
                    return true;
                }
            }

            /// <summary>
            /// Runs three deletes in one batch: active price rows, then price detail rows, then the
            /// tax concept itself. Rows that refer to the tax are removed before the tax. Any
            /// exception is recorded on the tax's EstadoValidar, and the method returns false.
            /// </summary>
            public static async Task<bool> IntentarEliminarImpuestoAsync(Merlin_ConceptosFacturacion impuesto, DapperContext context)
            {
                bool eliminado = false;
                using (var dpCx = context.Clone())
                {
                    try
                    {
                        string cmd = @"delete from merlin_ListaPreciosDetalle_Activa where NumIdConcepto = @Idimpuesto 
delete from Merlin_ListaPreciosdetalle where NumIdConcepto = @Idimpuesto 
delete from Merlin_ConceptosFacturacion where NumIdConcepto = @Idimpuesto 
";
                        await dpCx.ExecuteAsync(cmd, param: new { Idimpuesto = impuesto.NumIdConcepto });
                        eliminado = true;
                    }
                    catch (Exception ex)
                    {
                        impuesto.EstadoValidar.AddInconsistencia(string.Empty, nameof(IntentarEliminarImpuestoAsync), ex);
                    }
                }
                return eliminado;
            }


            public static async Task<List<Merlin_ConceptosFacturacionTipoImpuesto>> GetTiposImpuestoAsync(DapperContext context)
            {
                using (var dpCx = context.Clone())
                {
                    var tipos = await dpCx
                        .Select<Merlin_ConceptosFacturacionTipoImpuesto>()
                        .ToListAsync();
                    return tipos;
                }
            }

            /// <summary>
            /// The PreparadoParaEditarImpuesto flag makes candidate loading, validation and handler
            /// wiring run once. Any property change on a module or tag sets the flag back to false,
            /// so the next call loads everything again and adds new handlers. The type-change
            /// handler further down is added on every call, whether or not the flag is set.
            /// </summary>
            public static async Task PrepararImpuestoParaEditarAsync(Merlin_ConceptosFacturacion impuesto, DapperContext context)
            {
                using (var dpCx = context.Clone())
                {
                    if (!impuesto.PreparadoParaEditarImpuesto)
                    {
                        impuesto.PreparadoParaEditarImpuesto = true;
                        await CargarCandidatosAsync(impuesto, dpCx);
                        await ValidarImpuestoAsync(impuesto, null, dpCx, false);
                        foreach (Merlin_Modulos m in impuesto.ModulosAplicaImpuestos)
                        {
                            m.PropertyChanged += (sender, _) =>
                            {
                                var modulo = (Merlin_Modulos)sender;
                                // Any property change on a module revalidates its IsSelected
                                // property on the local copy only.
                                modulo.UpdateAndValidateLocally(modulo.GetPropertyName(() => modulo.IsSelected));
                                impuesto.PreparadoParaEditarImpuesto = false;
                            };
                        }
                        foreach (EvvaRex_Tags tag in impuesto.EtiquetasRubroImpuesto)
                        {
                            tag.PropertyChanged += (sender, _) =>
                            {
                                var etiqueta = (EvvaRex_Tags)sender;
                                etiqueta.UpdateAndValidateLocally(etiqueta.GetPropertyName(() => etiqueta.IsSelected));
                                impuesto.PreparadoParaEditarImpuesto = false;
                            };

                        }
                    }
                    impuesto.PropertyChanged += (_, e) =>
                    {
                        // When the tax type id changes, the related navigation property
                        // Merlin_ConceptosFacturacionTipoImpuesto is refreshed and validated
                        // locally.
                        if (e.PropertyName == nameof(impuesto.IntIdTipoImpuesto))
                        {
                            impuesto.UpdateAndValidateLocally(nameof(impuesto.Merlin_ConceptosFacturacionTipoImpuesto));
                        }
                    };
                }
            }
            /// <summary>
            /// Loads all tax types, then runs one query per type for the concepts that are taxes of
            /// that type. Each result list is attached to its type as an ObservableCollection.
            /// </summary>
            public static async Task<List<Merlin_ConceptosFacturacionTipoImpuesto>> GetImpuestosPorTipoAsync(DapperContext context)
            {
                using (var dpCx = context.Clone())
                {
                    var tipos = await GetTiposImpuestoAsync(dpCx);
                    foreach (var item in tipos)
                    {
                        var impuestos = await dpCx.Select<Merlin_ConceptosFacturacion>()
                            .Where(x => x.IntIdTipoImpuesto == item.IntIdTipoImpuesto && x.BitEsImpuesto == true)
                                .ToListAsync();
                        item.Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>(impuestos);
                    }
                    return tipos;
                }
            }
        }
        #endregion

    }




}

/*
 * Manages item prices. It checks shelf-label print parameters and marks labels as printed. It
 * creates and reads active list prices. It imports prices from an Excel sheet in stages: a
 * preliminary per-row report, a recheck of rows still marked for update, then either a
 * single-transaction confirmation or an Excel export of SQL update scripts. It builds a price
 * calculator whose property-change handlers keep cost, price and profit rate in step, and saves
 * the calculator's result. It generates item, group and class codes from the company's digit
 * parameters. Most methods clone the given DapperContext and dispose the clone when done.
 */
using Dapper;
using Microsoft.Data.SqlClient;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Excel;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using ExcelRow = EvvaRex.Modelos.Shared.Excel.ExcelRow;
namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        public static async Task<bool> ParametrosValidosImpresionEtiquetasAsync(this IValidable vld, ModoImpresionEtiquetaEstanteria modo, int idListaPrecios, decimal grupo, decimal idItem, DateTime fechaIni, DateTime fechaFin, string listaItems, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // Every check runs, so each failing condition adds its own error to EstadoValidar.
                // The method returns true only when none were recorded.
                vld.EstadoValidar.HandleError(modo == ModoImpresionEtiquetaEstanteria.Item && idItem == 0, Errors.ITEMS_SeRequiereUnItem);
                // Because of the short-circuit &&, the updated-prices query runs only in
                // SoloPreciosActualizados mode.
                vld.EstadoValidar.HandleError(modo == ModoImpresionEtiquetaEstanteria.SoloPreciosActualizados && (await GetPreciosActualizadosParaEtiquetasEstanteriaAsync(idListaPrecios, dpCx)).Count == 0, Errors.PRECIOS_NoHayPreciosNuevos);
                vld.EstadoValidar.HandleError(modo == ModoImpresionEtiquetaEstanteria.Grupo && grupo == 0, Errors.ITEMS_DebesIndicarElGrupo);
                vld.EstadoValidar.HandleError(modo == ModoImpresionEtiquetaEstanteria.PorFecha && fechaIni > fechaFin, Errors.GENERAL_FechaInicialMayorQueFechaFinal);
                // The pattern accepts digits separated by commas, such as "10,20,3". "10, 20"
                // fails because of the space. Empty segments, as in "1,,2", still match.
                var reg = new Regex("^[0-9]*(,[0-9]*)*$");
                vld.EstadoValidar.HandleError(modo == ModoImpresionEtiquetaEstanteria.ListaItems && (listaItems.IsNullOrEmptyOrWhiteSpace() || !reg.IsMatch(listaItems)), Errors.GENERAL_ListaNumericaNoEsVálida);
                // Unlike the checks above, a price list is required in every mode.
                vld.EstadoValidar.HandleError(idListaPrecios == 0, Errors.DOCUMENTO_LaListaDePreciosRequerida);
                return !vld.EstadoValidar.TieneInconsistencias;
            }
        }
        public static async Task MarcarPreciosEstanteriaComoImpresosAsync(this IValidable vld, List<decimal> items, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                // Holds the item being processed so the error message names the item whose update
                // failed.
                decimal tmpItem = 0;
                // All items are cleared in one transaction. If any update throws, the rollback
                // leaves every item's EtiquetaPreciosPorImprimir flag unchanged.
                dpCx.BeginTransaction();
                try
                {
                    var cmd = "update Merlin_ConceptosFacturacion_Costos " +
                            "   set EtiquetaPreciosPorImprimir = 0 " +
                            "   where NumIdConcepto = @NumIdConcepto ";
                    foreach (decimal item in items)
                    {
                        tmpItem = item;
                        await dpCx.ExecuteAsync
                            (cmd, new { NumIdConcepto = item });
                    }
                    dpCx.Commit();
                }
                catch (Exception ex)
                {
                    dpCx.Rollback();
                    // The error is recorded on the caller's EstadoValidar and not rethrown, so
                    // callers must check TieneInconsistencias.
                    vld.EstadoValidar.AddInconsistencia("", $"ItemFuncs.Precios.MarcarPreciosEstanteriaComoImpresosAsync({tmpItem})", ex);
                }
            }
        }
        public static async Task<Merlin_ListaPreciosdetalle> CreatePrecioAsync(int idLista, decimal idItem, decimal precio, bool impuestoIncluido, DapperContext context, DateTime? fechaActivacion = null)
        {
            using (var dpCx = context.Clone())
            {
                var activo = await GetPrecioActivoAsync(idLista, idItem, context);
                // If the active price already equals the requested one, no row is inserted and the
                // existing record is returned. Any other value, including a different
                // tax-inclusion flag with the same amount, inserts a new row.
                if (activo != null && activo.NumValorFacturacion == precio) return activo;
                // The server clock supplies the creation date. It is also the activation date when
                // fechaActivacion is null, so the new price takes effect at once.
                var serverDat = await DataRepository.SrvFuncs.NowOnServerAsync(context);
                var newPrice = new Merlin_ListaPreciosdetalle()
                {
                    IntIdlista = idLista,
                    NumIdConcepto = idItem,
                    DatFechaActivacion = fechaActivacion ?? serverDat,
                    NumValorFacturacion = precio,
                    StrUsuariocrea = dpCx.UserName,
                    DatFechacrea = serverDat,
                    BitImpuestosIncluidos = impuestoIncluido
                };
                await dpCx.InsertAsync(newPrice);
                return newPrice;
            }
        }
        public static async Task<Merlin_ListaPreciosdetalle> GetPrecioActivoAsync(int idLista, decimal idItem, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                // The where clause filters on columns of the active-price table. Only detail rows
                // that have a matching active entry for the list and item come back, and the first
                // one is taken.
                var cmd = "select * " +
                    "   from Merlin_ListaPreciosdetalle as det " +
                    "       left outer join merlin_ListaPreciosDetalle_Activa as act " +
                    "           on det.NumIdPrecio = act.NumIdPrecio " +
                    "   where act.IntIdLista = @IntIdLista " +
                    "       and act.NumIdConcepto = @NumIdConcepto " +
                    "";
                return (await dpCx.QueryAsync<Merlin_ListaPreciosdetalle>(cmd, new { IntIdLista = idLista, NumIdConcepto = idItem })).FirstOrDefault();
            }
        }
        public static async Task<List<InformeImportarPrecios>> InformePreeliminarImportarPrecios(string excelPath, ProgresoTarea progreso, DapperContext context)
        {
            List<InformeImportarPrecios> precios = new List<InformeImportarPrecios>();
            using (var dpCx = context.Clone())
            {
                // A missing file yields an empty list, with no error entry.
                if (File.Exists(excelPath))
                {
                    var validacionColumnas = ValidarColumnasImportarPrecios(excelPath);
                    // If the sheet's columns do not pass validation, the rows are not read. The
                    // result is a single entry that carries those inconsistencies and their text
                    // in Observaciones.
                    if (validacionColumnas.TieneInconsistencias)
                    {
                        var error = new InformeImportarPrecios();
                        error.EstadoValidar.JoinSimple(validacionColumnas, GrupoInconsistencias.Local);
                        error.Observaciones = validacionColumnas.ToString();
                        precios.Add(error);
                        return precios;
                    }
                    var datos = await ExcelFuncs.ReadSheet(excelPath, progreso: progreso, validateFileName: false);
                    progreso.IniciarProgreso(datos.Rows.Count);
                    foreach (ExcelRow row in datos.Rows)
                    {
                        var precio = new InformeImportarPrecios()
                        {
                            NumIdConcepto = row.GetCellByHeader("Item").GetValue<decimal>(),
                            StrCodBarras = row.GetCellByHeader("CodBarras").GetValue<string>(),
                            NuevoPrecio = row.GetCellByHeader("NuevoPrecio").GetValue<decimal>(),
                            Idlista = row.GetCellByHeader("IdLista").GetValue<int>()
                        };
                        // A row with no barcode and a zero new price is flagged but not added to
                        // the returned list. Only rows that go through the three validations
                        // appear in the report.
                        if (precio.StrCodBarras.IsNullOrEmptyOrWhiteSpace() && precio.NuevoPrecio == 0)
                        {
                            precio.HandleError(true, Errors.PRECIOS_ItemSinPrecio);
                        }
                        else
                        {
                            await ValidarPreciosEditados(precio, dpCx);
                            await ValidarCodigoBarras(precio, dpCx);
                            await ValidarListaPrecios(precio, dpCx);
                            precio.Observaciones = precio.EstadoValidar.ToString();
                            // A row is marked for update only when the validations left no
                            // observation text.
                            precio.Actualizar = precio.Observaciones.IsNullOrEmptyOrWhiteSpace();
                            precios.Add(precio);
                        }
                        progreso.ActualizarProgreso();
                    }
                    progreso.FinalizarProgreso();
                }
                return precios;
            }
        }
        /// <summary>
        /// Accepts the report list, progress tracker and context, but its body is empty.
        /// </summary>
        public static async Task ImportarPreciosDeExcelAsync(List<InformeImportarPrecios> precios, ProgresoTarea progreso, DapperContext context)
        {
        }
        public static async Task GenerarScriptImportarPreciosAsync(List<InformeImportarPrecios> precios, ProgresoTarea progreso, DapperContext context)
        {
            var tmpPrecio = precios.First();
            // The exported sheet leaves out not-mapped properties and the Item and InfoPrecio
            // fields.
            var config = new FieldsToExportConfiguration()
            {
                ExcludeNotMapped = true,
                ExcludedFields = new List<string>() { "Item", "InfoPrecio" }
            };
            using (DapperContext dpCx = context.Clone())
            {
                progreso.IniciarProgreso(precios.Count, "Importando.");
                foreach (var precio in precios)
                {
                    progreso.ActualizarProgreso(precio.StrCodBarras);
                    if (precio.Actualizar)
                    {
                        if (precio.InfoPrecio != null)
                        {
                            // The price is formatted with two decimals, and any comma becomes a
                            // dot so the SQL literal parses. For example, 1234.5 under a culture
                            // with a decimal comma becomes "1234,50" and then "1234.50". Rows with
                            // no InfoPrecio get no script.
                            precio.ScriptActualizarPrecio = $"update Merlin_ListaPreciosdetalle set NumValorFacturacion = {(precio.NuevoPrecio.ToString("F2").Replace(",", "."))} where NumIdPrecio = {precio.InfoPrecio.NumIdPrecio}";
                        }
                    }
                }
                // Every entry is exported, whether or not it received a script. The file name
                // carries the local time.
                await Funcs.SendToExcel(precios, $"InformePrecios_{DateTime.Now.ToAnsiPlain()}", progreso, dpCx, config);
            }
        }
        public static async Task ValidarConflictosImportacionAsync(List<InformeImportarPrecios> precios, DapperContext context)
        {
            using var dpCx = context.Clone();
            // Only entries still marked Actualizar are rechecked. ConfirmarImportacionPreciosAsync
            // later skips any entry whose EstadoValidar has inconsistencies.
            foreach (var informe in precios.Where(x => x.Actualizar))
            {
                await ValidarPrecioYaFueModificado(informe, dpCx);
                await ValidarPreciosEditados(informe, dpCx);
            }
        }
        public static async Task ConfirmarImportacionPreciosAsync(List<InformeImportarPrecios> precios, ProgresoTarea progreso, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // Only entries marked for update with no inconsistencies are saved. If there are
                // none, progress is closed and nothing is written.
                List<InformeImportarPrecios> preciosParaActualizar = precios.Where(x => x.Actualizar && !x.EstadoValidar.TieneInconsistencias).ToList();
                if (preciosParaActualizar.Count == 0)
                {
                    progreso.FinalizarProgreso();
                    return;
                }
                progreso.IniciarProgreso(preciosParaActualizar.Count, "Guardando");
                // All authorized changes share one transaction. The first entry whose
                // authorization records an inconsistency rolls back every change made before it.
                dpCx.BeginTransaction();
                try
                {
                    foreach (var informe in preciosParaActualizar)
                    {
                        progreso.ActualizarProgreso(informe.DescripcionItem);
                        await _AutorizarCambioPrecio(informe, dpCx);
                        if (informe.EstadoValidar.TieneInconsistencias)
                        {
                            dpCx.Rollback();
                            progreso.FinalizarProgreso();
                            return;
                        }
                    }
                    dpCx.Commit();
                    progreso.FinalizarProgreso();
                    // The load report is generated only after the commit succeeds.
                    GenerarInformeCargaDatosDesdeExcel(preciosParaActualizar, dpCx);
                }
                catch (Exception ex)
                {
                    dpCx.Rollback();
                    progreso.FinalizarProgreso();
                    // The exception is attached to the first entry of the full list. That list is
                    // not empty here, because at least one entry passed the filter.
                    precios.First().EstadoValidar.AddInconsistencia("", "ItemFuncs.ConfirmarImportacionPreciosAsync()", ex);
                }
            }
        }
        public static async Task<CalculadoraPrecio> CrearCalculadoraDePreciosAsync(decimal idItem, bool makeItValidable, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // This flag guards against re-entry. While a handler writes a derived value back
                // into a price, the change events that write raises are ignored, so they do not
                // trigger a second recalculation.
                bool actualizandoPrecio = false;
                var item = await GetItemAsync(idItem, dpCx);
                // The calculator is built even when the item is not found. In that case it is
                // returned without cost, taxes, prices or handlers.
                CalculadoraPrecio calculadora = new CalculadoraPrecio(item, dpCx);
                if (item != null)
                {
                    // An item with no stored cost record gets an in-memory one from
                    // CrearNuevoUltimoCostoAsync. That record is not saved here.
                    item.UltimoCosto = await GetUltimoCostoByItemIdAsync(item.NumIdConcepto, context) ?? await CrearNuevoUltimoCostoAsync();
                    item.UltimoCosto.Impuestos = await GetImpuestosPorConcepto(idItem, dpCx);
                    item.UltimoCosto.Precios = new AsyncObservableCollection<Merlin_ListaPreciosdetalle>(await ReadPreciosYTasaUtilidadAsync());
                    // The standard cost before any edit is kept.
                    // GuardarCambioPrecioCalculadoraAsync later stores it as
                    // NumCostoAnteriorUltimo.
                    calculadora.CostoAnterior = item.NumValorCostoEstandar;
                    // Only a validable calculator subscribes the handlers below. Without them,
                    // edits to cost, price or profit rate do not recalculate anything.
                    if (makeItValidable)
                    {
                        item.PropertyChanged += Item_PropertyChanged;
                        item.UltimoCosto.PropertyChanged += UltimoCosto_PropertyChanged;
                        foreach (var precio in item.UltimoCosto.Precios)
                        {
                            await SetTasaUtilidadAsync(precio, dpCx);
                            precio.PropertyChanged += Precio_PropertyChanged;
                        }
                    }
                }
                return calculadora;
                // An item without a cost record starts from its standard cost.
                Task<Merlin_ConceptosFacturacion_Costos> CrearNuevoUltimoCostoAsync()
                {
                    return Task.FromResult(new Merlin_ConceptosFacturacion_Costos { NumIdConcepto = item.NumIdConcepto, NumCostoUltimo = item.NumValorCostoEstandar });
                }
                // The item's prices for the manual calculation, each with its list's profit rate.
                async Task<List<Merlin_ListaPreciosdetalle>> ReadPreciosYTasaUtilidadAsync()
                {
                    var precios = await GetPreciosActualesByItemAsync(item.NumIdConcepto, dpCx, true);
                    foreach (var precio in precios)
                        await SetTasaUtilidadAsync(precio, dpCx);
                    return precios;
                }
                void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
                {
                    // A change to the standard cost or to the last cost recalculates the item's
                    // tax rate through the calculator.
                    if (e.PropertyName == nameof(Merlin_ConceptosFacturacion.NumValorCostoEstandar) 
                        && !actualizandoPrecio)
                    {
                        CalcularTarifaImpuestoItem(calculadora);
                    }
                }
                void UltimoCosto_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
                {
                    if (e.PropertyName == nameof(Merlin_ConceptosFacturacion_Costos.NumCostoUltimo) && !actualizandoPrecio)
                    {
                        CalcularTarifaImpuestoItem(calculadora);
                    }
                }
                void Precio_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
                {
                    var precio = sender as Merlin_ListaPreciosdetalle;
                    if (precio == null) return;
                    // Editing a price amount makes it the calculator's new price, and the profit
                    // percentage is derived from it.
                    if (e.PropertyName == nameof(Merlin_ListaPreciosdetalle.NumValorFacturacion) && !actualizandoPrecio)
                    {
                        calculadora.NuevoPrecio = precio.NumValorFacturacion;
                        calculadora.CalculateUtilidadPercentage();
                    }
                    // Editing the profit rate works the other way round. The new price is computed
                    // from the rate and written into the price with the flag set. Without the
                    // flag, that write would re-enter the branch above. The percentage is then
                    // recomputed from the written price.
                    if (e.PropertyName == nameof(Merlin_ListaPreciosdetalle.NumPorcentajeUtilidad) && !actualizandoPrecio)
                    {
                        calculadora.PorcentajeUtilidadActual = precio.NumPorcentajeUtilidad;
                        calculadora.CalcularNuevoPrecio();
                        actualizandoPrecio = true;
                        precio.NumValorFacturacion = calculadora.NuevoPrecio;
                        item.UltimoCosto.Precios.Refresh();
                        calculadora.CalculateUtilidadPercentage();
                        actualizandoPrecio = false;
                    }
                }
            }
        }
        public static async Task GuardarCambioPrecioCalculadoraAsync(CalculadoraPrecio calculadora, DapperContext context)
        {
            // The edited standard cost becomes the cost row's last cost before anything is saved.
            calculadora.Item.UltimoCosto.NumCostoUltimo = calculadora.Item.NumValorCostoEstandar;
            using (DapperContext dpCx = context.Clone())
            {
                // The steps run in order: save the cost row, confirm the price change on that cost
                // row through ConfirmarCambioDePrecioAsync, then store the item's standard cost.
                await GuardarNuevoCosto();
                await ConfirmarCambioDePrecioAsync(calculadora.Item.UltimoCosto, context);
                await GuardarNuevoCostoActualItem();

                // The item's cost row takes the edited cost, dated now, with the cost it replaces
                // and its prices pending until ConfirmarCambioDePrecioAsync marks them.
                async Task GuardarNuevoCosto()
                {
                    var costo = calculadora.Item.UltimoCosto;
                    costo.NumIdConcepto = calculadora.Item.NumIdConcepto;
                    costo.NumCostoAnteriorUltimo = calculadora.CostoAnterior;
                    costo.DatFechaCosto = await DataRepository.SrvFuncs.NowOnServerAsync(dpCx);
                    costo.PrecioActualizado = false;
                    // The cost row is updated if one exists for the item's key and inserted
                    // otherwise.
                    if (await dpCx.ExistsAsync<Merlin_ConceptosFacturacion_Costos>(costo.NumIdConcepto))
                        await dpCx.UpdateAsync(costo);
                    else
                        await dpCx.InsertAsync(costo);
                }
                // The item keeps the edited cost as its standard cost.
                async Task GuardarNuevoCostoActualItem()
                {
                    // Only the NumValorCostoEstandar column of the item is written.
                    await dpCx.UpdateAsync(calculadora.Item, calculadora.Item.GetMemberNames(g => g.NumValorCostoEstandar));
                }
            }

        }
        public static async Task<List<T>> GetFichaTecnicaByIdITemAsync<T>(decimal idItem, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                string cmd = "select * from EvvaRex_vw_ABH_SOA_FichatecnicaProduccion " +
                    "   where NumIdConceptoPadre = @NumIdConceptoPadre ";
                // Rows of the technical-sheet view whose parent concept is the item are mapped to
                // the caller's type T.
                var lst = (await dpCx.QueryAsync<T>(cmd, new { NumIdConceptoPadre = idItem })).ToList();
                return lst;
            }
        }
        #region Propiedades de la Empresa
        /// <summary>
        /// Retorna los numeros de digitos y si se debe codigicar automáticamente.
        /// </summary>
        public async static Task<ParametrosCodificacion> GetParametrosCodificacion(DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // Returns null when Merlin_ParametrosEmpresa has no rows.
                var empresa = (await dpCx.Cx.QueryAsync<ParametrosCodificacion>(@"select IntDigitosClase,IntDigitosClaseHeredables,IntDigitosLinea,IntDigitosLineaHeredables,IntDigitosGrupo,IntDigitosGrupoHeredables,   IntDigitosReferencia,BitCodificarAutomaticamente from Merlin_ParametrosEmpresa")).FirstOrDefault();

                return empresa;
            }
        }
        #endregion
        #region Codigo de Item
        /// <summary>
        /// Obtiene el id de el item y devuelve un codigo en string.
        /// </summary>
        public async static Task<string> CodigoItem(Merlin_ConceptosFacturacion_Grupos grupo, int idActual, ParametrosCodificacion parametros, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {

                // When the caller passes no parameters, they are read from the company table.
                if (parametros == null)
                    parametros = await GetParametrosCodificacion(context);

                // A nonzero idActual is used as given. Otherwise the sequence number is one more
                // than the count of items in the group, so a group with 4 items gives 5.
                var tmpId = idActual != 0 ? idActual++ : await dpCx.SelectCount<Merlin_ConceptosFacturacion>().Where(grupo.NumIdGrupoProducto, "NumIdGrupoProducto", FilterType.AndAlso, Where.False).FirstOrDefaultAsync<int>() + 1;

                // The code joins two parts. The first is the group code, sized by the inherited
                // class, line and group digit counts added together. The second is the sequence
                // number, sized by the reference digit count. For example, inherited digits of 2,
                // 2 and 3 give the group part a width of 7.
                var codigo = GetCodePart(grupo.StrCodigoGrupo, parametros.IntDigitosClaseHeredables + parametros.IntDigitosLineaHeredables + parametros.IntDigitosGrupoHeredables) + GetCodePart(tmpId.ToString().Trim(), parametros.IntDigitosReferencia);
                return codigo;
            }
        }
        #endregion
        #region Codificacion de Grupo
        public async static Task<string> CodigoGrupo(Merlin_ConceptosFacturacion_Lineas linea, int idActual, ParametrosCodificacion parametros, DapperContext cx)
        {
            string cmd = "select count(*) as CantidadLineas " +
                   "   from Merlin_ConceptosFacturacion_Grupos " +
                   "   where NumIdLineaProducto = @NumIdLineaProducto ";

            // The group count is queried even when a nonzero idActual makes it unused. The reader
            // is disposed either way.
            var reader = await cx.QueryMultipleAsync(cmd, new { NumIdLineaProducto = linea.NumIdLineaProducto });

            // idActual++ is a post-increment on a by-value parameter, so the code uses the value
            // passed in and the caller's counter is not advanced. A nonzero idActual wins; only
            // zero falls back to the count of groups already under the line plus one.
            var tmpId = idActual != 0 ? idActual++ : (await reader.ReadAsync(typeof(int), true)).Cast<int>().First() + 1;
            reader.Dispose();

            // The line code is sized by the inherited class and line digits, and the sequence
            // number by the group digit count.
            var codigo = GetCodePart(linea.StrCodigoLinea, parametros.IntDigitosClaseHeredables + parametros.IntDigitosLineaHeredables) + GetCodePart(tmpId.ToString().Trim(), parametros.IntDigitosGrupo);


            string tmpCodigo = codigo;
            int existe = 1;
            // While some group already has the candidate code, a "~" is put in front and the check
            // repeats. For example, an existing "0102005" leads to a check of "~0102005", and so
            // on until the code is unused.
            while (existe > 0)
            {
                cmd = "select *" +
                     "   from Merlin_ConceptosFacturacion_Grupos " +
                     "   where StrCodigoGrupo = @StrCodigoGrupo ";
                existe = (await cx.QueryAsync<int>(cmd, new { StrCodigoGrupo = tmpCodigo })).Count();
                if (existe > 0) tmpCodigo = "~" + tmpCodigo;
            }
            return tmpCodigo;
        }
        #endregion
        #region Codificacion de Clase
        public async static Task<string> CodigoCLase(int idActual, ParametrosCodificacion parametros, DapperContext context)
        {
            string cmd = "select count(*) as CantidadLineas " +
                   "   from Merlin_ConceptosFacturacion_Clases ";
            // The class count is read on every call, even when idActual is set.
            int idConsultado = (await context.QueryAsync<int>(cmd)).FirstOrDefault();

            // Unlike item and group codes, zero falls back to the current class count without
            // adding one. With 3 classes, the sequence is 3.
            var tmpId = idActual != 0 ? idActual++ : idConsultado;

            // The code is the sequence number alone, sized by the class digit count.
            var codigo = GetCodePart(tmpId.ToString().Trim(), parametros.IntDigitosClase) ?? "";


            string tmpCodigo = codigo;
            int existe = 1;
            // As with groups, a "~" is put in front until no class already has the candidate code.
            while (existe > 0)
            {
                cmd = "select *" +
                    "   from Merlin_ConceptosFacturacion_Clases " +
                    "   where StrCodigoClase = @StrCodigoClase ";
                existe = (await context.QueryAsync<int>(cmd, new { StrCodigoClase = tmpCodigo })).Count();
                if (existe > 0) tmpCodigo = "~" + tmpCodigo;
            }
            return tmpCodigo;
        }


        #endregion
    }
}

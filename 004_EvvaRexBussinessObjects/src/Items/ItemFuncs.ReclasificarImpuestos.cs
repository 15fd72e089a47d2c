/*
 * Reconciles the VAT-type (type 1) tax that a reclassification row requests for an item against
 * the item's current tax links, and adds helpers for item codes, units of measure, item tooltips
 * and fixed-asset auto-save. The reconciliation only reads the database; it records Delete/Add
 * operations in the row's ReclasificarImpuestos list and warnings or errors in the row's
 * validation state. That state is then merged into the shared preview result and logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Plugins;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;

using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Modelos.Shared;
using EvvaRex.Recursos.Lenguaje;
using Dapper;

namespace EvvaRex.BussinessObjects.Items;

public static partial class ItemFuncs
{
    /// <summary>
    /// The requested tax, a trimmed name or code, is matched against the type 1 links the item
    /// already has. Each outcome becomes Delete/Add entries plus a warning or error on the row. Tax
    /// links of other types are never touched.
    /// </summary>
    private static async Task ReclasificarImpuestosItemAsync(EvvaRex.Tools.Dapper.DapperContext context, ReclasificarPreviewResult res, ReclasificarItemsPlugin row, Merlin_ConceptosFacturacion item)
    {
        string raw = (row.Impuesto ?? string.Empty).Trim();
        // A literal "0" is treated like a blank cell, which means "remove the VAT tax".
        raw = (raw == "0") ? string.Empty : raw;
        bool excelVacio = string.IsNullOrWhiteSpace(raw);

        // Clearing and then creating the list only when null means a repeated preview of the same
        // row replaces its operations instead of appending to them.
        row.ReclasificarImpuestos?.Clear();
        row.ReclasificarImpuestos ??= [];

        // The cloned context is disposed when the method returns, on every path.
        using var dpCx = Cx.Clone(context);

        // The left join keeps links whose tax concept row is missing. Those rows come back with
        // null Nombre and IntIdTipoImpuesto, so the filter below treats them as type 0 and ignores
        // them.
        var existentes = (await dpCx.Cx.QueryAsync<ImpuestoLinkRow>(@"
select
   imp.NumIdConcepto_Impuesto,
   cfimp.StrDescripcionConcepto as Nombre,
   cfimp.IntIdTipoImpuesto
   from Merlin_Impuestos_x_Concepto imp
        left join Merlin_ConceptosFacturacion cfimp on cfimp.NumIdConcepto = imp.NumIdConcepto_Impuesto
   where imp.NumIdConcepto = @NumIdConcepto
", new { item.NumIdConcepto })).ToList();

        var tipo1All = existentes.Where(x => x.IntIdTipoImpuesto.GetValueOrDefault() == 1).ToList();
        // Used only by the single-link logic further down, where tipo1All holds at most one row.
        var impuestoTipo1 = tipo1All.FirstOrDefault();
        // The lookup runs only when a value was given. A null result means the value matched no
        // tax.
        var impuestoExcel = excelVacio ? null : await BuscarImpuestoAsync(dpCx, raw);

        // Si existen múltiples impuestos tipo IVA (1), se eliminan excepto el que coincide con Excel (si se envió impuesto)
        if (tipo1All.Count > 1 && (excelVacio || impuestoExcel is not null))
        {
            // This branch runs with two or more type 1 links when the cell is blank or resolves to
            // a tax. With an unresolved value it falls through to the not-found error instead.
            // Example: links 10 and 11 with the value resolving to 11 gives Delete 10 only.
            // Resolving to 12 gives Delete 10, Delete 11 and Add 12.
            row.HandleError(true, Errors.GENERAL_GenericError, new object[] { $"[{row.NumIdConcepto}] Impuesto: varios impuestos tipo IVA (1) en el ítem; corrija en base de datos antes de reclasificar." }, TipoInconsistencia.WARNING);

            if (impuestoExcel is null)
            {
                // delete todos los tipo 1
                row.ReclasificarImpuestos.AddRange(tipo1All.Select(x => new ReclasificarImpuesto { Operacion = CrudOperation.Delete, IdImpuesto = x.NumIdConcepto_Impuesto }));
            }
            else
            {
                // delete todos los tipo 1 excepto el del Excel, add si no existe
                row.ReclasificarImpuestos.AddRange(tipo1All.Where(x => x.NumIdConcepto_Impuesto != impuestoExcel.NumIdConcepto).Select(x => new ReclasificarImpuesto { Operacion = CrudOperation.Delete, IdImpuesto = x.NumIdConcepto_Impuesto }));
                if (!tipo1All.Any(x => x.NumIdConcepto_Impuesto == impuestoExcel.NumIdConcepto))
                {
                    row.ReclasificarImpuestos.Add(new ReclasificarImpuesto { Operacion = CrudOperation.Add, IdImpuesto = impuestoExcel.NumIdConcepto });
                }
            }

            // Returning here skips the single-link cases, which assume at most one type 1 link.
            res.EstadoValidar.Join(row);
            res.Logs.Add(row.EstadoValidar.ToString());

            return;
        }

        if (!excelVacio && impuestoExcel is null)
        {
            // Reported as ERROR, not WARNING, and no operation is queued for this row.
            row.HandleError(true, Errors.GENERAL_GenericError, new object[] { $"[{row.NumIdConcepto}] Impuesto: no encontrado en BD ({raw})" }, TipoInconsistencia.ERROR);
            res.EstadoValidar.Join(row);
            res.Logs.Add(row.EstadoValidar.ToString());
            return;
        }

        // When the cell is blank, the multi-link case has already returned, so tipo1All has zero
        // or one element here. The FROM list therefore names at most one tax.
        if (excelVacio)
        {
            // Borrar todos los impuestos tipo 1 existentes
            if (impuestoTipo1 is not null)
            {
                var fromList = string.Join(", ", tipo1All.Select(x => $"{x.Nombre} ({x.NumIdConcepto_Impuesto})"));
                row.HandleError(true, Errors.RECLASIFICAR_EliminarImpuesto, new object[] { $"[{row.NumIdConcepto}] Impuesto: DELETE | FROM='{fromList}' TO='(ninguno)'" }, TipoInconsistencia.WARNING);
                row.ReclasificarImpuestos.Add(new ReclasificarImpuesto { Operacion = CrudOperation.Delete, IdImpuesto = impuestoTipo1.NumIdConcepto_Impuesto });
            }
        }
        else if (impuestoTipo1 is null)
        {
            // impuestoExcel is non-null here because the cell is not blank and the not-found case
            // returned above.
            row.HandleError(true, Errors.RECLASIFICAR_AgregarImpuesto, new object[] { $"[{row.NumIdConcepto}] Impuesto: ADD | FROM='(ninguno)' TO='{impuestoExcel!.StrDescripcionConcepto} ({impuestoExcel.NumIdConcepto})'" }, TipoInconsistencia.WARNING);
            row.ReclasificarImpuestos.Add(new ReclasificarImpuesto { Operacion = CrudOperation.Add, IdImpuesto = impuestoExcel.NumIdConcepto });
        }
        else if (impuestoTipo1.NumIdConcepto_Impuesto != impuestoExcel!.NumIdConcepto)
        {
            // A replacement is queued as a Delete of the old link followed by an Add of the new
            // one. When the ids match, no operation is queued and only the row state is merged
            // below.
            row.HandleError(true, Errors.RECLASIFICAR_ReemplazarImpuesto, new object[] { $"[{row.NumIdConcepto}] Impuesto: REPLACE | FROM='{impuestoTipo1.Nombre} ({impuestoTipo1.NumIdConcepto_Impuesto})' TO='{impuestoExcel.StrDescripcionConcepto} ({impuestoExcel.NumIdConcepto})'" }, TipoInconsistencia.WARNING);
            row.ReclasificarImpuestos.Add(new ReclasificarImpuesto { Operacion = CrudOperation.Delete, IdImpuesto = impuestoTipo1.NumIdConcepto_Impuesto });
            row.ReclasificarImpuestos.Add(new ReclasificarImpuesto { Operacion = CrudOperation.Add, IdImpuesto = impuestoExcel.NumIdConcepto });
        }

        // Every non-returning path reaches this point, so the row's state is merged even when no
        // change was needed.
        res.EstadoValidar.Join(row);
        res.Logs.Add(row.EstadoValidar.ToString());
    }

    #region Validation Funcs

    /// <summary>
    /// Make Item code distinct compared by database not compare against editable rows
    /// </summary>
    /// <param name="item"></param>
    /// <param name="dpCx"></param>
    /// <returns></returns>
    public static async Task MakeCodeNameUnique(Merlin_ConceptosFacturacion item, DapperContext dpCx)
    {
        // Each pass queries for an item with the current code. On a match, the code is trimmed and
        // gets one '*' appended. Example: if "A1" and "A1*" both exist, the result is "A1**".
        // StrItemCodigo must be non-null on entry.
        while (true)
        {
            var itemExist = await dpCx.Select<Merlin_ConceptosFacturacion>().Where(item.StrItemCodigo!, nameof(Merlin_ConceptosFacturacion.StrItemCodigo), FilterType.Equal).FirstOrDefaultAsync();
            if (itemExist is null)
                break;

            item.StrItemCodigo = $"{item.StrItemCodigo!.Trim()}*";
        }
    }

    #endregion
    #region Validacion

    /// <summary>
    /// Always returns an empty string. The only effect is on the item when it has a unit but no
    /// consumption unit.
    /// </summary>
    public static async Task<string> EvaluarUnidadesDeMedida(Merlin_ConceptosFacturacion item, DapperContext dpCx)
    {
        // Establecer la unidad de medida del consumo en el inventario como la misma del item en específico
        if (!item.IntIdUM.IsZeroOrNull() && item.IntIdUM_Consumo.IsZeroOrNull())
        {
            item.IntIdUM_Consumo = item.IntIdUM;
            // Because consumption uses the same unit as the item, the conversion factor is 1.
            item.FactorConversionUMConsumo = 1;
            item.Merlin_UnidadesDeMedidaConsumo = await Cache.GetAsync<Merlin_UnidadesDeMedida>(item.IntIdUM, dpCx);
            // Both fields are flagged so the UI refreshes them and they are included in the next
            // update.
            item.AddToRefreshAndUpdateList(nameof(item.IntIdUM_Consumo));
            item.AddToRefreshAndUpdateList(nameof(item.FactorConversionUMConsumo));
        }

        return await Task.FromResult(string.Empty);
    }

    /// <summary>
    /// Applies only to unsaved items (id 0) that have no unit yet.
    /// </summary>
    public static async Task AsignarUmPorDefecto(Merlin_ConceptosFacturacion item, DapperContext dpCx)
    {
        // Establecer la unidad de medida predeterminada en los parametros del sistema
        if (item.NumIdConcepto == 0 && item.IntIdUM.IsZeroOrNull())
        {
            // The "?? 23" fallback makes the value non-null, so the pattern always matches and a
            // unit is always assigned.
            if (((await Cache.GetParmAsync<int?>("ItemIdUnidadDeMedidaPredeterminada", dpCx)) ?? 23) is int idUmPredeterminada)
            {
                item.IntIdUM = idUmPredeterminada;
            }
        }
    }

    #endregion

    #region UI functions

    /// <summary>
    /// Appends tooltip lines in a fixed order: identification, line/group classification, active
    /// price lists, stock per warehouse, and cost.
    /// </summary>
    public static async Task ItemInfoTooltip(decimal idItem, DapperContext dpCx, List<ToolTipLine> tooltip)
    {
        var info = string.Empty;
        var cmd = $@"select StrReferencia, StrCodBarras, StrItemCodigo 
    from Merlin_ConceptosFacturacion with (nolock) 
    where NumIdConcepto = @NumIdConcepto 
";
        var infoIdentificacion = (await dpCx.QueryAsync<Merlin_ConceptosFacturacion>(cmd, new { NumIdConcepto = idItem })).FirstOrDefault();
        if (infoIdentificacion is not null)
        {
            // Blank fields are skipped. Each present field adds a leading space, which the Trim
            // below removes.
            info += infoIdentificacion.StrReferencia.IsNullOrEmptyOrWhiteSpace() ? string.Empty : $" Ref.:{infoIdentificacion.StrReferencia.Trim()}";
            info += infoIdentificacion.StrCodBarras.IsNullOrEmptyOrWhiteSpace() ? string.Empty : $" C.Barras:{infoIdentificacion.StrCodBarras.Trim()}";

            if (!info.IsNullOrEmptyOrWhiteSpace())
                tooltip.Add(new ToolTipLine { Categoria = "Clasificacion del Item", Value = info.Trim(), Descripcion = string.Empty, SingleColumn = true });
        }

        // If either join finds no row, the SQL concatenation can produce null, which is shown as
        // an empty value.
        cmd = $@"select ltrim(rtrim(lin.StrDescripcion)) + ' ('+LTRIM(rtrim(grp.StrDescripcion))+')' as Texto 
    from Merlin_ConceptosFacturacion as item with (nolock) 
        left outer join Merlin_ConceptosFacturacion_Grupos as grp with (nolock) on item.NumIdgrupoProducto = grp.NumIdGrupoProducto 
        left outer join Merlin_ConceptosFacturacion_Lineas as lin with (nolock) on grp.NumIdLineaProducto = lin.NumIdLineaProducto 
    where item.NumIdConcepto = @NumIdConcepto 
";
        var infoClasificacion = (await dpCx.QueryAsync<string>(cmd, new { NumIdConcepto = idItem })).ToList();
        foreach (var item in infoClasificacion)
        {
            tooltip.Add(new ToolTipLine { Categoria = "Clasificacion del Item", Value = item ?? string.Empty, Descripcion = string.Empty, SingleColumn = true });
        }
        // Only price lists that are not system lists are shown.
        cmd = @"select NumValorFacturacion as Valor,StrSimbolo as ValorString, StrNombreLista as Descripcion    from merlin_vw_ListaPreciosActiva_valorUnitario as v    where NumIdConcepto = @Item and BitListaSistema = 0 ";
        var preciosInfo = (await dpCx.QueryAsync<ToolTipHelper>(cmd, new { Item = idItem })).ToList();
        foreach (var item in preciosInfo)
        {
            // The format gives two or three decimals and puts negatives in parentheses. Example:
            // 1234.5 shows as "1,234.50" and -2 as "(2.00)".
            tooltip.Add(new ToolTipLine { Categoria = "Lista de precios. ", Value = item.ValorString.Trim() + " " + item.Valor.ToString("#,#.00#;(#,#.00#)"), Descripcion = item.Descripcion });
        }
        cmd = $@"select NumCantidad as Valor, StrCodigoUM as ValorString, StrNombreBodega as Descripcion    from Merlin_vw_Inv_ExistenciaBodega    where NumIdConcepto = @Item ";
        var invInfo = (await dpCx.QueryAsync<ToolTipHelper>(cmd, new { Item = idItem })).ToList();
        foreach (var item in invInfo)
        {
            tooltip.Add(new ToolTipLine { Categoria = "Inventarios", Value = item.Valor.ToString("#,#.00#;(#,#.00#)") + " " + item.ValorString, Descripcion = item.Descripcion });
        }
        // Users without the hide-cost permission see the fixed text "Confidencial" instead of a
        // figure.
        if (!await SeguFuncs.IsPermissionAllowedAsync(SecurityFlags.INV_VEROCULTARCOSTO, dpCx))
        {
            tooltip.Add(new ToolTipLine { Categoria = "Costo", Value = "Confidencial", Descripcion = string.Empty });
        }
        else
        {
            // The last cost is grossed up by the item's highest tax rate, or 0 when it has none.
            // Example: a cost of 100 with a maximum rate of 19 shows 119. The date is converted
            // with style 103 (dd/mm/yyyy), and rows are sorted newest first.
            cmd = $@"declare @m_NumTasaMaxima numeric(18, 3) 
select @m_NumTasaMaxima = MAX(NumTasaImpuesto) 
    from Merlin_vw_ImpuestosTasaTotalPorModulo 
    where NumIdConcepto = @Item 
if @m_NumTasaMaxima is null set @m_NumTasaMaxima = 0 
select NumCostoUltimo * (1 + (@m_NumTasaMaxima / 100)) as Valor, convert(CHAR(10),DatFechaCosto,103) as Descripcion 
    from Merlin_ConceptosFacturacion_Costos 
    where NumIdConcepto = @Item 
    order by DatFechaCosto desc 
";
            var costoInfo = (await dpCx.QueryAsync<ToolTipHelper>(cmd, new { Item = idItem })).FirstOrDefault();
            if (costoInfo is not null)
                tooltip.Add(new ToolTipLine { Categoria = "Costo", Value = costoInfo.Valor.ToString("C"), Descripcion = costoInfo.Descripcion });
        }
    }

    /// <summary>
    /// Subscribes an auto-save handler on the asset at most once. The marker entry added at the end
    /// is what later calls check for.
    /// </summary>
    public static void ItemChangeValidation(DapperContext tmpContext, Merlin_AF_ActivosFijos activoFijo, List<ValidationItem<Merlin_AF_ActivosFijos>> validations)
    {
        if (!activoFijo.PropertyChangedFunctions.Select(x => x.PropertyName).Contains(nameof(Merlin_AF_ActivosFijos.NumPorcDepreciacionPermisible)))
        {
            activoFijo.PropertyChanged += async (sender, e) =>
            {
                // Changes raised while validating or while the GUI refreshes are ignored, which
                // prevents re-entrant saves.
                if (activoFijo.Validando || activoFijo.ActualizandoGui) return;

                // Validates the changed property. The callback persists the asset only when
                // validation left no inconsistencies.
                await VldFuncs.ValidateObject(activoFijo, validations, tmpContext, e.PropertyName, async () =>
                {
                    if (!activoFijo.TieneInconsistencias)
                    {
                        using (var dpCx = Cx.Clone(tmpContext))
                        {
                            if (activoFijo.Nuevo)
                            {
                                await dpCx.InsertAsync(activoFijo);
                                // Clearing Nuevo makes later changes run an update of the flagged
                                // fields instead of a second insert.
                                activoFijo.Nuevo = false;
                            }
                            else
                            {
                                await dpCx.UpdateAsync(activoFijo, activoFijo.FieldsToUpdate);
                            }
                        }
                    }
                });
            };

            // The no-op entry serves only as the "already subscribed" marker tested at the top of
            // the method.
            activoFijo.PropertyChangedFunctions.Add(off: true, propertyName: nameof(Merlin_AF_ActivosFijos.NumPorcDepreciacionPermisible), () => { });
        }
    }

    #endregion
}

using Dapper;
using MimeKit;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using Task = System.Threading.Tasks.Task;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Castings for the output of validations
    /// </summary>
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Imprime el encabezado del corte (datos de la empresa y datos del corte).
        /// </summary>
        /// <param name="corteXPrintData">Lista de filas de impresión a la que se agrega el encabezado.</param>
        /// <param name="enc">Encabezado del corte, con el nombre de la caja y del usuario.</param>
        /// <param name="dpCx">Contexto de base de datos, necesario para cargar la información de empresa.</param>
        public static async Task GetCorteXHeader(List<PrintingRow> corteXPrintData, Merlin_Movimientos_Caja_CteX_Enc enc, DapperContext dpCx)
        {
            // Print format info must be reloaded before the company header so widths and formats
            // used later are current.
            OPosFuncs.ReloadInfo(await Cache.GetAsync<PosPrintingFormatInfo>("0", dpCx));
            InfoEmpresa info = await Cache.GetAsync<InfoEmpresa>(0, dpCx);
            OPosFuncs.InfoEmpresa(corteXPrintData, info);
            OPosFuncs.AddRow(corteXPrintData, new PrintingRow("Corte X:" + enc.NumIdCorteX + " " + enc.DatFechaCrea, OPosAlignments.Left) { FontWeigth = OPosFontWeigths.Title2, TextAlignment = OPosAlignments.Center });
            OPosFuncs.AddRow(corteXPrintData, new PrintingRow("Usuario: " + enc.StrUsuarioCrea.Trim(), OPosAlignments.Left) { FontWeigth = OPosFontWeigths.Normal, TextAlignment = OPosAlignments.Center });
            // The header expects the cash register navigation to be loaded; the null-forgiving
            // operator only silences the compiler.
            OPosFuncs.AddRow(corteXPrintData, new PrintingRow("Caja: " + enc.Merlin_cajas!.StrNombreCaja.Trim(), OPosAlignments.Left) { FontWeigth = OPosFontWeigths.Normal, TextAlignment = OPosAlignments.Center });
        }
        /// <summary>
        /// Agrega el detalle por medio de pago al cuerpo de la impresión del corte X.
        /// </summary>
        /// <param name="corteXPrintData">Lista de filas a la que se agregan el título y las líneas de medios de pago.</param>
        /// <param name="idCorteX">Identificador del corte X cuyo detalle por medio de pago se imprime.</param>
        /// <param name="dpCx">Contexto de base de datos para consultar el detalle del corte.</param>
        public static async Task GetCorteXBody(List<PrintingRow> corteXPrintData, decimal idCorteX, DapperContext dpCx)
        {
            List<Merlin_Movimientos_Caja_CteX_Det> det = await GetCorteXDetailAsync(idCorteX, dpCx);
            OPosFuncs.AddRow(corteXPrintData, OPosFuncs.GetLine('='));
            OPosFuncs.AddRow(corteXPrintData, new PrintingRow("Medios de Pago", OPosAlignments.Center, PrintFunction.Normal) { FontWeigth = OPosFontWeigths.Title2 });
            OPosFuncs.AddRow(corteXPrintData, OPosFuncs.GetLine('='));
            // The value column takes the currency width plus one separating space; the description
            // gets the rest of the paper width.
            int lenSubTotalValue = OPosFuncs.MonedaTrimmerTo + 1;
            int lenSubTotalDescr = OPosFuncs.PaperWidthChars - lenSubTotalValue;
            foreach (var item in det)
            {
                string line = OPosFuncs.TrimToSizeAndPadRight(item.Merlin_MediosPago.Descripcion, lenSubTotalDescr) +
                    OPosFuncs.TrimToSizeAndPadLeft(item.NumValor, OPosFuncs.FormatoMoneda, lenSubTotalValue);
                OPosFuncs.AddRow(corteXPrintData, new PrintingRow(line, OPosAlignments.Left, PrintFunction.Normal));
            }
            OPosFuncs.AddRow(corteXPrintData, OPosFuncs.GetLine('_'));
            // The total is the sum of the same values printed per line; an empty list prints a
            // zero total.
            string totLine = OPosFuncs.TrimToSizeAndPadRight("Total General :  ", lenSubTotalDescr) + OPosFuncs.TrimToSizeAndPadLeft(det.Sum(s => s.NumValor), OPosFuncs.FormatoMoneda, lenSubTotalValue);
            OPosFuncs.AddRow(corteXPrintData, new PrintingRow(totLine, OPosAlignments.Left, PrintFunction.Normal) { FontWeigth = OPosFontWeigths.Bold });
        }
        /// <summary>
        /// Agrega al corte X el listado de documentos trasladados a cuentas por cobrar junto con su total, si existen.
        /// </summary>
        /// <param name="dpCx">Contexto de base de datos para consultar los traslados.</param>
        /// <param name="idCorteX">Identificador del corte X cuyos traslados se imprimen.</param>
        /// <param name="corteXPrintData">Lista de filas de impresión a la que se agregan los traslados y su total; se deja intacta si no hay traslados.</param>
        public static async Task GetCorteXTraslados(DapperContext dpCx, decimal idCorteX, List<PrintingRow> corteXPrintData)
        {


            List<CorteXTrasladosCxC> trs = await cmd_GetCorteXTraslados(idCorteX, dpCx);
            // With no transfers nothing is added, not even the section title.
            if (trs.Count() > 0)
            {
                int lenSubTotalValue = OPosFuncs.MonedaTrimmerTo + 1;
                int lenSubTotalDescr = OPosFuncs.PaperWidthChars - lenSubTotalValue;
                OPosFuncs.AddRow(corteXPrintData, OPosFuncs.GetLine('='));
                OPosFuncs.AddRow(corteXPrintData, new PrintingRow("Cuentas x Cobrar", OPosAlignments.Center, PrintFunction.Normal) { FontWeigth = OPosFontWeigths.Title2 });
                OPosFuncs.AddRow(corteXPrintData, OPosFuncs.GetLine('='));
                foreach (var item in trs)
                {
                    OPosFuncs.AddRow(corteXPrintData, new PrintingRow(item.StrNombreUsuario.Trim(), OPosAlignments.Left, PrintFunction.Normal) { FontWeigth = OPosFontWeigths.Title2 });
                    string line = OPosFuncs.TrimToSizeAndPadRight(item.StrIdDocumentoFinal, lenSubTotalDescr) +
                       OPosFuncs.TrimToSizeAndPadLeft(item.TotalDoc, OPosFuncs.FormatoMoneda, lenSubTotalValue);
                    OPosFuncs.AddRow(corteXPrintData, new PrintingRow(line, OPosAlignments.Left, PrintFunction.Normal));
                }
                OPosFuncs.AddRow(corteXPrintData, OPosFuncs.GetLine('_'));
                string totLine = OPosFuncs.TrimToSizeAndPadRight("Total Traslado CxC", lenSubTotalDescr) + OPosFuncs.TrimToSizeAndPadLeft(trs.Sum(s => s.TotalDoc), OPosFuncs.FormatoMoneda, lenSubTotalValue);
                OPosFuncs.AddRow(corteXPrintData, new PrintingRow(totLine, OPosAlignments.Left, PrintFunction.Normal) { FontWeigth = OPosFontWeigths.Bold });
                OPosFuncs.AddRow(corteXPrintData, OPosFuncs.GetLine('='));
            }
        }

        // One row of cmd_GetCorteXTraslados: a POS document moved to receivables in the cut.
        private class CorteXTrasladosCxC
        {
            public string StrIdDocumentoFinal { get; set; }
            public string StrIdDocumento { get; set; }
            public string StrNombreUsuario { get; set; }
            public decimal TotalDoc { get; set; }
        }

        private static async Task<List<CorteXTrasladosCxC>> cmd_GetCorteXTraslados(decimal idCorteX, DapperContext dpCx)
        {
            // Document ids are shortened to 16 characters for the narrow ticket, and totals come
            // from a database function per document; rows are ordered by that shortened id.
            string cmd = @"select * 
    from 
        ( 
            select dbo.Merlin_fn_ReducirIdDocumentoV3(enc.StrIdDocumentoFinal,16) as StrIdDocumentoFinal,enc.StrIdDocumento, ter.StrNombreUsuario , dbo.fn_TotalDocumento(enc.StrIdDocumento) as TotalDoc 
                from Merlin_Movimientos_Caja_CteX_Det_TrasladosPOS as mov 
                left outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc on enc.StrIdDocumento = mov.StrIdDocumento 
                left outer join Merlin_Contratos as ter on ter.NumIdContrato = enc.NumIdContrato 
            where NumIdCorteX = @NumIdCorteX 
        ) as t 
    order by StrIdDocumentoFinal asc 
";
            var trs = (await dpCx.QueryAsync<CorteXTrasladosCxC>(cmd, new { NumIdCorteX = idCorteX })).ToList();
            return trs;
        }

        /// <summary>
        /// Agrega una línea separadora y la leyenda final de generación ("Generado:") al pie del corte X.
        /// </summary>
        /// <param name="corteXPrintData">Lista de filas de impresión a la que se agrega el pie.</param>
        /// <param name="enc">Encabezado del corte, usado para identificar quién generó el corte.</param>
        public static void GetCorteXFooter(List<PrintingRow> corteXPrintData, Merlin_Movimientos_Caja_CteX_Enc enc)
        {
            // Two blank rows leave space above the signature line.
            corteXPrintData.Add(new PrintingRow(string.Empty, OPosAlignments.Left, PrintFunction.Normal));
            corteXPrintData.Add(new PrintingRow(string.Empty, OPosAlignments.Left, PrintFunction.Normal));
            OPosFuncs.AddRow(corteXPrintData, OPosFuncs.GetLine('_'));
            string footerLine = "Generado: " + enc.StrUsuarioCrea;
            OPosFuncs.AddRow(corteXPrintData, new PrintingRow(footerLine, OPosAlignments.Center, PrintFunction.Normal));
        }
        /// <summary>
        /// Calcula el factor de costo unitario en pesos para Producción, que consume la receta.
        /// Si el detalle tiene componentes de producción, suma su costo unitario; en caso
        /// contrario calcula el costo en pesos del insumo (incluyendo saludables y TRM).
        /// </summary>
        /// <param name="doc">Documento que contiene el detalle y la configuración.</param>
        /// <param name="det">Detalle del ítem cuyo costo se calcula.</param>
        public static async Task<decimal> GetCostoUnitarioPesosProduccionAsync(EngineDocument doc, IDetalleMovimiento det)
        {
            if (det.Merlin_Movimientos_Produccion != null && det.Merlin_Movimientos_Produccion.Count > 0)
            {
                // The unit cost of a produced item is the sum of its components' unit costs, so
                // the caller gets the recipe cost rather than the item's own billing value.
                return det.Merlin_Movimientos_Produccion.Sum(s => s.NumCostoUnitaro);
            }
            // Inside the production-generation module the stored unit cost is kept as is; every
            // other module recomputes it from billing value, health taxes and exchange rate.
            return doc.Config.Module == Modules.GenerarProduccion
                ? det.NumCostoUnitaro
                : await GetCostoUnitarioPesosAsync(doc, det);
        }

        /// <summary>
        /// Calcula el costo unitario en pesos de un ítem incluyendo los impuestos saludables
        /// (si está configurado en Compras) y aplicando la TRM del documento.
        /// </summary>
        /// <param name="doc">Documento que provee la TRM y los impuestos del detalle.</param>
        /// <param name="det">Detalle cuyo costo unitario e impuestos se calculan.</param>
        public static async Task<decimal> GetCostoUnitarioPesosAsync(EngineDocument doc, IDetalleMovimiento det)
        {
            decimal totalSaludablesUnitario = default;
            bool bLlevarImpSaludablesAlCosto = await Cache.GetParmAsync<bool>("EnComprasLlevarImpuestoSaludableAlCosto", doc.Context);
            if (bLlevarImpSaludablesAlCosto)
            {
                decimal totalSaludables = det.Impuestos.Where(x => TiposImpSaludables.Contains(x.TipoImpuesto)).Sum(s => s.NumValorImpuesto);
                // Per-unit health tax is the summed tax divided by the typed quantity; a null
                // quantity makes the quotient null and the fallback is 0. Example: taxes 300 over
                // 3 units give 100 per unit, added to the billing value before the exchange rate.
                totalSaludablesUnitario = (totalSaludables / det.NumCantidadDigitada) ?? 0;
            }
            // Unit cost in pesos is (billing value + per-unit health tax) times the header
            // exchange rate. Example: (10 + 2) × 4000 = 48000. The header must be set here.
            return (det.NumValorFacturacion + totalSaludablesUnitario) * doc.Header!.NumValorTrm;
        }

        /// <summary>
        /// Calcula el costo total en pesos de un ítem. Para Producción multiplica el costo
        /// unitario por la cantidad digitada (o la cantidad si no se digitó); en otros casos
        /// multiplica cantidad por costo unitario en pesos.
        /// </summary>
        /// <param name="doc">Documento que provee el detalle y la configuración.</param>
        /// <param name="det">Detalle cuyo costo total se calcula.</param>
        public static async Task<decimal> GetCostoTotalPesosAsync(EngineDocument doc, IDetalleMovimiento det)
        {
            if (det.Merlin_Movimientos_Produccion != null && det.Merlin_Movimientos_Produccion.Count > 0)
            {
                // With production components the total uses the stored unit cost times the typed
                // quantity, falling back to the plain quantity when none was typed.
                return det.NumCostoUnitaro * (det.NumCantidadDigitada ?? det.NumCantidad);
            }
            // This mirrors the unit-cost rule so that the total stays consistent with the unit
            // cost chosen for the same module.
            return doc.Config.Module == Modules.GenerarProduccion
                    ? (det.NumCostoUnitaro * det.NumCantidad)
                    : (det.NumCantidad * await GetCostoUnitarioPesosAsync(doc, det));
        }

        /// <summary>
        /// Indica si un tipo de movimiento realiza una entrada al inventario (sentido "I")
        /// y no aplica al módulo de ventas, por lo que el cálculo del costo debe omitirse.
        /// </summary>
        /// <param name="doc">Documento que provee el contexto y el módulo.</param>
        /// <param name="tipoMov">Tipo de movimiento del documento; si es nulo se decide por el módulo del documento.</param>
        public static async Task<bool> GetOmitirEstc(EngineDocument doc, Merlin_INV_TipoMovimiento? tipoMov)
        {
            // Returns always decide false before the module is looked up, whatever the movement
            // type.
            if (doc.Header!.IntIdModulo == (int)Modules.Devoluciones)
            {
                return false;
            }
            // The module comes from the header when loaded, otherwise from the cache by module id.
            Merlin_Modulos mod = doc.Header.Merlin_Modulos ?? await Cache.GetAsync<Merlin_Modulos>(doc.Header.IntIdModulo, doc.Context);
            // With a movement type, omission needs an inbound movement ("I") in a module that does
            // not apply to sales; without one, only transfers omit it.
            bool omitirEstc = tipoMov != null
                                ? tipoMov.StrSentido == "I" && !mod!.BitAplicaVentas
                                : doc.Header.IntIdModulo == (int)Modules.Traslados;
            return omitirEstc;
        }

        /// <summary>
        /// Valida el costo del ítem cuando no estamos en modo bulk: rellena los costos
        /// unitario y total en pesos del detalle y agrega un error si el costo es cero.
        /// </summary>
        /// <param name="doc">Documento al que pertenece el detalle.</param>
        /// <param name="det">Detalle de inventario que se valida y al que se le asignan los costos.</param>
        /// <param name="bulkMode">Si es true no se realiza ninguna validación ni cálculo.</param>
        /// <param name="permitirCostoCero">Si es true permite costo cero sin generar error.</param>
        public static async Task ValidCostoItemIfNotBulkAsync(EngineDocument doc, IDetalleMovimiento det, bool bulkMode, bool permitirCostoCero)
        {
            if (!bulkMode)
            {
                /// Relleno de valores en caso de que estos vengan en vacio
                det.NumCostoUnitaro = await GetCostoUnitarioPesosProduccionAsync(doc, det);
                det.NumCostoTotal = await GetCostoTotalPesosAsync(doc, det);
                // Both cost fields are registered so the detail list is refreshed with the new
                // values.
                doc.AddToRefreshAndUpdateDetailList(nameof(det.NumCostoUnitaro));
                doc.AddToRefreshAndUpdateDetailList(nameof(det.NumCostoTotal));

                // A zero unit cost is an error unless allowed; when the whole quantity is a gift
                // it is only a notification.
                det.EstadoValidar.HandleError(!permitirCostoCero && det.NumCostoUnitaro == 0, Errors.INVENTARIOS_CostoNoPuedeSerCero, null, det.NumCantidad == det.NumCantidadObsequio ? TipoInconsistencia.SoloNotificar : TipoInconsistencia.Error);
                // In direct orders with the IgnorarCostoEnComandas parameter on, an existing
                // zero-cost error is replaced by a notification of the same code, so the line is
                // not blocked.
                bool ignorarCostoEnvolumetria = doc.Config.Module == Modules.ComandasDirectas && await Cache.GetParmAsync<bool>("IgnorarCostoEnComandas", doc.Context);
                if (ignorarCostoEnvolumetria)
                {
                    if (det.HasError(Errors.INVENTARIOS_CostoNoPuedeSerCero))
                    {
                        det.EstadoValidar.RemoveError(Errors.INVENTARIOS_CostoNoPuedeSerCero);
                        det.HandleError(true, Errors.INVENTARIOS_CostoNoPuedeSerCero, null, TipoInconsistencia.SoloNotificar);
                    }
                }
            }
        }
    }
}

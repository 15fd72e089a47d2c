/*
 * Builds the company report definitions and the code that previews and exports them. Each builder
 * named GetReport plus a ReportesEmpresa member loads the stored report record, attaches its input
 * parameters and sets delegates (SendToExcel, PrepareInfo, Refresh) that the EvvaRexReport calls
 * later. GetReportById finds the builder by reflection from the enum name and falls back to a bare
 * EvvaRexReport when none exists. Exports follow one of four routes: run the report's stored
 * procedure and write the rows to a workbook, post a messenger message, run inline SQL, or build
 * an NReco pivot that is rendered as an HTML preview and as an EPPlus workbook with a native pivot
 * table. Builders clone the incoming context for their own lookup queries and dispose the clone
 * when they return, before any delegate runs.
 */
using Dapper;
using EvvaRex.BussinessObjects.Admin;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Contabilidad;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared.Admin;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Mantenimiento;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Tesoreria;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using NReco.PivotData;
using NReco.PivotData.Output;
using OfficeOpenXml;
using OfficeOpenXml.Table.PivotTable;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Pivot = EvvaRex.Modelos.Shared.Pivot.Pivot;

namespace EvvaRex.BussinessObjects.ReportsBO
{

    public static class ReportFactory
    {
        /// <summary>
        /// Prefix that GetReportById joins to the enum member name to find a builder. For example,
        /// ReportesEmpresa.ADMIN_RETENCIONES resolves to GetReportADMIN_RETENCIONES. If a builder
        /// or an enum member is renamed so the two no longer match, that report silently drops back
        /// to the plain fallback with no parameters.
        /// </summary>
        private static string _reportPrefix = "GetReport";

        /// <summary>
        /// Builds the exogenous-information report with a single year list. Its export writes no
        /// spreadsheet here; it hands the chosen year to ContabFuncs.GenerarExogenaDian.
        /// </summary>
        async static Task<EvvaRexReport> GetReportCONTABLE_BASE_EXOGENA(DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);
            // Lists the distinct IntIdYear values found in the billing document headers, newest
            // first. SQL Server's STR pads to ten characters by default, so each description is a
            // right-aligned year text with leading spaces, while Valor stays numeric.
            async Task<List<Opcion>> AniosVigencia()
            {
                var query = dpCx.Select("select distinct IntIdYear as Valor , str(IntIdYear) as Descripcion from Merlin_MovimientoDocumentosFacturacion_Enc ");
                List<Opcion> opciones = await query.OrderByDesc<Merlin_MovimientoDocumentosFacturacion_Enc>(o => o.IntIdYear).ToListAsync<Opcion>();
                return opciones;
            }

            // Loads the stored report record through the clone. The report object itself keeps the
            // caller's context, because the clone is disposed when this method returns.
            var report = await ReportFuncs.GetReporteEmpresaById(ReportesEmpresa.CONTABLE_BASE_EXOGENA, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);

            evvaRexReport.Parametros = new()
            {
                ParmFuncs.CreateParm(
                    TipoParmetro.Lista,
                    ParmsAllowed.ANIO_VIGENCIA,
                    "Año de la Vigencia",
                    "Año de la Vigencia",
                    new List<Opcion>(await AniosVigencia()),
                    ParmFuncs.GetSelected)
            };

            // Reads the selected year from the first parameter, so this lookup depends on the year
            // list staying first in Parametros. int.Parse throws when nothing numeric is selected.
            // The generation runs on Cx.Default(), not on the report's context or on tmpContext.
            evvaRexReport.SendToExcel = async (report, tmpContext) =>
            {
                var anio = ParmFuncs.GetSelected(report.Parametros.First());
                await ContabFuncs.GenerarExogenaDian(int.Parse(anio), Cx.Default());
            };

            return evvaRexReport;


        }
        /// <summary>
        /// Entry point that resolves a report id to its builder by name and awaits it. The lookup
        /// covers both private and public static methods of this class, and the name must match the
        /// enum member exactly. TerceroYRangofechas takes extra arguments and is never reached this
        /// way. When no builder matches, the report record is loaded and wrapped, and no parameters
        /// or delegates are set here.
        /// </summary>
        public static async Task<EvvaRexReport> GetReportById(ReportesEmpresa id, DapperContext context)
        {
            // For the id ADMIN_UTILIDADBRUTA this yields "GetReportADMIN_UTILIDADBRUTA".
            var functionId = @$"{_reportPrefix}{id.ToString()}";
            MethodInfo method = typeof(ReportFactory).GetMethod(functionId, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
            if (method != null)
            {
                // Every GetReport* method must take exactly one DapperContext and return
                // Task<EvvaRexReport>, otherwise Invoke throws or the cast fails at run time.
                Task<EvvaRexReport> task = (Task<EvvaRexReport>)method.Invoke(null, new object[] { context });
                var report = await task;
                return report;
            }

            // Fallback for reports with no dedicated builder. It uses the same record lookup and
            // wrapper type, but leaves Parametros, SendToExcel, PrepareInfo and Refresh as the
            // EvvaRexReport constructor sets them.
            var reporteRaw = await ReportFuncs.GetReporteEmpresaById(id, context);
            return new EvvaRexReport(DnaElements.EvvaRexReportsRpt, reporteRaw, context);

        }
        /// <summary>
        /// Credit-limit-per-customer report with one date parameter that defaults to now. It is
        /// exported by running the report's stored procedure and mapping each returned row onto
        /// InformeCupoCredito.
        /// </summary>
        async static Task<EvvaRexReport> GetReportCARTERA_CUPO_POR_CLIENTE(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            var report = await ReportFuncs.GetReporteEmpresaById(ReportesEmpresa.CARTERA_CUPO_POR_CLIENTE, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);
            evvaRexReport.Parametros = new()
            {
                ParmFuncs.CreateParm(
                    TipoParmetro.RangeDate,
                    ParmsAllowed.RANGE_DATE_START,
                    "Fecha",
                    "Fecha",
                    DateTime.Now,
                    ParmFuncs.GetReferencedValue),
            };
            var rpt = evvaRexReport;

            rpt.SendToExcel = async (report, tmpContext) =>
            {
                // The export receives the builder's context rather than tmpContext.
                // EnviarAExcelEjecutandoSP clones it again for its own query, so the disposal of
                // dpCx does not affect this call.
                await EnviarAExcelEjecutandoSP<InformeCupoCredito>(report, context);
            };


            return rpt;
        }

        /// <summary>
        /// Label-printing report with a document search, an item search, a quantity and a price
        /// list. No export or preparation delegate is set, so export and preview behaviour come
        /// from EvvaRexReport itself.
        /// </summary>
        private static async Task<EvvaRexReport> GetReportINV_ETIQUETASMARCACION(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            var report = await ReportFuncs.GetReporteEmpresaById(ReportesEmpresa.INV_ETIQUETASMARCACION, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);
            // The document search reads its value through GetSearchKeyDefaultStringEmpty, while
            // the item and price-list searches use GetSearchKey. All search parameter sets are
            // built against dpCx while this method is still running.
            evvaRexReport.Parametros = new()
            {
                ParmFuncs.CreateParm(
                    TipoParmetro.Search,
                    ParmsAllowed.IDDOCUMENTO,
                    "Identificador Doc.",
                    "Cliente",
                    new List<IEasySearchParms> {
                        SearchFuncs.GetSearchDocumentByModuleParms(dpCx,Modules.Inventarios, null, null)
                    },
                    ParmFuncs.GetSearchKeyDefaultStringEmpty),

                ParmFuncs.CreateParm(
                    TipoParmetro.Search,
                    ParmsAllowed.ITEM,
                    "Item",
                    "Item",
                    new List<IEasySearchParms>
                    {
                        SearchFuncs.GetSearchItemParms(dpCx,TipoDeItem.Producto, null, null, null)
                    },
                    ParmFuncs.GetSearchKey),
                ParmFuncs.CreateParm(
                    TipoParmetro.Decimal,
                    ParmsAllowed.CANTIDAD,
                    "Cantidad",
                    "Cantidad a imprimir",
                    DateTime.Now,
                    ParmFuncs.GetReferencedValue),

                ParmFuncs.CreateParm(
                    TipoParmetro.Search,
                    ParmsAllowed.ID_LISTAPRECIOS,
                    "Lista de precios. ",
                    "Lista de precios. ",
                    new List<IEasySearchParms>
                    {
                        SearchFuncs.GetSearchListaPreciosParms(dpCx, null, null)
                    },
                    ParmFuncs.GetSearchKey),

            };
            var rpt = evvaRexReport;
            return rpt;
        }

        /// <summary>
        /// Dispatch summary by period. It has a person search restricted to the Vendedor role and a
        /// date range that defaults to the last 30 days up to now. No export delegate is attached
        /// here.
        /// </summary>
        private static async Task<EvvaRexReport> GetReportRESUMEN_DESPACHOS_POR_PERIODO(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            var report = await ReportFuncs.GetReporteEmpresaById(ReportesEmpresa.RESUMEN_DESPACHOS_POR_PERIODO, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);
            evvaRexReport.Parametros = new()
            {
                 
                ParmFuncs.CreateParm(
                    TipoParmetro.Search,
                    ParmsAllowed.NITUSUARIO,
                    "Cliente",
                    "Cliente",
                    new List<IEasySearchParms> {
                        SearchFuncs.GetSearchPersonParms(dpCx,RolDelTercero.Vendedor, null, null)
                    },
                    ParmFuncs.GetSearchKey),

                ParmFuncs.CreateParm(
                    TipoParmetro.RangeDate,
                    ParmsAllowed.RANGE_DATE_START,
                    "Fecha Inicial",
                    "Fecha Inicial: ",
                    DateTime.Now.AddDays(-30),
                    ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(
                    TipoParmetro.RangeDate,
                    ParmsAllowed.RANGE_DATE_END,
                    "Fecha Final",
                    "Fecha Final: ",
                    DateTime.Now,
                    ParmFuncs.GetReferencedValue)
            };
            var rpt = evvaRexReport;
            return rpt;
        }

        /// <summary>
        /// Tax report over a date range. Export runs the stored procedure named in the report
        /// record's MetadataParms, passing both dates by name, and maps the rows onto
        /// InformeImpuestos.
        /// </summary>
        private static async Task<EvvaRexReport> GetReportTRIBUTARIO_INFORME_IMPUESTOS(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            var report = await ReportFuncs.GetReporteEmpresaById(ReportesEmpresa.TRIBUTARIO_INFORME_IMPUESTOS, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);
            evvaRexReport.Parametros = new()
            {
                ParmFuncs.CreateParm(
                    TipoParmetro.RangeDate,
                    ParmsAllowed.RANGE_DATE_START,
                    "Fecha Inicial",
                    "Fecha Inicial: ",
                    DateTime.Now.AddDays(-30),
                    ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(
                    TipoParmetro.RangeDate,
                    ParmsAllowed.RANGE_DATE_END,
                    "Fecha Final",
                    "Fecha Final: ",
                    DateTime.Now,
                    ParmFuncs.GetReferencedValue)
            };
            var rpt = evvaRexReport;
            rpt.SendToExcel = async (report, tmpContext) =>
            {
               
                await EnviarAExcelEjecutandoSP<InformeImpuestos>(report, context);
            };
            return rpt;
        }

        /// <summary>
        /// Same parameter set and export path as the tax report, including the InformeImpuestos row
        /// type. The stored procedure behind this report must therefore return columns that Dapper
        /// can map by name onto that type's properties.
        /// </summary>
        public async static Task<EvvaRexReport> GetReportADMIN_ACTIVIDADES_SUPERVISABLES(DapperContext context)
        {

            using var dpCx = Cx.Clone(context);
            // Goes through the local GetReporteEmpresaById wrapper, which only forwards to
            // ReportFuncs.GetReporteEmpresaById.
            var report = await GetReporteEmpresaById(ReportesEmpresa.ADMIN_ACTIVIDADES_SUPERVISABLES, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);
            evvaRexReport.Parametros = new()
            {
                ParmFuncs.CreateParm(TipoParmetro.RangeDate,ParmsAllowed.RANGE_DATE_START,"Fecha Inicial","Fecha Inicial: ",DateTime.Now.AddDays(-30),ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(TipoParmetro.RangeDate,ParmsAllowed.RANGE_DATE_END,"Fecha Final","Fecha Final: ",DateTime.Now,ParmFuncs.GetReferencedValue)
            };
            var rpt = evvaRexReport;
            rpt.SendToExcel = async (report, tmpContext) =>
            {
             
                await EnviarAExcelEjecutandoSP<InformeImpuestos>(report, context);
            };

            return rpt;
        }
        /// <summary>
        /// Daily consolidated receipt report, filtered by date range and work station. The station
        /// list comes from Merlin_ParametrosEmpresa_Estaciones, with the station name used as both
        /// value and description, so the selected value is the name itself.
        /// </summary>
        public async static Task<EvvaRexReport> GetReportCOMPROBANTE_INF_DIARIO_CONSOLIDADO(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            var report = await GetReporteEmpresaById(ReportesEmpresa.COMPROBANTE_INF_DIARIO_CONSOLIDADO, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);

            evvaRexReport.Parametros = new()
            {
                ParmFuncs.CreateParm(TipoParmetro.RangeDate, ParmsAllowed.RANGE_DATE_START, "Fecha Inicial", "Fecha Inicial: ", DateTime.Now.AddDays(-30), ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(TipoParmetro.RangeDate, ParmsAllowed.RANGE_DATE_END, "Fecha Final", "Fecha Final: ", DateTime.Now, ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(
                    TipoParmetro.Lista, 
                    ParmsAllowed.STR_NOMBRE_ESTACION, 
                    "Nombre del puesto de trabajo", 
                    "Impuesto Incluido en el precio",
                    new List<Opcion>(await dpCx.Select<Merlin_ParametrosEmpresa_Estaciones>(s => new { Valor = s.StrNombreEstacion, Descripcion = s.StrNombreEstacion }).ToListAsync<Opcion>()),
                    ParmFuncs.GetSelected)
            };

            var rpt = evvaRexReport;
            return rpt;

        }

        /// <summary>
        /// Detailed counterpart of the consolidated daily report, with the same three parameters in
        /// the same order. Neither builder attaches export or preparation delegates.
        /// </summary>
        public async static Task<EvvaRexReport> GetReportCOMPROBANTE_INF_DIARIO_DETALLADO(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            var report = await GetReporteEmpresaById(ReportesEmpresa.COMPROBANTE_INF_DIARIO_DETALLADO, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);


            evvaRexReport.Parametros = new()
            {
                ParmFuncs.CreateParm(TipoParmetro.RangeDate, ParmsAllowed.RANGE_DATE_START, "Fecha Inicial", "Fecha Inicial: ", DateTime.Now.AddDays(-30), ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(TipoParmetro.RangeDate, ParmsAllowed.RANGE_DATE_END, "Fecha Final", "Fecha Final: ", DateTime.Now, ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(
                    TipoParmetro.Lista, 
                    ParmsAllowed.STR_NOMBRE_ESTACION, 
                    "Nombre del puesto de trabajo", 
                    "Impuesto Incluido en el precio",
                    new List<Opcion>(await dpCx.Select<Merlin_ParametrosEmpresa_Estaciones>(s => new { Valor = s.StrNombreEstacion, Descripcion = s.StrNombreEstacion }).ToListAsync<Opcion>()),
                    ParmFuncs.GetSelected)
            };

            var rpt = evvaRexReport;

            return rpt;
        }


        /// <summary>
        /// Tax detail by module with only a date range. The start defaults to 30 days before now
        /// and the end to now.
        /// </summary>
        public async static Task<EvvaRexReport> GetReportIMPUESTOS_DETALLADO_MODULO(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            var report = await GetReporteEmpresaById(ReportesEmpresa.IMPUESTOS_DETALLADO_MODULO, dpCx);

            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);
            evvaRexReport.Parametros = new()
            {
                ParmFuncs.CreateParm(TipoParmetro.RangeDate, ParmsAllowed.RANGE_DATE_START, "Fecha Inicial", "Fecha Inicial: ", DateTime.Now.AddDays(-30), ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(TipoParmetro.RangeDate, ParmsAllowed.RANGE_DATE_END, "Fecha Final", "Fecha Final: ", DateTime.Now, ParmFuncs.GetReferencedValue)
            };

            var rpt = evvaRexReport;


            return rpt;
        }

        /// <summary>
        /// GetReportById reaches this builder only for an enum member named
        /// VTA_UTILIDAD_UNITARIA_POR_ITEM_LISTAPRECIOS. The record it loads is the one stored under
        /// VTA_UTILIDADUNITARIA_X_ITEM.
        /// </summary>
        private static async Task<EvvaRexReport> GetReportVTA_UTILIDAD_UNITARIA_POR_ITEM_LISTAPRECIOS(DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);

            var report = await ReportFuncs.GetReporteEmpresaById(ReportesEmpresa.VTA_UTILIDADUNITARIA_X_ITEM, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);
            // Four parameters: sort order (options 1 to 6), price lists, cost type (1 last cost, 2
            // average cost) and tax-base modules. Only price lists with IntIdTipoLista 1 that are
            // not system lists are offered, and GetSelecteds lets several be chosen. The module
            // list is limited to module ids 1, 17 and 32. The export passes each parameter by its
            // NombreInterno, so those names must match the procedure's parameter names.
            evvaRexReport.Parametros = new()
            {
                ParmFuncs.CreateParm(
                        TipoParmetro.Lista,
                        ParmsAllowed.ORDEN,
                        "Orden",
                        "Selecciona el orden",
                        new List<Opcion>()
                        {
                            new Opcion(1,"Ordenar por item luego lista precios"),
                            new Opcion(2,"Ordenar por nombre item luego lista precios"),
                            new Opcion(3,"Ordenar por lista precios luego por item"),
                            new Opcion(4,"Ordenar por lista precios luego por nombre del  item"),
                            new Opcion(5,"Ordernar por utilidad ascendente."),
                            new Opcion(6,"Ordernar por utilidad descendente.")
                        },
                        ParmFuncs.GetSelected),
                ParmFuncs.CreateParm(
                    TipoParmetro.Lista,
                    ParmsAllowed.ListaPrecios,
                    "Lista(s) de precios",
                    "Lista de precios. ",
                    new List<Opcion>(await dpCx.Select<Merlin_ListasPrecios>(s => new { Valor = s.IntIdLista, Descripcion = s.StrNombreLista }).Where(x => x.IntIdTipoLista == 1 && x.BitListaSistema == false).ToListAsync<Opcion>()),
                    ParmFuncs.GetSelecteds),
                ParmFuncs.CreateParm(
                    TipoParmetro.Lista,
                    ParmsAllowed.TipoCosto,
                    "Tipo de costo",
                    "Selecciona el tipo de costo entre Promedio y Ultimo",
                    new List<Opcion>()
                    {
                        new Opcion(1,"Ultimo costo "),
                        new Opcion(2,"Costo Promedio")
                    },
                    ParmFuncs.GetSelected),
                ParmFuncs.CreateParm(
                    TipoParmetro.Lista,
                    ParmsAllowed.ModulosBase,
                    "Modulos base impuestos",
                    "Impuesto Incluido en el precio",
                    new List<Opcion>(await dpCx.Select<Merlin_Modulos>(s => new { Valor = s.IntIdModulo, Descripcion = s.StrDescripcion }).Where(x => x.IntIdModulo == 1 || x.IntIdModulo == 17 || x.IntIdModulo == 32).ToListAsync<Opcion>()),
                    ParmFuncs.GetSelected)
            };

            var rpt = evvaRexReport;

            rpt.SendToExcel = async (report, tmpContext) =>
            {
                await EnviarAExcelEjecutandoSP<UtilidadPorItem>(report, context);
            };


            return rpt;
        }

        /// <summary>
        /// Reusable builder for any report that needs a third party and a date range. The caller
        /// supplies the report id and the roles that the person search accepts. Unlike the
        /// GetReport builders, it reads every parameter, dates included, through
        /// ParmFuncs.GetSelected, and both dates default to now.
        /// </summary>
        public static async Task<EvvaRexReport> TerceroYRangofechas(ReportesEmpresa reporte, RolDelTercero[] roles, DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);

            var report = await ReportFuncs.GetReporteEmpresaById(reporte, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);

            evvaRexReport.Parametros = new()
            {
                ParmFuncs.CreateParm(TipoParmetro.Search, ParmsAllowed.NITUSUARIO, "Cliente", "Cliente",
                new List<IEasySearchParms>{ SearchFuncs.GetSearchPersonParms(dpCx,roles, null, null) },
                ParmFuncs.GetSelected),

                ParmFuncs.CreateParm(TipoParmetro.RangeDate,ParmsAllowed.RANGE_DATE_START,"Fecha Inicial: ","Fecha Inicial: ",DateTime.Now,ParmFuncs.GetSelected),
                ParmFuncs.CreateParm(TipoParmetro.RangeDate,ParmsAllowed.RANGE_DATE_END,"Fecha Final: ","Fecha Final: ",DateTime.Now,ParmFuncs.GetSelected),
            };

            // This export runs no query itself. EnviarMensajeParaExportar packs the report id and
            // the parameter values into a messenger message for whatever handles
            // ExportarReporteAExcel.
            evvaRexReport.SendToExcel = EnviarMensajeParaExportar;
            return evvaRexReport;
        }

        /// <summary>
        /// Consolidated movement by dates. PrepareInfo first accumulates the daily income-statement
        /// summary for the chosen range. The export then runs the report's stored procedure and
        /// maps rows onto EvvaRex_EstadoDeResultadosResumenDiario.
        /// </summary>
        private async static Task<EvvaRexReport> GetReportADMIN_MOVIMIENTO_CONSOLIDADO_FECHAS(DapperContext context)
        {

            using var dpCx = Cx.CloneOrDefault(context);
            var report = await ReportFuncs.GetReporteEmpresaById(ReportesEmpresa.ADMIN_MOVIMIENTO_CONSOLIDADO_FECHAS, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);

            evvaRexReport.Parametros = new()
                {
                    ParmFuncs.CreateParm(TipoParmetro.RangeDate, ParmsAllowed.RANGE_DATE_START, "Fecha Inicial", "Fecha Inicial: ", DateTime.Now.AddDays(-30), ParmFuncs.GetReferencedValue),
                    ParmFuncs.CreateParm(TipoParmetro.RangeDate, ParmsAllowed.RANGE_DATE_END, "Fecha Final", "Fecha Final: ", DateTime.Now, ParmFuncs.GetReferencedValue)
                };

            evvaRexReport.PrepareInfo = async (report, tmpContext) =>
            {
                // Both bounds are read from FechaIni, including the end parameter. FirstOrDefault
                // returns null when no parameter has that internal name, and the member access
                // then throws, so both date parameters must stay in the list.
                var fechaIni = report.Parametros.Where(x => x.NombreInterno == ParmsAllowed.RANGE_DATE_START).FirstOrDefault().FechaIni;
                var fechaFin = report.Parametros.Where(x => x.NombreInterno == ParmsAllowed.RANGE_DATE_END).FirstOrDefault().FechaIni;
                await InformeFuncs.AcumularEstadoDeResultadosResumenDiario(report, fechaIni, fechaFin, context);
            };

            evvaRexReport.SendToExcel = async (report, tmpContext) =>
            {
               await EnviarAExcelEjecutandoSP<EvvaRex_EstadoDeResultadosResumenDiario>(report, context);
            };
            var rpt = evvaRexReport;



            return rpt;
        }

        /// <summary>
        /// Cash reconciliation detail for one X cut chosen from a list. Export runs the stored
        /// procedure and maps the rows onto DetalleCuadreCaja.
        /// </summary>
        private static async Task<EvvaRexReport> GetReportADMIN_DETALLE_CUADRE_CAJA(DapperContext context)
        {

   
            // Lists every X cut, newest first. The description joins the creation date in
            // dd/mm/yyyy form (CONVERT style 103), the trimmed creating user and the trimmed cash
            // register name. Because of the left join, a cut with no matching register gets a null
            // name, and under SQL Server's default null-concatenation setting the whole
            // description is then null.
            string cmd = "select NumIdCorteX as Valor, CONVERT(char(10), c.DatFechaCrea,103 ) +' '+ LTRIM(RTRIM(c.StrUsuarioCrea))+' '+LTRIM(RTRIM(cj.StrNombreCaja)) as Descripcion    from Merlin_Movimientos_Caja_CteX_Enc as c    left outer join Merlin_cajas as cj on c.IntIdcaja = cj.IntIdCaja    order by NumIdCorteX desc ";

            using var dpCx = Cx.CloneOrDefault(context);
            var report = await ReportFuncs.GetReporteEmpresaById(ReportesEmpresa.ADMIN_DETALLE_CUADRE_CAJA, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);
            evvaRexReport.Parametros = new()
                {

                    ParmFuncs.CreateParm(TipoParmetro.Lista, ParmsAllowed.NUMIDCORTEX, $"Corte X ", "Corte X", new List<Opcion>(
                        await dpCx.QueryAsync<Opcion>(cmd)
                        ), ParmFuncs.GetSelected)
                };


            evvaRexReport.SendToExcel = async (report, tmpContext) =>
            {
                await EnviarAExcelEjecutandoSP<DetalleCuadreCaja>(report, context);
            };
            return evvaRexReport;
        }

        /// <summary>
        /// Export route that only publishes a message. The payload list starts with the report's
        /// IdReporte, followed by one value per parameter in Parametros order, each obtained
        /// through that parameter's own GetValue delegate. For a report with a person search and
        /// two dates, the list holds four items. The packing runs on a pool thread between the
        /// progress start and finish calls.
        /// </summary>
        static async Task EnviarMensajeParaExportar(EvvaRexReport report, DapperContext context)

        {
            report.Progreso.IniciarProgreso(10, 5, "");
            await Task.Run(() =>
            {
                var resultParms = new List<object> { report.Report.IdReporte };
                foreach (var parm in report.Parametros)
                {
                    resultParms.Add(parm.GetValue(parm));
                }
                Messenger.Default.Send(new GenericMessage(MessageType.ExportarReporteAExcel, null, resultParms));

            });
            report.Progreso.FinalizarProgreso();
        }

        #region Reports
        /// <summary>
        /// Generic stored-procedure export. It builds an exec statement naming the procedure stored
        /// in MetadataParms, passes every parameter by name, maps the result rows onto T and writes
        /// them to a workbook. Any exception along the way, including a null MetadataParms, is
        /// recorded on EstadoValidar with the report description and is not rethrown. Callers see
        /// the failure only through that validation state.
        /// </summary>
        private static async Task EnviarAExcelEjecutandoSP<T>(IReport report, DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);
            try
            {
                report.Progreso.IniciarProgreso(10, 5, "Consultando");
                var cmd = $"exec {report.Report.MetadataParms.Trim()} ";
                // Builds one named argument per parameter, separated by commas after the first.
                // With parameters named A and B and a procedure spX, the command reads "exec spX
                // @A = @AValue  ,@B = @BValue ". The right-hand placeholders must match the
                // property names that ParametersToObject produces for the same list, or Dapper
                // cannot bind them.
                for (int i = 0; i < report.Parametros.Count; i++)
                {
                    var parm = report.Parametros[i];
                    if (i == 0)
                        cmd += $" @{parm.NombreInterno} = @{parm.NombreInterno}Value ";
                    else
                        cmd += $" ,@{parm.NombreInterno} = @{parm.NombreInterno}Value ";
                }

                // The rows are fully materialized into a list before the query progress is closed,
                // and the spreadsheet step then starts its own progress.
                List<T> lst = (await dpCx.QueryAsync<T>(cmd, report.Parametros.ToList().ParametersToObject(), 0)).ToList();
                report.Progreso.FinalizarProgreso();
                // Writes into the ExcelFiles folder under the user, with the trimmed document id
                // as the file-name prefix and a sheet named Datos.
                await SendToExcel(lst, "ExcelFiles", report.Report.StrIdDocumento.Trim(), "Datos", report.Progreso, context);
            }
            catch (Exception ex)
            {
                report.EstadoValidar.AddInconsistencia("", $"ReportFuncs.EnviarAExcelEjecutandoSP({report.Report.StrDescripcion})", ex);
            }

        }

        /// <summary>
        /// Writes a list to a new timestamped workbook and opens it. folderName is split on
        /// backslashes: one segment becomes DocumentsFolder(segment, user), two become
        /// DocumentsFolder(first, second, user), and three are passed without the user name. Zero
        /// segments or more than three fall back to ExcelFiles under the user. The "ExcelFiles"
        /// value passed by EnviarAExcelEjecutandoSP is one segment.
        /// </summary>
        async static Task SendToExcel<T>(List<T> data, string folderName, string sourceName, string sheetName, ProgresoTarea progreso, DapperContext context)
        {
            var pathFolders = folderName.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            var name = pathFolders.Count() switch
            {
                1 => FileHelper.DocumentsFolder(pathFolders[0], context.UserName),
                2 => FileHelper.DocumentsFolder(pathFolders[0], pathFolders[1], context.UserName),
                3 => FileHelper.DocumentsFolder(pathFolders[0], pathFolders[1], pathFolders[2]),
                _ => FileHelper.DocumentsFolder("ExcelFiles", context.UserName)
            };
            var localDate = DateTime.Now;
            // The file name is the trimmed source name followed by year, month, day, hour, minute,
            // second and millisecond, joined by underscores with no zero padding. Two exports in
            // the same millisecond would therefore get the same name.
            var path = Path.Combine(name, @$"{sourceName.Trim()}_{localDate.Year}_{localDate.Month}_{localDate.Day}_{localDate.Hour}_{localDate.Minute}_{localDate.Second}_{localDate.Millisecond}.xlsx");
            // When a file of that name already exists, nothing is written or opened, and the
            // method returns without error or message.
            if (path != null && !System.IO.File.Exists(path))
            {

                var fileGen = new BussinessObjects.FilesBO.Drivers.Contable.FileGenerator();
                var excelDoc = FileHelper.CreateExcelSheetPath(sheetName, path);
                // The entity list is written through FileGenerator onto the sheet prepared by
                // CreateExcelSheetPath. progreso may be null, which is why the calls after it use
                // the null-conditional form.
                await fileGen.EntityToExcel<T>(data, excelDoc, progreso: progreso);
                progreso?.IniciarProgreso(10, 5, "Abriendo Archivo");
                FileHelper.OpenFile(path);
                progreso?.FinalizarProgreso();
            }



        }

        #endregion

        /// <summary>
        /// Forwards to ReportFuncs.GetReporteEmpresaById unchanged; some builders call this and
        /// others call ReportFuncs directly.
        /// </summary>
        static async Task<Merlin_ParametrosEmpresa_Documentos_Informes> GetReporteEmpresaById(ReportesEmpresa id, DapperContext context)
        {
            return await ReportFuncs.GetReporteEmpresaById(id, context);
        }

        /// <summary>
        /// Commission detail built as a pivot. PrepareInfo loads the data and renders an HTML
        /// preview. Refresh reuses the loaded data, reloading only when no pivot or no rows exist,
        /// then rebuilds and re-renders. SendToExcel follows the same load-if-empty rule and writes
        /// a workbook with a native pivot table. All three share report.PivotHandler, whose
        /// SavePath extension switches between .html and .xlsx as each output is written.
        /// </summary>
        private static async Task<EvvaRexReport> GetReportADMIN_COMISIONES_DETALLADO(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            var report = await ReportFuncs.GetReporteEmpresaById(ReportesEmpresa.ADMIN_COMISIONES_DETALLADO, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);
            evvaRexReport.Parametros = new()
            {
               
                ParmFuncs.CreateParm(TipoParmetro.RangeDate,ParmsAllowed.RANGE_DATE_START,"Fecha Inicial: ","Fecha Inicial: ",DateTime.Now,ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(TipoParmetro.RangeDate,ParmsAllowed.RANGE_DATE_END,"Fecha Final: ","Fecha Final: ",DateTime.Now,ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(TipoParmetro.Logico,ParmsAllowed.ComisionesMostrarTodo,"Incluir valores en cero","Incluir valores en cero",false,ParmFuncs.GetReferencedValue),
            };
            var rpt = evvaRexReport;
            rpt.SendToExcel = async (report, tmpContext) =>
            {
                // Loads data only when no pivot exists yet or its data table has no rows.
                // Otherwise the export uses the data already in the handler, so changed parameters
                // take effect only after PrepareInfo runs again.
                if (report.PivotHandler == null || report.PivotHandler.Data.Rows.Count == 0) await GetReportData(report, tmpContext);

                await report.PivotHandler.ReBuild();
                // The save path keeps the base name set in GetReportData and only swaps the
                // extension, so the workbook lands beside the HTML preview.
                report.PivotHandler.SavePath = System.IO.Path.ChangeExtension(report.PivotHandler.SavePath, ".xlsx");
                // Company info is read from the cache with tmpContext. WriteResulToExcelAsync then
                // saves the workbook and opens its folder and the file.
                await ReportFactory.WriteResulToExcelAsync(report.PivotHandler, await Cache.GetAsync<InfoEmpresa>(0, tmpContext, false), true);

            };
            // Queries afresh with the current parameter values on every call, unlike Refresh and
            // SendToExcel, which reuse existing rows.
            rpt.PrepareInfo = async (report, tmpContext) =>
            {
                await GetReportData(report, tmpContext);
                await RefreshData(report);

            };
            rpt.Refresh = async (report, tmpContext) =>
            {
                // Rebuilds the pivot from its current data and setup, then regenerates the
                // preview; it queries only when nothing has been loaded yet.
                report.Progreso.IniciarProgreso("Construyendo tabla de hechos");
                if (report.PivotHandler == null || report.PivotHandler.Data.Rows.Count == 0) await GetReportData(report, tmpContext);

                await report.PivotHandler.ReBuild();
                await RefreshData(report);


            };
            return rpt;

            // Reads the three parameters by internal name, so each must be present or the null
            // from FirstOrDefault leads to an exception. The start date passes through TruncTime
            // and the end through JustBeforeNextDay before querying. The first call creates the
            // pivot with NombreVendedor on rows and ValorComision as the measure. Later calls only
            // replace Data and keep the existing row, column and measure setup.
            async Task GetReportData(EvvaRexReport report, DapperContext tmpContext)
            {
                report.Progreso = report.Progreso ?? new ProgresoTarea();
                report.Progreso.IniciarProgreso("Consultando la base de datos");
                var startDate = report.Parametros.Where(x => x.NombreInterno == ParmsAllowed.RANGE_DATE_START).FirstOrDefault().GetParmValue<DateTime>().TruncTime();
                var endDate = report.Parametros.Where(x => x.NombreInterno == ParmsAllowed.RANGE_DATE_END).FirstOrDefault().GetParmValue<DateTime>().JustBeforeNextDay();
                var incluirZeros = report.Parametros.Where(x => x.NombreInterno == ParmsAllowed.ComisionesMostrarTodo).FirstOrDefault().GetParmValue<bool>();

                // Uses the outer context because the builder's dpCx was disposed when the builder
                // returned; these delegates run after that point.
                var data = await AdminFuncs.GetOlapComisionesBaseAsync(startDate, endDate, incluirZeros, context);
                if (report.PivotHandler == null)
                {
                    report.PivotHandler = new Pivot(new ComisionesOlapModel(), data);
                    report.PivotHandler.AddToRows("NombreVendedor");
                    report.PivotHandler.AddToMeasures("ValorComision");
                    report.PivotHandler.SheetDynTableName = "Resumen Comisiones";
                    report.PivotHandler.SheetDataname = "Datos";
                }
                else report.PivotHandler.Data = data;
                // A fresh temporary .xlsx path is assigned on every load, named after the range
                // and the generation time, so each load writes to new files instead of reusing old
                // ones.
                report.PivotHandler.SavePath = FileHelper.TemporalFile($"Comisiones_{startDate.ToAnsiPlain(DatePart.Date)}_{endDate.ToAnsiPlain(DatePart.Date)}_Generado_{DateTime.Now.ToAnsiPlain(DatePart.DateTime)}", "xlsx").LocalPath;
                report.PivotHandler.Title = $"Informe de comisiones de {startDate.ToAnsiPlain(DatePart.Date)} hasta {endDate.ToAnsiPlain(DatePart.Date)}";
                // Rebuilt here so the pivot result matches the new data before either output is
                // produced from it.
                await report.PivotHandler.ReBuild();

                report.Progreso.FinalizarProgreso();
            }

            // Renders the HTML preview. It waits 100 ms, points SavePath at the .html sibling,
            // writes the page without opening it, stores that path in HtmlPath and asks the report
            // to refresh its viewer with default print settings.
            async Task RefreshData(EvvaRexReport report)
            {
                report.Progreso.IniciarProgreso("Generando vista previa HTML");
                await Task.Delay(100);
                report.PivotHandler.SavePath = System.IO.Path.ChangeExtension(report.PivotHandler.SavePath, ".html");
                await ReportFactory.WriteResulToHtmlAsync(report.PivotHandler, await Cache.GetAsync<InfoEmpresa>(0, dpCx, false), false);
                report.HtmlPath = report.PivotHandler.SavePath;
                await report.RefreshViewer(new PrintSettings());
                report.Progreso.FinalizarProgreso();
            }
        }

        /// <summary>
        /// Electronic documents summary over a date range, using the same load, preview and export
        /// pattern as the commission report.
        /// </summary>
        private static async Task<EvvaRexReport> GetReportADMIN_DOCUMENTOS_ELECTRONICOS_GENERADOS(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            var report = await ReportFuncs.GetReporteEmpresaById(ReportesEmpresa.ADMIN_DOCUMENTOS_ELECTRONICOS_GENERADOS, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);
            evvaRexReport.Parametros = new()
            {

                ParmFuncs.CreateParm(TipoParmetro.RangeDate,ParmsAllowed.RANGE_DATE_START,"Fecha Inicial: ","Fecha Inicial: ",DateTime.Now,ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(TipoParmetro.RangeDate,ParmsAllowed.RANGE_DATE_END,"Fecha Final: ","Fecha Final: ",DateTime.Now,ParmFuncs.GetReferencedValue)
            };
            var rpt = evvaRexReport;
            rpt.SendToExcel = async (report, tmpContext) =>
            {
                if (report.PivotHandler == null || report.PivotHandler.Data.Rows.Count == 0) await GetReportData(report, tmpContext);

                await report.PivotHandler.ReBuild();
                report.PivotHandler.SavePath = System.IO.Path.ChangeExtension(report.PivotHandler.SavePath, ".xlsx");
                await ReportFactory.WriteResulToExcelAsync(report.PivotHandler, await Cache.GetAsync<InfoEmpresa>(0, tmpContext, false), true);

            };
            rpt.PrepareInfo = async (report, tmpContext) =>
            {
                await GetReportData(report, tmpContext);
                await RefreshData(report);

            };
            rpt.Refresh = async (report, tmpContext) =>
            {
                report.Progreso.IniciarProgreso("Construyendo tabla de hechos");
                if (report.PivotHandler == null || report.PivotHandler.Data.Rows.Count == 0) await GetReportData(report, tmpContext);

                await report.PivotHandler.ReBuild();
                await RefreshData(report);


            };
            return rpt;

            async Task GetReportData(EvvaRexReport report, DapperContext tmpContext)
            {
                report.Progreso = report.Progreso ?? new ProgresoTarea();
                report.Progreso.IniciarProgreso("Consultando la base de datos");
                var startDate = report.Parametros.Where(x => x.NombreInterno == ParmsAllowed.RANGE_DATE_START).FirstOrDefault().GetParmValue<DateTime>().TruncTime();
                var endDate = report.Parametros.Where(x => x.NombreInterno == ParmsAllowed.RANGE_DATE_END).FirstOrDefault().GetParmValue<DateTime>().JustBeforeNextDay();

                var data = await AdminFuncs.GetOlapDocumentosElectronicosBaseAsync(startDate, endDate, context);
                if (report.PivotHandler == null)
                {
                    // Unlike the commission pivot, no row fields or measures are set here, so the
                    // initial layout is whatever DocumentosElectronicosOlapModel and Pivot
                    // provide.
                    report.PivotHandler = new Pivot(new DocumentosElectronicosOlapModel(), data);
                    report.PivotHandler.SheetDynTableName = "ResumenDocumentos";
                    report.PivotHandler.SheetDataname = "Datos";
                }
                else report.PivotHandler.Data = data;
                report.PivotHandler.SavePath = FileHelper.TemporalFile($"ResumenDocsElect_{startDate.ToAnsiPlain(DatePart.Date)}_{endDate.ToAnsiPlain(DatePart.Date)}_Generado_{DateTime.Now.ToAnsiPlain(DatePart.DateTime)}", "xlsx").LocalPath;
                report.PivotHandler.Title = $"Informe Dcoumentos Electr[onicos de {startDate.ToAnsiPlain(DatePart.Date)} hasta {endDate.ToAnsiPlain(DatePart.Date)}";
                await report.PivotHandler.ReBuild();

                report.Progreso.FinalizarProgreso();
            }

            async Task RefreshData(EvvaRexReport report)
            {
                report.Progreso.IniciarProgreso("Generando vista previa HTML");
                await Task.Delay(100);
                report.PivotHandler.SavePath = System.IO.Path.ChangeExtension(report.PivotHandler.SavePath, ".html");
                await ReportFactory.WriteResulToHtmlAsync(report.PivotHandler, await Cache.GetAsync<InfoEmpresa>(0, dpCx, false), false);
                report.HtmlPath = report.PivotHandler.SavePath;
                await report.RefreshViewer(new PrintSettings());
                report.Progreso.FinalizarProgreso();
            }
        }

        /// <summary>
        /// Withholdings pivot over a date range, using the same load, preview and export pattern as
        /// the commission report.
        /// </summary>
        private static async Task<EvvaRexReport> GetReportADMIN_RETENCIONES(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            var report = await ReportFuncs.GetReporteEmpresaById(ReportesEmpresa.ADMIN_RETENCIONES, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);
            evvaRexReport.Parametros = new()
            {

                ParmFuncs.CreateParm(TipoParmetro.RangeDate,ParmsAllowed.RANGE_DATE_START,"Fecha Inicial: ","Fecha Inicial: ",DateTime.Now,ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(TipoParmetro.RangeDate,ParmsAllowed.RANGE_DATE_END,"Fecha Final: ","Fecha Final: ",DateTime.Now,ParmFuncs.GetReferencedValue)
            };
            var rpt = evvaRexReport;
            rpt.SendToExcel = async (report, tmpContext) =>
            {
                if (report.PivotHandler == null || report.PivotHandler.Data.Rows.Count == 0) await GetReportData(report, tmpContext);

                await report.PivotHandler.ReBuild();
                report.PivotHandler.SavePath = System.IO.Path.ChangeExtension(report.PivotHandler.SavePath, ".xlsx");
                await ReportFactory.WriteResulToExcelAsync(report.PivotHandler, await Cache.GetAsync<InfoEmpresa>(0, tmpContext, false), true);

            };
            rpt.PrepareInfo = async (report, tmpContext) =>
            {
                await GetReportData(report, tmpContext);
                await RefreshData(report);

            };
            rpt.Refresh = async (report, tmpContext) =>
            {
                report.Progreso.IniciarProgreso("Construyendo tabla de hechos");
                if (report.PivotHandler == null || report.PivotHandler.Data.Rows.Count == 0) await GetReportData(report, tmpContext);

                await report.PivotHandler.ReBuild();
                await RefreshData(report);
            };
            return rpt;

            async Task GetReportData(EvvaRexReport report, DapperContext tmpContext)
            {
                report.Progreso = report.Progreso ?? new ProgresoTarea();
                report.Progreso.IniciarProgreso("Consultando la base de datos");
                var startDate = report.Parametros.Where(x => x.NombreInterno == ParmsAllowed.RANGE_DATE_START).FirstOrDefault().GetParmValue<DateTime>().TruncTime();
                var endDate = report.Parametros.Where(x => x.NombreInterno == ParmsAllowed.RANGE_DATE_END).FirstOrDefault().GetParmValue<DateTime>().JustBeforeNextDay();

                var data = await AdminFuncs.GetOlapRetencionesBaseAsync(startDate, endDate, context);
                if (report.PivotHandler == null)
                {
                    // These sheet names become the worksheet names in the exported workbook: the
                    // pivot sheet first, then the raw data sheet.
                    report.PivotHandler = new Pivot(new RetencionesOlapModel(), data);
                    report.PivotHandler.SheetDynTableName = "ResumenRetenciones";
                    report.PivotHandler.SheetDataname = "Datos";
                }
                else report.PivotHandler.Data = data;
                report.PivotHandler.SavePath = FileHelper.TemporalFile($"Retenciones_{startDate.ToAnsiPlain(DatePart.Date)}_{endDate.ToAnsiPlain(DatePart.Date)}_Generado_{DateTime.Now.ToAnsiPlain(DatePart.DateTime)}", "xlsx").LocalPath;
                report.PivotHandler.Title = $"Informe de Retenciones de {startDate.ToAnsiPlain(DatePart.Date)} hasta {endDate.ToAnsiPlain(DatePart.Date)}";
                await report.PivotHandler.ReBuild();

                report.Progreso.FinalizarProgreso();
            }

            async Task RefreshData(EvvaRexReport report)
            {
                report.Progreso.IniciarProgreso("Generando vista previa HTML");
                await Task.Delay(100);
                report.PivotHandler.SavePath = System.IO.Path.ChangeExtension(report.PivotHandler.SavePath, ".html");
                await ReportFactory.WriteResulToHtmlAsync(report.PivotHandler, await Cache.GetAsync<InfoEmpresa>(0, dpCx, false), false);
                report.HtmlPath = report.PivotHandler.SavePath;
                await report.RefreshViewer(new PrintSettings());
                report.Progreso.FinalizarProgreso();
            }
        }

        /// <summary>
        /// Sales summary of items, taxes and withholdings per document. It runs its own SQL instead
        /// of a stored procedure and defines only an export, with no preview. The extra brace block
        /// only scopes the locals.
        /// </summary>
        private static async Task<EvvaRexReport> GetReportVTA_RESUMEN_IMPUESTOS_RETENCIONES(DapperContext context)
        {
            {
                using var dpCx = Cx.Clone(context);

                string reportName = null; // Variable para almacenar el nombre sin extensión
                var report = await ReportFuncs.GetReporteEmpresaById(ReportesEmpresa.VTA_RESUMEN_IMPUESTOS_RETENCIONES, dpCx);
                var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);
                evvaRexReport.Parametros = new()
                    {

                        ParmFuncs.CreateParm(TipoParmetro.RangeDate,ParmsAllowed.RANGE_DATE_START,"Fecha Inicial: ","Fecha Inicial: ",DateTime.Now,ParmFuncs.GetReferencedValue),
                        ParmFuncs.CreateParm(TipoParmetro.RangeDate,ParmsAllowed.RANGE_DATE_END,"Fecha Final: ","Fecha Final: ",DateTime.Now,ParmFuncs.GetReferencedValue)
                    };
                // Captured by both the query and the export; each export queries it again with
                // the current dates.
                List<InformeVentas_Imp_Rete> detalleInforme = null;
                var rpt = evvaRexReport;
                // Queries through a clone of the outer context that is created and disposed on
                // each call. It fills detalleInforme and reportName, which the export reads right
                // after awaiting it. reportName carries the start and end dates as yyyyMMdd.
                async Task PrepareInfo(EvvaRexReport report, DapperContext tmpCotext)
                {
                    using var tmpDpCx = Cx.Clone(context);
                    report.Progreso = report.Progreso ?? new ProgresoTarea();
                    report.Progreso.IniciarProgreso("Consultando la base de datos");
                    var startDate = report.Parametros.Where(x => x.NombreInterno == ParmsAllowed.RANGE_DATE_START).FirstOrDefault().GetParmValue<DateTime>().TruncTime();
                    var endDate = report.Parametros.Where(x => x.NombreInterno == ParmsAllowed.RANGE_DATE_END).FirstOrDefault().GetParmValue<DateTime>().JustBeforeNextDay();

                    // Asignar el nombre (sin extensión) a la variable reportName
                    reportName = $"InformeVentas_Imp_Rete_{startDate:yyyyMMdd}_{endDate:yyyyMMdd}";


                    // Four CTEs share one 13-column shape so they can be stacked with union all.
                    // cteImpuestos holds tax lines labelled with the tax type abbreviation; its
                    // inner join drops taxes whose concept has no tax type. cteRetenciones holds
                    // movements flagged BitEsretencion = 1, cteItems the other movements with
                    // their taxed/exempt option name, and cteTotales the per-document sum of items
                    // plus taxes minus withholdings. All keep only in-range documents whose module
                    // applies to sales or has id 8 or 10. A column added to one CTE must be added
                    // to all, in the same position.
                    var sql = @"
with cteImpuestos as (
	select 	
		ti.abreviatura as TipoRegistro,
		enc.StrIdDocumento,
		enc.StrIdDocumentoFinal,
		td.StrPrefijoDocumento,
		enc.NumDocumentonumero,
		enc.DatFechaDocumento,
		ter.StrNitUsuario as NitCliente,
		ter.StrNombreUsuario as NombreCliente,
		imp.NumIdTransaccion,
		cf.NumIdConcepto,
		'' as GravadoExento,
		cf.StrDescripcionConcepto as Concepto,
		imp.NumValorImpuesto as ValorConcepto
		from Merlin_MovimientoDocumentosFacturacion_Enc as enc 
			join Merlin_Movimientos_Impuestos as imp on imp.StrIdDocumento = enc.StrIdDocumento
			left outer join Merlin_Modulos as mod on mod.IntIdModulo = enc.IntIdModulo	
			left outer join Merlin_ConceptosFacturacion as cf on cf.NumIdConcepto = imp.NumIdConcepto_Impuesto
			join Merlin_ConceptosFacturacionTipoImpuesto as ti on ti.IntIdTipoImpuesto = cf.IntIdTipoImpuesto		
			left outer join Merlin_Contratos as ter on ter.NumIdContrato = enc.NumIdContrato
			left outer join Merlin_TiposDocumentos as td on td.IntIdDocumento = enc.IntIdDocumento
			left outer join Merlin_ConceptosTransaccionales as ct on ct.IntIdConceptoTransaccional = enc.IntIdConceptoTransaccional
		where enc.DatFechaDocumento between @FechaInicial and @FechaFinal
			and (mod.BitAplicaVentas = 1 or enc.IntIdModulo in (8, 10)) 		
),
cteRetenciones as (
	select 
		'Retencion' as TipoRegistro,
		enc.StrIdDocumento,
		enc.StrIdDocumentoFinal,
		td.StrPrefijoDocumento,
		enc.NumDocumentonumero,
		enc.DatFechaDocumento,
		ter.StrNitUsuario as NitCliente,
		ter.StrNombreUsuario as NombreCliente,
		mov.NumIdTransaccion,
		cf.NumIdConcepto,
		''	as GravadoExento,
		cf.StrDescripcionConcepto as Concepto, 
		mov.NumValor as ValorConcepto
		from Merlin_MovimientoDocumentosFacturacion_Enc as enc 
			left outer join Merlin_Movimientos as mov on mov.StrIdDocumento = enc.StrIdDocumento
			left outer join Merlin_Modulos as mod on mod.IntIdModulo = enc.IntIdModulo
			left outer join Merlin_ConceptosFacturacion as cf on cf.NumIdConcepto = mov.NumIdConcepto
			left outer join Merlin_Contratos as ter on ter.NumIdContrato = enc.NumIdContrato
			left outer join Merlin_TiposDocumentos as td on td.IntIdDocumento = enc.IntIdDocumento
			left outer join Merlin_ConceptosTransaccionales as ct on ct.IntIdConceptoTransaccional = enc.IntIdConceptoTransaccional
		where enc.DatFechaDocumento between @FechaInicial and @FechaFinal
			and (mod.BitAplicaVentas = 1 or enc.IntIdModulo in (8, 10)) 
			and BitEsretencion = 1
),
cteItems as (
	select 
		'Item' as TipoRegistro,
		enc.StrIdDocumento,
		enc.StrIdDocumentoFinal,
		td.StrPrefijoDocumento,
		enc.NumDocumentonumero,
		enc.DatFechaDocumento,
		ter.StrNitUsuario as NitCliente,
		ter.StrNombreUsuario as NombreCliente,
		mov.NumIdTransaccion,
		cf.NumIdConcepto,
		opc.Nombre as GravadoExento,
		ct.StrDescripcionConceptoTransaccional as Concepto,
		mov.NumValor as ValorConcepto
		from Merlin_MovimientoDocumentosFacturacion_Enc as enc 
			left outer join Merlin_Movimientos as mov on mov.StrIdDocumento = enc.StrIdDocumento
			left outer join Merlin_Modulos as mod on mod.IntIdModulo = enc.IntIdModulo
			left outer join Merlin_ConceptosFacturacion as cf on cf.NumIdConcepto = mov.NumIdConcepto
			left outer join Merlin_Contratos as ter on ter.NumIdContrato = enc.NumIdContrato
			left outer join Merlin_TiposDocumentos as td on td.IntIdDocumento = enc.IntIdDocumento
			left outer join Merlin_ConceptosTransaccionales as ct on ct.IntIdConceptoTransaccional = enc.IntIdConceptoTransaccional
			left outer join Merlin_ConceptosFacturacion_OpcionesGravadoImpuestos as opc on opc.Id = cf.BitExento_Excluido
		where enc.DatFechaDocumento between @FechaInicial and @FechaFinal
			and (mod.BitAplicaVentas = 1 or enc.IntIdModulo in (8, 10)) 
			and BitEsretencion = 0
),
cteTotales as (
	select 
		'Venta+Impuesto-Retencion' as TipoRegistro,
		StrIdDocumento,
		StrIdDocumentoFinal,
		StrPrefijoDocumento,
		NumDocumentonumero,
		DatFechaDocumento,
		NitCliente,
		NombreCliente,
		NULL as NumIdTransaccion,
		NULL as NumIdConcepto,
		'' as GravadoExento,
		'Venta+Impuesto-Retencion' as Concepto,
		SUM(ValorConcepto) as ValorConcepto
	from (
		select 
			StrIdDocumento,
			StrIdDocumentoFinal,
			StrPrefijoDocumento,
			NumDocumentonumero,
			DatFechaDocumento,
			NitCliente,
			NombreCliente,
			ValorConcepto
		from cteItems
		union all
		select 
			StrIdDocumento,
			StrIdDocumentoFinal,
			StrPrefijoDocumento,
			NumDocumentonumero,
			DatFechaDocumento,
			NitCliente,
			NombreCliente,
			ValorConcepto
		from cteImpuestos
		union all
		select 
			StrIdDocumento,
			StrIdDocumentoFinal,
			StrPrefijoDocumento,
			NumDocumentonumero,
			DatFechaDocumento,
			NitCliente,
			NombreCliente,
			-ValorConcepto as ValorConcepto
		from cteRetenciones
	) as combined
	group by StrIdDocumento, StrIdDocumentoFinal, StrPrefijoDocumento, NumDocumentonumero, DatFechaDocumento, NitCliente, NombreCliente
)

select 
	Orden,
	StrIdDocumentoFinal,
	StrPrefijoDocumento as Prefijo,
	NumDocumentonumero as NumeroDocumento,
	DatFechaDocumento as FechaDocumento,
	NitCliente,
	NombreCliente,
	GravadoExento,
	Concepto,
	sum(ValorConcepto) as ValorConcepto
	from 
	(
		select 'A' as Orden, * from cteTotales
		union all
		select 'B' as Orden, * from cteItems
		union all
		select 'C' as Orden, * from cteImpuestos
		union all
		select 'D' as Orden, * from cteRetenciones 
	) as t 
	GROUP BY StrIdDocumentoFinal, StrPrefijoDocumento, NumDocumentonumero, DatFechaDocumento, NitCliente, NombreCliente, GravadoExento, Concepto, Orden
order by StrIdDocumentoFinal, Orden
";

                    // Binds FechaInicial and FechaFinal by name. The final select tags totals A,
                    // items B, taxes C and withholdings D, groups by document, concept and tag,
                    // and orders by final document id then tag, so each document's total comes
                    // first. For example, a document with items of 100, tax of 19 and a
                    // withholding of 4 gives a total row of 115, followed by its three detail
                    // rows.
                    detalleInforme = (await tmpDpCx.QueryAsync<InformeVentas_Imp_Rete>(sql, new
                    {
                        FechaInicial = startDate,
                        FechaFinal = endDate,

                    })).ToList();

                    report.Progreso.FinalizarProgreso();

                }
                rpt.SendToExcel = async (report, tmpContext) =>
                {

                    // PrepareInfo is not attached to rpt.PrepareInfo here; the data is loaded
                    // on each export.
                    await PrepareInfo(report, tmpContext);

                    report.Progreso.IniciarProgreso("Exportar a Excel");
                    // Column formats keyed by property name: FechaDocumento as day/month/year and
                    // ValorConcepto with group separators and two decimals.
                    var formats = new Dictionary<string, string>
                            {
                                { "FechaDocumento", "dd/MM/yyyy" },
                                { "ValorConcepto", "#,##0.00" }
                            };
                    // Writes the rows to a sheet named Datos at a path that GetExcelFilePath
                    // builds from reportName and tmpContext's user name.
                    detalleInforme.GenerateExcel("Datos", formats, null, ExcelExtensions.GetExcelFilePath(detalleInforme, reportName, tmpContext.UserName));
                    report.Progreso.FinalizarProgreso();

                };
                return rpt;
            }
        }


        /// <summary>
        /// Extension that turns a built pivot into an EPPlus workbook. The flattened pivot data
        /// goes onto the data sheet from A1 with a header row, and a native pivot table on the
        /// first sheet reads that range. Row and column fields are added by dimension name, and a
        /// name that fails is recorded on the pivot's EstadoValidar and skipped. The workbook is
        /// saved to SavePath, then its folder and the file are opened.
        /// </summary>
        public async static Task WriteResulToExcelAsync(this Pivot parms, InfoEmpresa infoEmpresa, bool open)
        {
            using ExcelPackage pkg = new ExcelPackage();
            pkg.Compression = OfficeOpenXml.CompressionLevel.Default;

            // add a new worksheet to the empty workbook
            var ws = pkg.Workbook.Worksheets.Add(parms.SheetDynTableName);
            var wsData = pkg.Workbook.Worksheets.Add(parms.SheetDataname);
            var pvtTbl = parms.PivotResult;

            // The sheet filling runs in a task that is created unstarted, then started and
            // awaited. Start uses the current task scheduler, which is normally the thread pool.
            var t = new Task(() =>
            {
                DataTable rsDataTable = ResultToDataTable(pvtTbl.PivotData);
                // Passing true writes the column names as the first row. The pivot table uses that
                // header text as its field names for the lookups below.
                ExcelRangeBase cells = wsData.Cells["A1"].LoadFromDataTable(rsDataTable, true);

                // The pivot table, named pvtTable, is anchored at the top-left cell of the pivot
                // sheet and sourced from the whole loaded range, header row included.
                ExcelPivotTable pivotTable = ws.PivotTables.Add(ws.Cells[1, 1], cells, "pvtTable");

                foreach (var d in pvtTbl.Rows)
                {
                    try
                    {
                        // Fields is looked up by header text, so a dimension that did not become a
                        // DataTable column fails here and is recorded instead of stopping the
                        // export.
                        pivotTable.RowFields.Add(pivotTable.Fields[d]);
                    }
                    catch (Exception ex)
                    {
                        parms.EstadoValidar.AddInconsistencia(ex);
                    }

                }
                foreach (var d in pvtTbl.Columns)
                {
                    try
                    {
                        pivotTable.ColumnFields.Add(pivotTable.Fields[d]);
                    }
                    catch (Exception ex)
                    {
                        parms.EstadoValidar.AddInconsistencia(ex);
                    }
                }
                //register agreggators
                if (pvtTbl.PivotData.AggregatorFactory is CompositeAggregatorFactory)
                {
                    // Each measure of a composite factory becomes its own data field, using the
                    // function SuggestFunction picks for its type.
                    foreach (var factory in ((CompositeAggregatorFactory)pvtTbl.PivotData.AggregatorFactory).Factories)
                    {
                        // Data field names must match the column names ResultToDataTable created,
                        // which use the same naming function.
                        var fieldName = GetAggregatorName(factory);
                        var df = pivotTable.DataFields.Add(pivotTable.Fields[fieldName]);
                        df.Function = SuggestFunction(factory);
                        df.Name = fieldName;
                    }
                }
                else
                {
                    // Without a composite factory the single measure column is named "value",
                    // matching ResultToDataTable.
                    pivotTable.DataFields.Add(pivotTable.Fields["value"]).Function = SuggestFunction(pvtTbl.PivotData.AggregatorFactory);
                }


            });
            t.Start();
            await Task.WhenAll(t);

            // save our new workbook and we are done!
            FileInfo fi = new FileInfo(parms.SavePath);
            pkg.SaveAs(fi);
            FileHelper.OpenFileFolder(parms.SavePath);
            FileHelper.OpenFile(parms.SavePath);
        }
        /// <summary>
        /// Renders the pivot result into an HTML page built from a template. The template path is
        /// relative to the process working directory and is downloaded when missing. The NReco
        /// writer emits subtotal rows, places totals first and formats cells with MyFormat. The
        /// table gets the extra class sortable, and the TITLE and TABLE markers are replaced. The
        /// page is written to SavePath and opened only when open is true.
        /// </summary>
        public async static Task WriteResulToHtmlAsync(this Pivot parms, InfoEmpresa infoEmpresa, bool open = false)
        {
            string html = string.Empty;
            var pvtTbl = parms.PivotResult;

            StringBuilder sb = new StringBuilder();
            var htmlPath = $".\\ReportsBO\\Reports\\HtmlReportPage.html";

            // Asegurarse de que el archivo HTML exista en la ruta especificada
            if (!File.Exists(htmlPath))
            {
                // Only the missing-file case downloads; a template already on disk is used as is,
                // whatever its content.
                await DownloadHtmlReportPageAsync(htmlPath);
            }

            // Escribir el resultado en formato HTML en un StringWriter
            await Task.Run(() =>
            {
                StringWriter sw = new StringWriter();
                var wrt = new PivotTableHtmlWriter(sw)
                {
                    SubtotalRows = true,
                    TotalsRowPosition = PivotTableTotalsPosition.First,
                    FormatValue = MyFormat
                };
                wrt.Write(pvtTbl);

                var result = sw.ToString();
                // The replacement matches the writer's opening table tag exactly. If that text
                // differs, the sortable class is simply not added.
                result = result.Replace("<table class=\"pvtTable\">", "<table class=\"pvtTable sortable\">");

                // Leer el contenido del archivo HTML
                html = File.ReadAllText(htmlPath);

                // Sustituir los marcadores ***TITLE*** y ***TABLE*** en el HTML
                html = html.Replace("***TITLE***", GetTitle());
                // Replace substitutes every occurrence of each marker, so the template may carry
                // either one more than once.
                html = html.Replace("***TABLE***", result);
            });

            // Guardar el archivo HTML generado en el disco
            var fi = new FileInfo(parms.SavePath);
            // File.WriteAllText creates or overwrites the file at SavePath; the folder must
            // already exist.
            File.WriteAllText(fi.FullName, html);

            // Abrir la carpeta y el archivo si se especificó la bandera "open"
            if (open)
            {
                FileHelper.OpenFileFolder(parms.SavePath);
                FileHelper.OpenFile(parms.SavePath);
            }


            // Builds the page heading: the pivot title, the company name, the NIT with its check
            // digit after a hyphen, and the address with the phone in parentheses, each followed
            // by a line break. StrNit and StrDireccion are trimmed directly, so a null in either
            // throws.
            string GetTitle()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<h3>");
                sb.Append(parms.Title + "</br>");
                sb.Append(infoEmpresa.StrRazonSocial + "</br>");
                sb.Append((infoEmpresa.StrNit.Trim()) + "-" + (infoEmpresa.IntDigitoVerificacion.ToString().Trim()) + "</br>");
                sb.Append((infoEmpresa.StrDireccion.Trim()) + " (" + infoEmpresa.Strtelefono.ToString().Trim() + ")" + "</br>");
                sb.Append("</h3>");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Cell formatter for the HTML writer. It returns empty text when the aggregator saw no
        /// rows; otherwise it returns the value with two decimals and group separators after a
        /// leading space. Under a culture with comma grouping, 1234.5 becomes " 1,234.50".
        /// </summary>
        static string MyFormat(IAggregator aggregator, int measureIndex)
        {
            var result = string.Empty;
            if (aggregator.Count > 0) result = string.Format(" {0:N2}", aggregator.Value);
            return result;
        }

        /// <summary>
        /// Converts the stored Value with Convert.ChangeType. A DateTime already stored as DateTime
        /// passes through unchanged, and a string is parsed using the current culture. A null Value
        /// cannot be converted to a value type such as DateTime or bool and throws.
        /// </summary>
        public static T GetParmValue<T>(this InfoParametro info)
        {
            return (T)Convert.ChangeType(info.Value, typeof(T));
        }
        /// <summary>
        /// Names an aggregator column: a sum uses its source field name, and any other factory uses
        /// its ToString text. ResultToDataTable and WriteResulToExcelAsync both call it, which
        /// keeps the data-table column and the Excel data-field lookup in step.
        /// </summary>
        private static string GetAggregatorName(IAggregatorFactory factory)
        {
            var sumFactory = factory as SumAggregatorFactory;
            if (sumFactory != null)
                return sumFactory.Field;
            return factory.ToString();
        }
        /// <summary>
        /// Maps NReco aggregator types to Excel pivot functions. Every factory other than min, max
        /// and average is summarized as Sum.
        /// </summary>
        private static DataFieldFunctions SuggestFunction(IAggregatorFactory aggrFactory)
        {
            if (aggrFactory is MinAggregatorFactory)
                return DataFieldFunctions.Min;
            if (aggrFactory is MaxAggregatorFactory)
                return DataFieldFunctions.Max;
            if (aggrFactory is AverageAggregatorFactory)
                return DataFieldFunctions.Average;
            return DataFieldFunctions.Sum;
        }

        /// <summary>
        /// Flattens pivot data into one row per populated key: dimension columns in dimension
        /// order, then one column per aggregator, or a single value column. For example, dimensions
        /// Vendedor and Mes with sums over ValorComision and Cantidad give the columns Vendedor,
        /// Mes, ValorComision and Cantidad. An entry with key ["V1", 3] and values [100, 2] becomes
        /// the row V1, 3, 100, 2.
        /// </summary>
        internal static DataTable ResultToDataTable(IPivotData pvtData)
        {
            var table = new DataTable();
            foreach (var dimension in pvtData.Dimensions)
                table.Columns.Add(dimension, typeof(object));

            var compositeFactory = pvtData.AggregatorFactory as CompositeAggregatorFactory;
            if (compositeFactory != null)
            {
                foreach (var factory in compositeFactory.Factories)
                    table.Columns.Add(GetAggregatorName(factory), typeof(object));
            }
            else
            {
                table.Columns.Add("value", typeof(object));
            }

            foreach (var entry in pvtData)
            {
                var row = new object[table.Columns.Count];
                for (int i = 0; i < entry.Key.Length; i++)
                    row[i] = entry.Key[i];
                // Relies on AsComposite presenting a single, non-composite aggregator as one
                // element, so that it fills the lone value column.
                var composite = entry.Value.AsComposite();
                for (int i = 0; i < composite.Aggregators.Length; i++)
                    row[entry.Key.Length + i] = composite.Aggregators[i].Value;
                table.Rows.Add(row);
            }
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Fetches the report page template over HTTP and saves it at localPath, creating the
        /// folder first. A non-success status throws through EnsureSuccessStatusCode. Every
        /// failure, whether network or file, is rethrown as a plain Exception whose message starts
        /// with the download error text and whose inner exception is the original.
        /// </summary>
        async static Task DownloadHtmlReportPageAsync(string localPath)
        {
            string url = @"https://downloads.example/descargas/clientes/ZUpdates/HtmlReportPage.html";

            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    // Realiza la solicitud a la URL para descargar el contenido HTML
                    var response = await httpClient.GetAsync(url);
                    response.EnsureSuccessStatusCode();

                    // Lee el contenido HTML descargado
                    var htmlContent = await response.Content.ReadAsStringAsync();

                    // Crear el directorio si no existe
                    Directory.CreateDirectory(Path.GetDirectoryName(localPath));

                    // Guarda el contenido descargado en la ruta especificada
                    File.WriteAllText(localPath, htmlContent);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"Error downloading HTML report page: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Gross-profit pivot over a date range with an include-zeros flag. It reuses the
        /// ComisionesMostrarTodo parameter name for that flag and otherwise follows the commission
        /// report's load, preview and export pattern.
        /// </summary>
        private static async Task<EvvaRexReport> GetReportADMIN_UTILIDADBRUTA(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            var report = await ReportFuncs.GetReporteEmpresaById(ReportesEmpresa.ADMIN_UTILIDADBRUTA, dpCx);
            var evvaRexReport = new EvvaRexReport(DnaElements.EvvaRexReportsRpt, report, context);
            evvaRexReport.Parametros = new()
            {
                ParmFuncs.CreateParm(TipoParmetro.RangeDate, ParmsAllowed.RANGE_DATE_START, "Fecha Inicial: ", "Fecha Inicial: ", DateTime.Now, ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(TipoParmetro.RangeDate, ParmsAllowed.RANGE_DATE_END, "Fecha Final: ", "Fecha Final: ", DateTime.Now, ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(TipoParmetro.Logico, ParmsAllowed.ComisionesMostrarTodo, "Incluir valores en cero", "Incluir valores en cero", false, ParmFuncs.GetReferencedValue),
            };
            var rpt = evvaRexReport;
            rpt.SendToExcel = async (report, tmpContext) =>
            {
                if (report.PivotHandler == null || report.PivotHandler.Data.Rows.Count == 0) await GetReportData(report, tmpContext);

                await report.PivotHandler.ReBuild();
                report.PivotHandler.SavePath = System.IO.Path.ChangeExtension(report.PivotHandler.SavePath, ".xlsx");
                await ReportFactory.WriteResulToExcelAsync(report.PivotHandler, await Cache.GetAsync<InfoEmpresa>(0, tmpContext, false), true);

            };
            rpt.PrepareInfo = async (report, tmpContext) =>
            {
                await GetReportData(report, tmpContext);
                await RefreshData(report);

            };
            rpt.Refresh = async (report, tmpContext) =>
            {
                report.Progreso.IniciarProgreso("Construyendo tabla de hechos");
                if (report.PivotHandler == null || report.PivotHandler.Data.Rows.Count == 0) await GetReportData(report, tmpContext);

                await report.PivotHandler.ReBuild();
                await RefreshData(report);


            };
            return rpt;

            async Task GetReportData(EvvaRexReport report, DapperContext tmpContext)
            {
                report.Progreso = report.Progreso ?? new ProgresoTarea();
                report.Progreso.IniciarProgreso("Consultando la base de datos");
                var startDate = report.Parametros.Where(x => x.NombreInterno == ParmsAllowed.RANGE_DATE_START).FirstOrDefault().GetParmValue<DateTime>().TruncTime();
                var endDate = report.Parametros.Where(x => x.NombreInterno == ParmsAllowed.RANGE_DATE_END).FirstOrDefault().GetParmValue<DateTime>().JustBeforeNextDay();
                var incluirZeros = report.Parametros.Where(x => x.NombreInterno == ParmsAllowed.ComisionesMostrarTodo).FirstOrDefault().GetParmValue<bool>();

                var data = await AdminFuncs.GetOlapUtilidadBaseAsync(startDate, endDate, incluirZeros, context);
                if (report.PivotHandler == null)
                {
                    // No row or measure fields are set on creation, so the initial layout comes
                    // from UtilidadBrutaOlapModel and Pivot.
                    report.PivotHandler = new Pivot(new UtilidadBrutaOlapModel(), data);
                    report.PivotHandler.SheetDynTableName = "Resumen Utilidad";
                    report.PivotHandler.SheetDataname = "Datos";
                }
                else report.PivotHandler.Data = data;
                report.PivotHandler.SavePath = FileHelper.TemporalFile($"Utilidad_{startDate.ToAnsiPlain(DatePart.Date)}_{endDate.ToAnsiPlain(DatePart.Date)}_Generado_{DateTime.Now.ToAnsiPlain(DatePart.DateTime)}", "xlsx").LocalPath;
                report.PivotHandler.Title = $"Informe de Utilidad Bruta desde {startDate.ToAnsiPlain(DatePart.Date)} hasta {endDate.ToAnsiPlain(DatePart.Date)}";
                await report.PivotHandler.ReBuild();

                report.Progreso.FinalizarProgreso();
            }

            async Task RefreshData(EvvaRexReport report)
            {
                report.Progreso.IniciarProgreso("Generando vista previa HTML");
                await Task.Delay(100);
                report.PivotHandler.SavePath = System.IO.Path.ChangeExtension(report.PivotHandler.SavePath, ".html");
                await ReportFactory.WriteResulToHtmlAsync(report.PivotHandler, await Cache.GetAsync<InfoEmpresa>(0, dpCx, false), false);
                report.HtmlPath = report.PivotHandler.SavePath;
                await report.RefreshViewer(new PrintSettings());
                report.Progreso.FinalizarProgreso();
            }
        }


    }
}

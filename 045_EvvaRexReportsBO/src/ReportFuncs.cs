/*
 * Builds the SSRSReport definitions for company reports, each with its list of UI parameters, and
 * sets how each one exports its data. Some reports export by running the report's stored procedure
 * with the chosen parameter values and writing the rows to Excel. Others hand the values to a
 * local message for another component. The parameter names, the Value-suffixed keys from
 * ParametersToObject and the exec text from BuildExecCommand must agree for the procedure call to
 * bind. The file also resolves the SSRS path for a billing document from its document type or
 * module.
 */
using DocumentFormat.OpenXml.Packaging;
using EvvaRex.Common.API;
using EvvaRex.Common.API.CustomerCare;
using EvvaRex.Common.Interfaces;
using EvvaRex.Common.Proccess;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Helpers;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CustomerCare;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using Zipper = EvvaRex.Modelos.Shared.Zipper;

using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Admin;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Search;
using static EvvaRex.BussinessObjects.ReportsBO.ReportFuncs;
using FileManager = EvvaRex.BussinessObjects.FilesBO;
namespace EvvaRex.ReportsBO
{
    public static partial class ReportFuncs
    {
        #region PRINTING/REPORTS

        /// <summary>
        /// Reads the document's module and document type from the billing header. It then chooses
        /// the document type's own print format when one is set, and otherwise the module's default
        /// format, or its alternate one when UsarFormatoAlterno is set.
        /// </summary>
        private static async Task SetSSRSPathByDocIdAsync(string idDoc, ReportInfo info, DapperContext context)
        {

            // Only the two id columns are selected, mapped onto DocPrintInfo.
            var printInfo = (await context.Select<Merlin_MovimientoDocumentosFacturacion_Enc>("IntIdModulo,IntIdDocumento").Where(idDoc, "StrIdDocumento").FirstOrDefaultAsync<DocPrintInfo>());
            var tDoc = await Cache.Get<Merlin_TiposDocumentos>(printInfo.IntIdDocumento, context);
            info.SSRSPath = tDoc.StrIdFormatoImpresion != null ?  ArchivoFuncs.RutaSSRS(tDoc.StrIdFormatoImpresion, context): await ArchivoFuncs.RutaSSRS((Modules)printInfo.IntIdmodulo, info.UsarFormatoAlterno, context);

        }
        #endregion

        /// <summary>
        /// Report ids with hand-built parameter lists get their dedicated builder. Any other id
        /// becomes an SSRSReport from its company row, with no parameter list assigned here.
        /// </summary>
        public static async Task<SSRSReport> GetSSRSReportByReportId(ReportesEmpresa id, DapperContext context)
        {
            switch (id)
            {
                case ReportesEmpresa.VTA_UTILIDAD_UNITARIA_POR_ITEM_LISTAPRECIOS:
                    return await GetReportParmsVTA_UTILIDAD_UNITARIA_POR_ITEM_LISTAPRECIOS(context);
                case ReportesEmpresa.CONTABLE_BASE_EXOGENA:
                    return await GetReportParmsCONTABLE_BASE_EXOGENA(context);
                case ReportesEmpresa.TRIBUTARIO_INFORME_IMPUESTOS:
                    return await GetReportTRIBUTARIO_INFORME_IMPUESTOS(context);
                case ReportesEmpresa.RESUMEN_DESPACHOS_POR_PERIODO:
                    return await GetReportRESUMEN_DESPACHOS_POR_PERIODO(context);
                default:
                    return new SSRSReport(await GetReporteEmpresaById(id, context), context);
            }

        }

        #region ReportRESUMEN_DESPACHOS_POR_PERIODO
        /// <summary>
        /// Offers a customer search plus a date range whose start defaults to 30 days before now
        /// and whose end defaults to now.
        /// </summary>
        private static async Task<SSRSReport> GetReportRESUMEN_DESPACHOS_POR_PERIODO(DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var rpt = new SSRSReport(await GetReporteEmpresaById(ReportesEmpresa.RESUMEN_DESPACHOS_POR_PERIODO, dpCx), context);

                rpt.Parametros = new AsyncObservableCollection<SSRSInfoParametro>
                {
                    CreateParm(
                        SSRSTipoParm.BusquedaXUno,
                        ReportParmsAllowed.Tercero,Labels.TERCERO_Cliente, Labels.TERCERO_Cliente,
                        new List<IEasySearchParms>{
                                SearchFuncs.GetSearchPersonParms(dpCx, new [] { RolDelTercero.Cliente }, null, null)},
                                GetSearchKey
                    ),
                    CreateParm(SSRSTipoParm.Date,ReportParmsAllowed.DateIni, "Fecha Inicial", Labels.GENERAL_FechaInicial,DateTime.Now.AddDays(-30),GetRefrencedValue),
                    CreateParm(SSRSTipoParm.Date,ReportParmsAllowed.DateFin, "Fecha Final", Labels.GENERAL_FechaFinal,DateTime.Now,GetRefrencedValue),
                };
                return rpt;
            }
        }
        #endregion

        #region ReportTRIBUTARIO_INFORME_IMPUESTOS
        /// <summary>
        /// Offers a date range defaulting to the last 30 days and exports by running the report's
        /// stored procedure, mapping rows onto UtilidadPorItem.
        /// </summary>
        private static async Task<SSRSReport> GetReportTRIBUTARIO_INFORME_IMPUESTOS(DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var rpt = new SSRSReport(await GetReporteEmpresaById(ReportesEmpresa.TRIBUTARIO_INFORME_IMPUESTOS, dpCx), context);

                rpt.Parametros = new AsyncObservableCollection<SSRSInfoParametro>
                {
                    CreateParm(SSRSTipoParm.Date,ReportParmsAllowed.DateIni, "Fecha Inicial", Labels.GENERAL_FechaInicial,DateTime.Now.AddDays(-30),GetRefrencedValue),
                    CreateParm(SSRSTipoParm.Date,ReportParmsAllowed.DateFin, "Fecha Final", Labels.GENERAL_FechaFinal,DateTime.Now,GetRefrencedValue),
                };
                rpt.SendToExcel = async (report, context1) => await EnviarAExcelEjecutandoSP<UtilidadPorItem>(report, context);
                return rpt;
            }
        }
        #endregion
        #region ReportParmsVTA_UTILIDAD_UNITARIA_POR_ITEM_LISTAPRECIOS
        /// <summary>
        /// Offers sort order, one or more sale price lists, cost type and the module whose tax base
        /// applies. Export runs the report's stored procedure into Excel.
        /// </summary>
        private static async Task<SSRSReport> GetReportParmsVTA_UTILIDAD_UNITARIA_POR_ITEM_LISTAPRECIOS(DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var rpt = new SSRSReport(await GetReporteEmpresaById(ReportesEmpresa.VTA_UTILIDAD_UNITARIA_POR_ITEM_LISTAPRECIOS, dpCx), context);

                // The price list choice lists only sale lists that are not system lists. The tax
                // module choice is limited to the module ids 1, 17 and 32.
                rpt.Parametros = new AsyncObservableCollection<SSRSInfoParametro>
                {
                    //ORDEN
                    CreateParm(SSRSTipoParm.UniqueSelectList,ReportParmsAllowed.Order,"Orden",Labels.GENERAL_SeleccionaElOrden,new List<Opcion>
                    {
                        new Opcion(1,Labels.REPORTES_OrdernarPorItemListaPrecios),
                        new Opcion(2,Labels.REPORTES_OrdernarPorNombreItemListaPrecios),
                        new Opcion(3,Labels.REPORTES_OrdernarPorListaPreciosItem),
                        new Opcion(4,Labels.REPORTES_OrdernarPorListaPreciosNombreItem),
                        new Opcion(5,Labels.REPORTES_OrdenarPorUtilidadAscencente),
                        new Opcion(6,Labels.REPORTES_OrdenarPorUtilidadDescencente)
                    },GetSelected),

                    CreateParm(SSRSTipoParm.MultiSelectList,ReportParmsAllowed.Lists,"Lista(s) de precios",Labels.PRECIOS_ListaPrecios, new List<Opcion>(await dpCx.Select<Merlin_ListasPrecios>(s=> new { Valor=s.IntIdLista,Descripcion=s.StrNombreLista }).Where<Merlin_ListasPrecios>(x=>x.IntIdTipoLista == (int)TipoListaPrecios.Venta && x.BitListaSistema == false).ToListAsync<Opcion>()),GetSelecteds),

                    CreateParm(SSRSTipoParm.UniqueSelectList,ReportParmsAllowed.TipoCosto,"Tipo de costo",Labels.INVENTARIO_TipoDeCosto,new List<Opcion>
                    {
                        new Opcion(1,Labels.INVENTARIO_UltimoCosto),
                        new Opcion(2,Labels.INVENTARIOS_CostoUnitarioPromedio)
                    },GetSelected),


                    CreateParm(SSRSTipoParm.UniqueSelectList,ReportParmsAllowed.ImpuestosModulos,"Modulos base impuestos",Labels.PRECIOS_ImpuestoIncluido, new List<Opcion>(await dpCx.Select<Merlin_Modulos>(s=> new { Valor=s.IntIdModulo,Descripcion=s.StrDescripcion }).Where<Merlin_Modulos>(x=>x.IntIdModulo==1||x.IntIdModulo==17||x.IntIdModulo==32).ToListAsync<Opcion>()),GetSelected),
                };
                // The lambda ignores its own context argument and uses the context captured when
                // the report was built.
                rpt.SendToExcel = async (report, context1) => await EnviarAExcelEjecutandoSP<UtilidadPorItem>(report, context);
                return rpt;
            }
        }
        #endregion

        #region ReportParmsCONTABLE_BASE_EXOGENA
        /// <summary>
        /// Offers one choice of fiscal year, listing the distinct years found in the billing
        /// headers, newest first. Export is delegated through a local message.
        /// </summary>
        private static async Task<SSRSReport> GetReportParmsCONTABLE_BASE_EXOGENA(DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var rpt = new SSRSReport(await GetReporteEmpresaById(ReportesEmpresa.CONTABLE_BASE_EXOGENA, dpCx), context);
                rpt.Parametros = new AsyncObservableCollection<SSRSInfoParametro>
                {
                    CreateParm(SSRSTipoParm.UniqueSelectList,ReportParmsAllowed.AnioVigencia,Labels.CONTABILIDAD_AnioVigencia,Labels.CONTABILIDAD_AnioVigencia,new List<Opcion>(await dpCx.Select( "select distinct IntIdYear as Valor , str(IntIdYear) as Descripcion from Merlin_MovimientoDocumentosFacturacion_Enc ").OrderByDesc<Merlin_MovimientoDocumentosFacturacion_Enc>(o=>o.IntIdYear).ToListAsync<Opcion>()),GetSelected)

                };
                rpt.SendToExcel = EnviarMensajeParaExportar;
                return rpt;
            }


        }
        #endregion

        /// <summary>
        /// Shared builder for reports filtered by a third party with the given roles and a date
        /// range, with both dates defaulting to now.
        /// </summary>
        public static async Task<SSRSReport> TerceroYRangofechas(ReportesEmpresa reporte, RolDelTercero[] roles,DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var rpt = new SSRSReport(await GetReporteEmpresaById(reporte, dpCx), context);

                rpt.Parametros = new AsyncObservableCollection<SSRSInfoParametro>
                {
                    CreateParm(SSRSTipoParm.BusquedaXUno,ReportParmsAllowed.Tercero,Labels.TERCERO_Cliente,Labels.TERCERO_Cliente, new List<IEasySearchParms>
                        { SearchFuncs.GetSearchPersonParms(dpCx, roles, null, null) },GetSearchKey),

                    CreateParm(SSRSTipoParm.Date,ReportParmsAllowed.DateIni,Labels.GENERAL_FechaInicial,Labels.GENERAL_FechaInicial, DateTime.Now,GetRefrencedValue),
                    CreateParm(SSRSTipoParm.Date,ReportParmsAllowed.DateFin,Labels.GENERAL_FechaFinal,Labels.GENERAL_FechaFinal, DateTime.Now,GetRefrencedValue),
                };
                rpt.SendToExcel = EnviarMensajeParaExportar;
                return rpt;

            }
        }

        /// <summary>
        /// Sends the report id followed by each parameter's value, in parameter order, as a
        /// RequestOfExcelFileXecuting local message. The handler receives the values positionally.
        /// </summary>
        private static async Task EnviarMensajeParaExportar(SSRSReport report, DapperContext context)
        {
            report.Progreso.IniciarProgreso(10, 5, "");
            await Task.Run(() =>
            {
                var MyParams = new List<object>() { report.Report.IdReporte };
                foreach (var parm in report.Parametros)
                {
                    MyParams.Add(parm.GetValue(parm));
                }
                MessengerHelper.SendLocalMessage(MsgEventTypes.RequestOfExcelFileXecuting, MyParams,context:context);

            });
            

            report.Progreso.FinalizarProgreso();
        }


        /// <summary>
        /// Runs the stored procedure named in the report's MetadataParms with the current parameter
        /// values, then writes the rows to a timestamped Excel file under ExcelFiles. Errors are
        /// added to the report's EstadoValidar instead of being thrown.
        /// </summary>
        private static async Task EnviarAExcelEjecutandoSP<T>(SSRSReport report, DapperContext context)
        {

            using (var dpCx = context.CloneOrDefault())
            {
                try
                {
                    report.Progreso.IniciarProgreso(10, 5, Labels.GENERAL_Consultando);
                    // The dynamic object supplies one property per parameter, named NombreInterno
                    // plus "Value", matching the placeholders BuildExecCommand writes.
                    var data = await dpCx.QueryAsync<T>(BuildExecCommand(), (dynamic)ParametersToObject(report.Parametros.ToList()));
                    report.Progreso.FinalizarProgreso();
                    // The file name starts with the report's trimmed StrIdDocumento, and the data
                    // goes into a sheet named "Datos".
                    await SendToExcel<T>(data, "ExcelFiles", $"{report.Report.StrIdDocumento.Trim()}", "Datos", report.Progreso, context);
                }
                catch (Exception ex)
                {
                    report.EstadoValidar.AddInconsistencia("", $"ReportFuncs.EnviarAExcelEjecutandoSP({report.Report.StrDescripcion})", ex);
                }
            }

            // Builds the exec text with named arguments. For example, parameters DateIni and
            // DateFin on procedure spX give "exec spX  @DateIni = @DateIniValue  ,@DateFin =
            // @DateFinValue ". The procedure's parameter names must therefore equal the
            // NombreInterno names.
            string BuildExecCommand()
            {
                var cx = "exec " + report.Report.MetadataParms.Trim() + " ";
                for (var i = 0; i < report.Parametros.Count; i++)
                {
                    var p = report.Parametros[i];
                    if (i == 0)
                        cx += $" @{p.NombreInterno} = @{p.NombreInterno}Value ";
                    else
                        cx += $" ,@{p.NombreInterno} = @{p.NombreInterno}Value ";
                }
                return cx;
            }
        }
    }
}

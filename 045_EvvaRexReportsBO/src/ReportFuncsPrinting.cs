/*
 * Creates and configures the WinForms ReportViewer used for printing, viewing and PDF output.
 * GetViewer first loads the SSRS server URL, service URL and credentials into the ReportInfo. It
 * then picks a viewer by ReportInfo.Modo: a local RDLC report, a server report, or a local report
 * fed with in-memory data sources. The chosen viewer is added to info.Reports and adjusted for
 * interactive display unless PDF output was requested.
 */
using DocumentFormat.OpenXml.Packaging;
using EvvaRex.Common.API;
using EvvaRex.Common.API.CustomerCare;
using EvvaRex.Common.Proccess;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Helpers;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Dynamic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Zipper = EvvaRex.Modelos.Shared.Zipper;

using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Admin;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Search;
using static EvvaRex.BussinessObjects.ReportsBO.ReportFuncs;
using FileManager = EvvaRex.BussinessObjects.FilesBO;
namespace EvvaRex.ReportsBO
{
    public static partial class ReportFuncs
    {
        #region PRINTING/REPORTS - CORE FUNCS
        /// <summary>
        /// SetReportServerInfo must run before the viewer is chosen, because the remote viewer
        /// reads ServerUrl and Credential from info.
        /// </summary>
        private static async Task<Microsoft.Reporting.WinForms.ReportViewer> GetViewer(ReportInfo info, DapperContext context)
        {

            await SetReportServerInfo(info, context);
            var Viewer = SetViewerMode(info);

            // Interactive viewers open in print layout at page width. PDF output skips these
            // settings because the viewer is only rendered.
            if (!info.PrintToPdf)
            {
                Viewer.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
                Viewer.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            }
            // Credential prompts stay hidden because the stored SSRS credentials are supplied.
            // Parameter prompts and the toolbar follow the ReportInfo flags.
            Viewer.ShowCredentialPrompts = false;
            Viewer.ShowParameterPrompts = info.ShowPrompts;
            Viewer.ShowToolBar = info.ShowToolBar;
            return Viewer;

        }
        /// <summary>
        /// Local mode and Remote mode get their own viewer, and any other mode gets a local viewer
        /// fed with in-memory data. The viewer is recorded in info.Reports before it is returned.
        /// </summary>
        private static Microsoft.Reporting.WinForms.ReportViewer SetViewerMode(ReportInfo info)
        {
            var ViewerActual = info.Modo == ReportInfo.ModoProceso.Local ? GetLocalViewer(info) : info.Modo == ReportInfo.ModoProceso.Remote ? GetRemoteViewer(info) : GetLocalViewerWithLocalData(info);
            info.Reports.Add(ViewerActual);
            return ViewerActual;

        }
        /// <summary>
        /// Any failure while loading the RDLC or its data is recorded by message in
        /// info.EstadoValidar, and an unconfigured viewer is returned instead of throwing.
        /// </summary>
        private static Microsoft.Reporting.WinForms.ReportViewer GetLocalViewerWithLocalData(ReportInfo info)
        {
            try
            {
                var PrnSettings = new System.Drawing.Printing.PrinterSettings();
                var Viewer = new Microsoft.Reporting.WinForms.ReportViewer() { ProcessingMode = Microsoft.Reporting.WinForms.ProcessingMode.Local, ShowRefreshButton = true };
                Viewer.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
                Viewer.LocalReport.EnableExternalImages = true;
                Viewer.LocalReport.ReportPath = GetReportPath(info);

                Viewer.LocalReport.SetParameters(info.Parameters);

                Viewer.ShowToolBar = true;


                // Each in-memory data source is added under the name it was created with, which
                // must match a dataset name in the RDLC.
                if (info.LocalDataSources.Count() > 0)
                {
                    foreach (var dataSource in info.LocalDataSources)
                    {
                        Viewer.LocalReport.DataSources.Add(dataSource);
                    }

                }
                Viewer.RefreshReport();
                return Viewer;
            }
            catch (Exception ex)
            {
                info.EstadoValidar.AddInconsistencia("", "", ex.Message);
                return new Microsoft.Reporting.WinForms.ReportViewer();
            }

        }
        /// <summary>
        /// Points the viewer at the report server URL, the stored network credentials and the SSRS
        /// report path, and applies the collected parameters.
        /// </summary>
        private static Microsoft.Reporting.WinForms.ReportViewer GetRemoteViewer(ReportInfo info)
        {


            var Viewer = new Microsoft.Reporting.WinForms.ReportViewer() { ProcessingMode = Microsoft.Reporting.WinForms.ProcessingMode.Remote };
            Viewer.ServerReport.ReportServerUrl = new Uri(info.ServerUrl);
            Viewer.ServerReport.ReportServerCredentials.NetworkCredentials = info.Credential;
            Viewer.ServerReport.ReportPath = GetReportPath(info);
            Viewer.ServerReport.SetParameters(info.Parameters.ToArray());

            return Viewer;

        }
        /// <summary>
        /// Loads the RDLC from the local path and clears any data sources, so the report runs with
        /// its parameters only.
        /// </summary>
        private static Microsoft.Reporting.WinForms.ReportViewer GetLocalViewer(ReportInfo info)
        {

            var Viewer = new Microsoft.Reporting.WinForms.ReportViewer() { ProcessingMode = Microsoft.Reporting.WinForms.ProcessingMode.Local };
            Viewer.LocalReport.ReportPath = GetReportPath(info);
            Viewer.LocalReport.DataSources.Clear();
            Viewer.LocalReport.SetParameters(info.Parameters);
            Viewer.LocalReport.Refresh();

            return Viewer;

        }
        /// <summary>
        /// The viewer uses SSRS_ServerUrl, while the SOAP proxy from GetService uses
        /// SSRS_ServiceUrl. Both are stored so each consumer finds its own URL.
        /// </summary>
        private static async Task SetReportServerInfo(ReportInfo info, DapperContext context)
        {
            var SSRS_user = await Cache.GetParm<string>("SSRS_DefaultUser", context);
            var SSRS_pwd = await Cache.GetParm<string>("SSRS_DefaultuserPassword", context);
            info.Credential = new NetworkCredential(SSRS_user, SSRS_pwd);
            info.ServerUrl = await Cache.GetParm<string>("SSRS_ServerUrl", context);
            info.ServiceUrl = await Cache.GetParm<string>("SSRS_ServiceUrl", context);
        }
        #endregion
    }
}

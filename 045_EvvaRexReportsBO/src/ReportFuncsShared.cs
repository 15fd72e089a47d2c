/*
 * Shared helpers for printing. They fill in the standard SSRS parameters (the connection string,
 * the document id and the two company logo image paths) and build the logo file names from the
 * company's StrNit parameter. They also convert the stored SSRS path to a Windows path when the
 * report is loaded locally. The logo names here are the same names under which the publishing code
 * uploads images into the "/imagenes" folder.
 */
using DocumentFormat.OpenXml.Packaging;
using EvvaRex.Common.API;
using EvvaRex.Common.API.CustomerCare;
using EvvaRex.Common.Proccess;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Dynamic;
using System.IO;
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
        #region PRINTING/REPORTS  - ReportsFuncs SHAREDCORE  - Aux Procs

        /// <summary>
        /// Removes the two listed fragments from the connection string before it is passed to the
        /// report as its DataSource parameter.
        /// </summary>
        private static string GetDataSourceParameter(DapperContext context)
        {
            return context.ConnectionString.Replace("persist security info=True;", "").Replace(";MultipleActiveResultSets=True;App=EntityFramework", "");
        }
        /// <summary>
        /// Adds the DataSource, Doc1, Image and Image1 parameters. Both images point into the SSRS
        /// "/imagenes" folder where PublicarLogoEmpresa and PublicarLogo2Empresa upload them.
        /// </summary>
        private static async Task SetStandardParametersForDocument(string idDoc, ReportInfo reportInfo, DapperContext context)
        {
            var info = await Cache.Get<EvvaRex.Modelos.Shared.Printing.InfoEmpresa>(0, context, true);

            reportInfo.AddParameter(ReportParmsAllowed.DataSource, GetDataSourceParameter(context));
            reportInfo.AddParameter(ReportParmsAllowed.Doc1, idDoc);
            reportInfo.AddParameter(ReportParmsAllowed.Image, $"/imagenes/{await GetLogoPath(context)}");
            reportInfo.AddParameter(ReportParmsAllowed.Image1, $"/imagenes/{await GetLogo2Path(context)}");
        }
        private static async Task SetStandardParametersForReport(ReportInfo reportInfo, DapperContext context)
        {
            var info = await Cache.Get<EvvaRex.Modelos.Shared.Printing.InfoEmpresa>(0, context, true);
            reportInfo.AddParameter(ReportParmsAllowed.DataSource, GetDataSourceParameter(context));
            reportInfo.AddParameter(ReportParmsAllowed.Image, $"/imagenes/{await GetLogoPath(context)}");
            reportInfo.AddParameter(ReportParmsAllowed.Image1, $"/imagenes/{await GetLogo2Path(context)}");
        }
        /// <summary>
        /// For example, StrNit "900123" gives "Logo1Empresa_900123.png". The value is trimmed so
        /// padded database values produce the same name on upload and on print.
        /// </summary>
        public static async Task<string> GetLogoPath(DapperContext context)
        {
            return $"Logo1Empresa_{(await Cache.GetParm<string>("StrNit", context)).Trim()}.png";
        }
        public static async Task<string> GetLogo2Path(DapperContext context)
        {
            return $"Logo2Empresa_{(await Cache.GetParm<string>("StrNit", context)).Trim()}.png";
        }
        public static async Task<string> GetLogoSedePath(int sedeId, DapperContext context)
        {
            return $"LogoSede_{sedeId}_{(await Cache.GetParm<string>("StrNit", context)).Trim()}.png";
        }
        /// <summary>
        /// The local modes load the RDLC from disk, so the slashes of the SSRS path become
        /// backslashes. Remote mode uses the SSRS path unchanged.
        /// </summary>
        private static string GetReportPath(ReportInfo info)
        {
            if (info.Modo == ReportInfo.ModoProceso.Local || info.Modo == ReportInfo.ModoProceso.LocalWithLocalDataSources)
            {
                string ZonaRemota = RegistryHelper.GetRegistry(RegistryPath.ReportDir, "Directory");
                return info.SSRSPath.Replace("/", "\\") ?? "";
            }
            else
            {
                return info.SSRSPath;
            }

        }
        #endregion
    }
}

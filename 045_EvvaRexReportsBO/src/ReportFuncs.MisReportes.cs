/*
 * Loads the company's list of report definitions and builds a parameter-ready SSRSReport for each
 * one, reading the rows through a cloned Dapper context. It can also build a report viewer only to
 * read the server-side parameters of a report. GetMisreportes feeds each row id into
 * GetSSRSReportByReportId, and most of those builders fetch their row again through
 * GetReporteEmpresaById.
 */
using DocumentFormat.OpenXml.Packaging;
using EvvaRex.Common.API;
using EvvaRex.Common.API.CustomerCare;
using EvvaRex.Common.Proccess;
using EvvaRex.FileManager;
using EvvaRex.FileTools.Drivers.Contable;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Printing.Enums;
using EvvaRex.Printing.Reports;
using EvvaRex.Printing.Structs;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using Zipper = EvvaRex.Modelos.Shared.Zipper;

namespace EvvaRex.ReportsBO
{
    public static partial class ReportFuncs
    {
        /// <summary>
        /// Builds a fully configured viewer through GetViewer and returns its ServerReport
        /// parameter list. The parameters come from ServerReport whatever mode info.Modo selects.
        /// </summary>
        public static async Task<Microsoft.Reporting.WinForms.ReportParameterInfoCollection> GetReportParameters(ReportInfo info, DapperContext context)
        {
            var viewer = await GetViewer(info, context);
            info.Reports.Add(viewer);
            var dSources = viewer.ServerReport.GetDataSources();
            var parms = viewer.ServerReport.GetParameters();
            return parms;
        }


        #region MIS REPORTES

        /// <summary>
        /// Only rows with ReporteDotNet set to true are turned into SSRSReport objects, in the
        /// order the query returns them.
        /// </summary>
        public static async Task<List<SSRSReport>> GetMisreportes(DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var misReportes = await dpCx.Select<Merlin_ParametrosEmpresa_Documentos_Informes>().Where<Merlin_ParametrosEmpresa_Documentos_Informes>(x => x.ReporteDotNet == true).ToListAsync<Merlin_ParametrosEmpresa_Documentos_Informes>();
                var reports = new List<SSRSReport>();

                foreach (var report in misReportes)
                {
                    // The reports are built one after another on the same cloned context. The
                    // row's IdReporte is cast straight to ReportesEmpresa, so ids with a dedicated
                    // builder get their own parameter list.
                    reports.Add(await GetSSRSReportByReportId((ReportesEmpresa)report.IdReporte, dpCx));
                }

                return reports;
            }
        }
        /// <summary>
        /// Returns the first company report row whose IdReporte equals the enum's integer value, or
        /// null when there is none.
        /// </summary>
        public static async Task<Merlin_ParametrosEmpresa_Documentos_Informes> GetReporteEmpresaById(ReportesEmpresa id, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                int intId = (int)id;
                var miReporte = (await dpCx.Select<Merlin_ParametrosEmpresa_Documentos_Informes>().Where<Merlin_ParametrosEmpresa_Documentos_Informes>(x => x.IdReporte == intId).FirstOrDefaultAsync<Merlin_ParametrosEmpresa_Documentos_Informes>());
                return miReporte;
            }
        }
        #endregion
    }
}

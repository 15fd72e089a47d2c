using System.Drawing.Printing;
using Microsoft.Reporting.WinForms;
using ReportParameters = EvvaRex.BussinessObjects.ReportsBO.ReportParameters;

namespace EvvaRex.ReportsBO
{
    /// <summary>
    /// One report of the report manager's collection (Reports.ReportsCollection): its viewer, its path on the
    /// report server, the print options, the parameters it was rendered with and the printer settings, which
    /// 047's report window shows and prints.
    /// </summary>
    public class ReportsCollectionItem
    {
        public ReportsCollectionItem(ReportViewer viewer, string reportPath, ReportParameters parameteres, ReportParameter[] parametros = null, PrinterSettings printer = null)
        {
            Viewer = viewer;
            ReportPath = reportPath;
            Parameteres = parameteres;
            Parametros = parametros;
            Printer = printer;
        }

        public ReportViewer Viewer { get; set; }
        public string ReportPath { get; set; }
        public ReportParameters Parameteres { get; set; }
        public ReportParameter[] Parametros { get; set; }
        public PrinterSettings Printer { get; set; }
    }

    /// <summary>
    /// The report to print: its file id (IdReport) or its path on the report server, and whether the viewer
    /// asks for its parameters.
    /// </summary>
    public class GenericReportParms
    {
        public string IdReport { get; set; }
        public string ReportPath { get; set; }
        public bool ShowPrompts { get; set; }
    }
}

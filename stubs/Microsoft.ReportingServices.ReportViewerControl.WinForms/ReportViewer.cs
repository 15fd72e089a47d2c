// Stands in for Microsoft.Reporting.WinForms.ReportViewer, which no registry serves. The real control renders
// RDL reports locally or through an SSRS server; this stand-in keeps the settings, parameters and data sources
// the code gives it and renders nothing: Render fails with NotSupportedException and the view stays empty.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        public ProcessingMode ProcessingMode { get; set; }
        public LocalReport LocalReport { get; } = new LocalReport();
        public ServerReport ServerReport { get; } = new ServerReport();
        public DisplayMode DisplayMode { get; private set; }
        public ZoomMode ZoomMode { get; set; }
        public bool ShowCredentialPrompts { get; set; } = true;
        public bool ShowParameterPrompts { get; set; } = true;
        public bool ShowToolBar { get; set; } = true;
        public bool ShowRefreshButton { get; set; } = true;
        public PrinterSettings PrinterSettings { get; set; } = new PrinterSettings();

        public void SetDisplayMode(DisplayMode mode) => DisplayMode = mode;

        /// <summary>Nothing is drawn: there is no report renderer here.</summary>
        public void RefreshReport() { }
    }

    /// <summary>What local and server reports share: the report path, its parameters and rendering.</summary>
    public abstract class Report
    {
        public string ReportPath { get; set; }
        public IList<ReportParameter> Parameters { get; } = new List<ReportParameter>();

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (var parameter in parameters) Parameters.Add(parameter);
        }

        public void SetParameters(ReportParameter parameter) => Parameters.Add(parameter);

        public void Refresh() { }

        public byte[] Render(string format) =>
            throw new NotSupportedException("No report renderer is available to render " + ReportPath + " as " + format + ".");
    }

    public class LocalReport : Report, IDisposable
    {
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
        public bool EnableExternalImages { get; set; }
        public void ReleaseSandboxAppDomain() { }
        public void Dispose() { }
    }

    public class ServerReport : Report
    {
        public Uri ReportServerUrl { get; set; }
        public ReportServerCredentials ReportServerCredentials { get; } = new ReportServerCredentials();
        public DataSourceCredentialsCollection DataSourceCredentials { get; } = new DataSourceCredentialsCollection();

        public void SetDataSourceCredentials(IEnumerable<DataSourceCredentials> credentials)
        {
            foreach (var credential in credentials) DataSourceCredentials.Add(credential);
        }

        /// <summary>No rendering extension is installed here.</summary>
        public RenderingExtension[] ListRenderingExtensions() => Array.Empty<RenderingExtension>();
    }
}

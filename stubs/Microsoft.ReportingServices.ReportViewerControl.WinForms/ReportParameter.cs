// Stands in for Microsoft.Reporting.WinForms (ReportViewer control), which no registry serves:
// the parameter and data source holders the code fills, as plain values.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>A named report parameter with its values; Visible says whether the viewer prompts for it.</summary>
    public class ReportParameter
    {
        public ReportParameter(string name, string value) : this(name, new[] { value }, true) { }
        public ReportParameter(string name, string[] values) : this(name, values, true) { }
        public ReportParameter(string name, string value, bool visible) : this(name, new[] { value }, visible) { }

        public ReportParameter(string name, string[] values, bool visible)
        {
            Name = name;
            Values = new List<string>(values ?? new string[] { null });
            Visible = visible;
        }

        public string Name { get; set; }
        public List<string> Values { get; }
        public bool Visible { get; set; }
    }

    /// <summary>A named data set handed to a local report.</summary>
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource> { }

    /// <summary>The database login a server report's data source uses.</summary>
    public class DataSourceCredentials
    {
        public string Name { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
    }

    public class DataSourceCredentialsCollection : Collection<DataSourceCredentials> { }

    public class ReportServerCredentials
    {
        public ICredentials NetworkCredentials { get; set; }
    }

    public class RenderingExtension
    {
        public RenderingExtension(string name) { Name = name; }
        public string Name { get; }
    }

    public enum ProcessingMode { Local, Remote }
    public enum DisplayMode { Normal, PrintLayout }
    public enum ZoomMode { FullPage, PageWidth, Percent }
}

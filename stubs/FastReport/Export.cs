// Stands in for FastReport's export filters, which no registry serves (FastReport.OpenSource): the PDF and Excel
// exports the code hands to Report.Export. They hold no settings; the stand-in Report renders nothing to export.
namespace FastReport.Export
{
    public abstract class ExportBase { }
}

namespace FastReport.Export.Pdf
{
    public class PDFExport : FastReport.Export.ExportBase { }
}

namespace FastReport.Export.OoXML
{
    public class Excel2007Export : FastReport.Export.ExportBase { }
}

namespace FastReport.Utils
{
    /// <summary>Stands in for FastReport's global settings: the report settings new reports start from.</summary>
    public static class Config
    {
        public static FastReport.ReportSettings ReportSettings { get; } = new FastReport.ReportSettings();
    }
}

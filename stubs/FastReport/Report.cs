// Stands in for FastReport's Report, which no registry serves (FastReport.OpenSource). The real library lays out
// and renders .frx templates; this plain stand-in reads the template that the code loads (its pages, data
// connections and named objects) and keeps the parameter values and images given, and renders nothing: Prepare,
// PrintPrepared and Export throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using FastReport.Export;

namespace FastReport
{
    public class Report : IDisposable
    {
        private readonly Dictionary<string, object> parameterValues = new Dictionary<string, object>();
        private readonly List<Base> objects = new List<Base>();

        public List<PageBase> Pages { get; } = new List<PageBase>();
        public ReportDictionary Dictionary { get; } = new ReportDictionary();

        /// <summary>
        /// Reads the .frx template (XML): each ReportPage with its Landscape flag, the ConnectionString of each
        /// connection of the Dictionary, and every element with a Name as an object FindObject returns.
        /// </summary>
        public void Load(string fileName)
        {
            var root = XDocument.Load(fileName).Root;
            Pages.Clear();
            objects.Clear();
            Dictionary.Connections.Clear();
            foreach (var connection in root.Elements("Dictionary").Elements().Where(e => e.Attribute("ConnectionString") != null))
                Dictionary.Connections.Add(new DataConnectionBase { Name = (string)connection.Attribute("Name"), ConnectionString = (string)connection.Attribute("ConnectionString") });
            foreach (var page in root.Elements("ReportPage"))
                Pages.Add(new ReportPage { Name = (string)page.Attribute("Name"), Landscape = (string)page.Attribute("Landscape") == "true" });
            objects.AddRange(Pages);
            foreach (var element in root.Elements("ReportPage").Descendants().Where(e => e.Attribute("Name") != null))
            {
                var item = element.Name.LocalName == "PictureObject" ? new PictureObject() : new Base();
                item.Name = (string)element.Attribute("Name");
                objects.Add(item);
            }
        }

        public void SetParameterValue(string complexName, object value) => parameterValues[complexName] = value;

        /// <summary>The object of the loaded template with that name, or null.</summary>
        public Base FindObject(string name) => objects.FirstOrDefault(o => o.Name == name);

        public bool Prepare(bool append) => throw NotRendered();

        public void PrintPrepared() => throw NotRendered();

        public void PrintPrepared(PrinterSettings printerSettings) => throw NotRendered();

        public void Export(ExportBase export, Stream stream) => throw NotRendered();

        public void Export(ExportBase export, string fileName) => throw NotRendered();

        public void Dispose() { }

        private static NotSupportedException NotRendered()
            => new NotSupportedException("FastReport is not available here: its stand-in renders no report.");
    }

    /// <summary>An object of a template, known by its name.</summary>
    public class Base
    {
        public string Name { get; set; }
    }

    public class PageBase : Base { }

    public class ReportPage : PageBase
    {
        public bool Landscape { get; set; }
        public bool PrintOnRollPaper { get; set; }
    }

    public class PictureObject : Base
    {
        private byte[] imageData;

        public PictureBoxSizeMode SizeMode { get; set; }

        public void SetImageData(byte[] data) => imageData = data;
    }

    /// <summary>The template's data dictionary: its connections, whose connection strings the code sets.</summary>
    public class ReportDictionary
    {
        public List<DataConnectionBase> Connections { get; } = new List<DataConnectionBase>();
    }

    public class DataConnectionBase : Base
    {
        public string ConnectionString { get; set; }
    }

    public class EnvironmentSettings
    {
        public ReportSettings ReportSettings { get; } = new ReportSettings();
    }

    public class ReportSettings
    {
        public bool ShowProgress { get; set; } = true;
        public DefaultPaperSize DefaultPaperSize { get; set; }
    }

    public enum DefaultPaperSize { A4, Letter }
}

using System.Linq;
using System.Xml;
using System.Xml.Linq;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.ReportsBO
{
    /// <summary>
    /// The parts of a clinical-history file that its report takes as parameters and data sources: the
    /// prescription (the fields of the data document whose name tells a prescription) and the body (every other field).
    /// </summary>
    public class ComponentesHistoria
    {
        public ComponentesHistoria(string fileId)
        {
            using (var context = default(DapperContext).CloneOrDefault())
            {
                XmlDocument datos = ArchivoFuncs.ObtenerArchivoHistoria(fileId, HistoriaXmlType.DATOS, false, context);
                var campos = XDocument.Parse(datos.OuterXml).Root?.Elements().ToList() ?? new System.Collections.Generic.List<XElement>();
                Prescripcion = new ComponenteHistoria(campos.Where(EsPrescripcion));
                Cuerpo = new ComponenteHistoria(campos.Where(c => !EsPrescripcion(c)));
            }
        }

        public ComponenteHistoria Cuerpo { get; }

        public ComponenteHistoria Prescripcion { get; }

        private static bool EsPrescripcion(XElement campo) => campo.Name.LocalName.IndexOf("prescrip", System.StringComparison.OrdinalIgnoreCase) >= 0;
    }

    /// <summary>One part of a history file: its fields as one XML text, for a report parameter and for a data table.</summary>
    public class ComponenteHistoria
    {
        public ComponenteHistoria(System.Collections.Generic.IEnumerable<XElement> campos)
        {
            Values = new XElement("Componente", campos).ToString(SaveOptions.DisableFormatting);
        }

        public string Values { get; }

        public string ValuesForDataTable => Values;
    }
}

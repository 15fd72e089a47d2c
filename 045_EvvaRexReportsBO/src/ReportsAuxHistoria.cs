using System;
using System.Text;
using System.Xml;

namespace EvvaRex.ReportsBO
{
    /// <summary>
    /// Prepares a stored clinical-history file for the report server: the file's envelope keeps its data
    /// document in the "txtdatos" field as base64 of its UTF-16 text (as 004's ArchivoFuncs stores it); here that
    /// field gets the data document's own nodes, so the report reads header and data as one XML.
    /// </summary>
    public static class ReportsAuxHistoria
    {
        public static XmlDocument TransformHistoryFileForSSRSXML(XmlDocument envoltorio)
        {
            XmlNode datosNode = envoltorio?.GetElementsByTagName("txtdatos").Item(0);
            if (datosNode == null || string.IsNullOrWhiteSpace(datosNode.InnerText))
                return envoltorio;
            var datos = new XmlDocument();
            datos.LoadXml(Encoding.Unicode.GetString(Convert.FromBase64String(datosNode.InnerText.Trim())));
            datosNode.InnerXml = string.Empty;
            datosNode.AppendChild(envoltorio.ImportNode(datos.DocumentElement, true));
            return envoltorio;
        }
    }
}

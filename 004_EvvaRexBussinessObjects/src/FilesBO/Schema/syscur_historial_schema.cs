/*
 * Serializable record whose XmlElement attributes bind lowercase element names such as strtipoobj
 * and numobj to readable property names. numobj is read as a decimal and every other element is
 * kept as text.
 */
using System.Xml.Serialization;
using System;

namespace EvvaRex.BussinessObjects.FilesBO.Schema
{
    [Serializable]
    public class syscur_historial_schema
    {
        [XmlElement("strtipoobj")]
        public string TipoObjeto { get; set; }

        [XmlElement("strnombreobj")]
        public string Nombre { get; set; }

        [XmlElement("numobj")]
        public decimal Indice { get; set; }

        [XmlElement("txtpropsobj")]
        public string PropiedadesObjeto { get; set; }

        [XmlElement("txtprostit")]
        public string PropiedadesTitulo { get; set; }

        [XmlElement("strencabezado")]
        public string Encabezado { get; set; }
    }
}

/*
 * Carries the same six elements as syscur_historial_schema, but the properties use the element
 * names themselves, so no attributes are needed and numobj stays a string.
 */
using System;
using System.Xml.Serialization;

namespace EvvaRex.BussinessObjects.FilesBO.Schema
{
    [Serializable]
    public class syscur_historial_schema1
    {
        public string strtipoobj { get; set; }
        public string strnombreobj { get; set; }
        public string numobj { get; set; }
        public string txtpropsobj { get; set; }
        public string txtprostit { get; set; }
        public string strencabezado { get; set; }
    }
}

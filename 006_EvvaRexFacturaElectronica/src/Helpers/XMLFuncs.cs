using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace EvvaRex.FacturaElectronica.Helpers
{
    /// <summary>
    /// Reads the XML texts that DIAN answers with (the ApplicationResponse stored in the send queue).
    /// </summary>
    public static class XMLFuncs
    {
        /// <summary>
        /// Loads an XML text into a document; malformed text throws XmlException.
        /// </summary>
        public static XmlDocument LeerStringToXml(string xml)
        {
            var document = new XmlDocument { PreserveWhitespace = true };
            document.LoadXml(xml);
            return document;
        }

        /// <summary>
        /// The elements under root, in document order, whose qualified name (prefix:name, as the
        /// response writes it, e.g. "cbc:ResponseCode") is tagName.
        /// </summary>
        public static List<XmlElement> GetElementByTagName(XmlElement root, string tagName)
        {
            return root.GetElementsByTagName(tagName).OfType<XmlElement>().ToList();
        }
    }
}

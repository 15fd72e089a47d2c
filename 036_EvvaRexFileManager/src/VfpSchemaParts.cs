/*
 * Pairs two XML documents, Container and Data.
 */
using System.Xml;

namespace EvvaRex.FileManager
{
    public class VfpSchemaParts
    {
        public XmlDocument Container { get; set; }
        public XmlDocument Data { get; set; }
    }
}
